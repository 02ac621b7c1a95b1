/*
 * Flies a bullet toward the enemy named by the "LookAtEnemy" preference, slowing time almost to a
 * stop, then restores time and destroys the bullet.
 */
using UnityEngine;
using System.Collections;

public class BulletLookAtEnemy : MonoBehaviour {
	public Camera cam;
	public GameObject targetEnemy;
	
	void Start () {
		targetEnemy = GameObject.Find (PlayerPrefs.GetString ("LookAtEnemy"));
		cam = Camera.main;
		

		}
	
	// Update is called once per frame
	void Update () {

            transform.LookAt(targetEnemy.transform);
            transform.Translate(Vector3.forward * 0.005f);
            Time.timeScale = 0.0005f;
            StartCoroutine("destroyBullet");

        
	}
	IEnumerator destroyBullet(){
		// WaitForSeconds counts scaled time, so at a 0.0005 time scale this wait lasts about 0.5
		// real seconds.
		yield return new WaitForSeconds(0.00025f);
		Time.timeScale = 1.0f;
		Destroy (this.gameObject);

	}
}
