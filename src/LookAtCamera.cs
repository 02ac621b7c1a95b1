/*
 * Keeps an enemy's life bar facing the main camera and shrinks it in steps as the parent's
 * Enemy_Status.enemyPower falls, destroying the bar at zero.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	public GameObject cam;
	public float enemyPowerBar; // to get enemy power
	public float tempPower;
	// Use this for initialization
	void Start () {
		cam=Camera.main.gameObject;
		enemyPowerBar=transform.parent.GetComponent<Enemy_Status>().enemyPower; // individual enemy lifebar  // enemy power
		// A third of the starting power sets each step, e.g. power 9 shrinks the bar at 6, again
		// at 3, and destroys it at 0.
		tempPower=enemyPowerBar/3;
	}
	// Update is called once per frame
	void Update () {
		transform.LookAt(cam.gameObject.transform);
		// according to enemy power individual life bar reduces
		enemyPowerBar=transform.parent.GetComponent<Enemy_Status>().enemyPower; // var enemy_power is used to reduce life bar
		if (enemyPowerBar <= tempPower + tempPower) {
			transform.localScale = new Vector3 (1.059695f, 3.198679f, 3.198679f);
			print ("scale is shrink 1");
		}
		if (enemyPowerBar <= tempPower) {
			transform.localScale = new Vector3 (0.3532486f, 3.198679f, 3.198679f);
			print ("scale is shrink 2");
		}
		if (enemyPowerBar <= 0 || transform.parent.GetComponent<Enemy_Status>().enemyPower <= 0) {
			Destroy (this.gameObject);
			print ("bar is destroyed");
		}
	}
}
