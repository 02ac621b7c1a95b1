/*
 * Runs a menu character forward along its own facing and steers it toward the waypoint child at
 * index i. OnTriggerEnter moves i on at each trigger tagged "waypoints" and wraps it to 0 after
 * the last child, so the route loops.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public float speed=0.08f;
	private bool flag=true;
	public Transform waypoint;
	public int i;
	public Transform soldier;
	public AudioSource source;
	public AudioClip shootuing;
	public GameObject sou;
	private int count=0;
	void Awake(){
		source = GetComponent<AudioSource> ();
	}
	// Use this for initialization
	void Start () {
		i = 0;
	}
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime*speed);
		if (flag) {
			float step = 2*Time.deltaTime;
			// soldier turning towards waypoint
			Vector3 targetDir= waypoint.GetChild(i).position -transform.position;
			// Turns at most 2 radians per second, so the character curves toward the waypoint
			// instead of snapping to it.
			Vector3 newDir= Vector3.RotateTowards(transform.forward,targetDir,step,1000);
			transform.rotation =Quaternion.LookRotation (newDir);
			// Keeps the running-aim animation playing while steering.
			GetComponent<Animation> ().CrossFade ("RunAim");
		}

		if (waypoint.childCount == i) {
			// when last waypoint reaches soldier is moved towards camera
			float stepsoldier= 2*Time.deltaTime;
			Vector3 targetSoldierDir=soldier.transform.position -transform.position;
			Vector3 newSoldierDir=Vector3.RotateTowards(transform.forward,targetSoldierDir,stepsoldier,10000);
			transform.rotation=Quaternion.LookRotation(newSoldierDir);
			speed=0.0f;
		}
	}
	void OnTriggerEnter(Collider col){
			if (col.gameObject.tag == "waypoints") {
				i = i + 1;
				if (waypoint.childCount == i) {
					i = 0;
				}
			}
	}
}
