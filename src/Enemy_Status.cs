/*
 * Tracks one enemy's remaining power and handles its death. While kill is true, each frame
 * restarts a coroutine that takes one point of power after 0.05 seconds. When power reaches zero,
 * the enemy updates the shared dead and intensity counters, disables its waypoints component and
 * collider, and plays its death animation. It then asks the spawner for a replacement with the
 * same tag and is destroyed 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Status : MonoBehaviour {

	public int enemyPower;

	public bool kill;
	public static int deadEnemyCounter;
	public GameObject respawn;
	// Use this for initialization
	void Start () {
		
	}

    void Awake()
    {
        // Each of the five tags gets the same box size with its own centre offset.
        if (this.gameObject.tag == "enemy1" )
        {
            transform.GetComponent<BoxCollider>().size = new Vector3(0.31f, 0.35f, 0.26f);
            transform.GetComponent<BoxCollider>().center = new Vector3(-0.1f, 0.06f, -0.12f);
        }
        if (this.gameObject.tag == "enemy2")
        {
            transform.GetComponent<BoxCollider>().size = new Vector3(0.31f, 0.35f, 0.26f);
            transform.GetComponent<BoxCollider>().center = new Vector3(0.07f, 0.01f, 0.27f);
        }
        if (this.gameObject.tag == "enemy3")
        {
            transform.GetComponent<BoxCollider>().size = new Vector3(0.31f, 0.35f, 0.26f);
            transform.GetComponent<BoxCollider>().center = new Vector3(0.06f, 0.06f, 0.31f);
        }
        if (this.gameObject.tag == "enemy4")
        {
            transform.GetComponent<BoxCollider>().size = new Vector3(0.31f, 0.35f, 0.26f);
            transform.GetComponent<BoxCollider>().center = new Vector3(0.04f, 0.1f, 0.26f);
        }
        if (this.gameObject.tag == "enemy5")
        {
            transform.GetComponent<BoxCollider>().size = new Vector3(0.31f, 0.35f, 0.26f);
            transform.GetComponent<BoxCollider>().center = new Vector3(0.05f, 0.14f, 0.26f);
        }

    }
	// Update is called once per frame
	void Update () {
	
	
		// This is an exact zero check. Firing only decrements while power is above zero, so power
		// stops at 0. Disabling this component at the end keeps the death steps from running again
		// on the next frame.
		if (enemyPower == 0) {
			deadEnemyCounter++;
			PlayerPrefs.SetInt ("intensity", PlayerPrefs.GetInt ("intensity") - 1);
			PlayerPrefs.SetInt("deadEnemyCounter",PlayerPrefs.GetInt ("deadEnemyCounter") + 1 );
			transform.GetComponent<waypoints> ().enabled = false;
			transform.GetComponent<BoxCollider> ().enabled = false;
			// Expects the model as the first grandchild, with an Animation clip named
			// "Daying_on_back" and a third child to hide.
			transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Animation> ().CrossFade ("Daying_on_back");
			transform.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (false);
			if (this.gameObject.tag == "enemy5") {
				respawn.GetComponent<EnemySponner> ().SpwanEnemy5 ();
			}
			else if (this.gameObject.tag == "enemy4") {
				respawn.GetComponent<EnemySponner> ().SpwanEnemy4 ();
			}
			else if (this.gameObject.tag == "enemy3") {
				respawn.GetComponent<EnemySponner> ().SpwanEnemy3 ();
			}
			else if (this.gameObject.tag == "enemy2") {
				respawn.GetComponent<EnemySponner> ().SpwanEnemy2 ();
			}
			else if (this.gameObject.tag == "enemy1") {
				respawn.GetComponent<EnemySponner> ().SpwanEnemy1 ();
			}
			transform.GetComponent<Enemy_Status> ().enabled = false;
			StartCoroutine ("DestroyEnemy");
		}

		if (kill == true) {
			// Starting by name begins a new coroutine on every call, so a held kill starts a fresh
			// countdown every frame. Stopping by name stops all of them.
			StartCoroutine ("firing");
		} else {
			StopCoroutine("firing");
		}
		
	}
	IEnumerator firing()
	{
		yield return new WaitForSeconds (0.05f);
		if (enemyPower > 0) {
			enemyPower-=1;
			StopCoroutine ("firing");
		}
	}

    IEnumerator DestroyEnemy()
    {
        yield return new WaitForSeconds(1.2f);
        Destroy(this.gameObject);
    }


	void OnCollisionEnter(Collision col)
	{
		// Any collision restores normal time speed, ending the bullet slow motion.
		Time.timeScale=1;
	}
}
