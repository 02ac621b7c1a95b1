/*
 * Drives the first-person aiming camera. Each frame it casts a ray from the crosshair centre,
 * tracks enemies under it, and while firing either counts a head shot or sets kill on a body-hit
 * enemy's Enemy_Status. It also turns the camera from stored axis values and hides life-bar
 * segments as soldierPower falls. The pointer handlers set fireStatus, which Update reads, and
 * every tenth release starts a reload. Coroutines started in Start wait 8 s, then keep draining
 * soldierPower by a difficulty-based amount and load GameOver at zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gui_Aim : MonoBehaviour {
	public Texture2D aimWhite;
	public Texture2D aimRed;
	public GameObject fireButton;
	public GameObject blood;
	public AudioClip fire;
	public AudioClip reload;
	public AudioClip standing;
	public AudioClip hurt;
	public AudioClip dead;
	public GameObject bullet;
	public float aimAdjustment;
	public float yRotaion;
	public float xRotaion;
	public GameObject soldierLives;
	public int numberOflivesLeft;
	public Text headShoot; // for head shoot counter
	private Vector3 rayPositionFinal=Vector3.zero;
	private GameObject firstPerson;
	private AudioSource source;
	public GameObject currentEnemy;
	private Rect position;
	private Rect position2;
	private Camera cam;
	public bool flag;
	public bool fireStatus;
	private GameObject spark;
	public int reloadRoutine;
	public float soldierPower; //to store soldier total power
	private int headShootCounter; // counter for head shoot
	public float soldierBarPower; // individula power for soldier life bar
	public GameObject soldierLifeBar; //soldier life bar
	public GameObject headShootText;
	public bool flag2;

	void Start(){
		// One sixth of the starting power per life-bar segment, e.g. soldierPower 30 gives
		// segments of 5.
		soldierBarPower=soldierPower/6;
		// Clears the stored x axis so Update does not turn the camera from a leftover value.
		PlayerPrefs.SetFloat ("xaxis",0f);
		// Requires this object's first child to have its own first child, which is used as the
		// muzzle spark.
		spark=gameObject.transform.GetChild(0).transform.GetChild(0).gameObject;
		firstPerson=gameObject.transform.GetChild(0).gameObject;
		source=transform.GetComponent<AudioSource>();
		cam=GetComponent<Camera>();
		// These 0.1-sized rects are only placeholders, since Update rebuilds them every frame. A
		// divisor of 2 centres vertically, e.g. height 720 and texture 64 give y 328.
		position = new Rect ((Screen.width - aimWhite.width) / 2, (Screen.height - aimWhite.height) / aimAdjustment, 0.1f, 0.1f);
		position2 = new Rect ((Screen.width - aimRed.width) / 2, (Screen.height - aimRed.height) / aimAdjustment, 0.1f, 0.1f);
		source.PlayOneShot(standing);
		StartCoroutine ("startfiring");
		StartCoroutine ("aimVisible");
	}

	void Update(){
		// Rebuilt each frame so the crosshair follows changes in screen size.
		position = new Rect ((Screen.width - aimWhite.width) / 2, (Screen.height - aimWhite.height) / aimAdjustment, aimWhite.width, aimWhite.height);
		position2 = new Rect ((Screen.width - aimRed.width) / 2, (Screen.height - aimRed.height) / aimAdjustment, aimRed.width, aimRed.height);
		// The crosshair's centre point is turned into a viewport ray from the main camera.
		Vector3 aimVector= new Vector3(position.center.x, position.center.y, 0);
		rayPositionFinal=Camera.main.ScreenToViewportPoint(aimVector);
		Ray ray=Camera.main.ViewportPointToRay(rayPositionFinal);
		RaycastHit hit;
		// Only the nearest collider counts, so cover in front of an enemy blocks the hit. If
		// nothing is hit, flag and currentEnemy keep their previous values.
		if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {		
			// flag false makes OnGUI draw the red crosshair while an enemy is under it.
			if(hit.collider.gameObject.tag=="Enemy" || hit.collider.gameObject.tag=="enemy1" || hit.collider.gameObject.tag=="enemy2" || hit.collider.gameObject.tag=="enemy3" || hit.collider.gameObject.tag=="enemy4" || hit.collider.gameObject.tag=="enemy5"){
				flag=false;
				if(fireStatus){
					if(hit.collider.gameObject.tag=="enemy1" || hit.collider.gameObject.tag=="enemy2" || hit.collider.gameObject.tag=="enemy3" || hit.collider.gameObject.tag=="enemy4" || hit.collider.gameObject.tag=="enemy5"){
						// Disabling the hit BoxCollider stops later frames from counting the same
						// head again. Enemy_Status must be on that collider's own object.
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
						hit.collider.gameObject.GetComponent<Enemy_Status>().enemyPower = 0;
						// Turns the crosshair back to white after the head shot.
						flag=true;
						headShootText.SetActive(true);
						StartCoroutine("headShootTextDeactivate");
						headShootCounter+=1;
						headShoot.text=headShootCounter.ToString();
						PlayerPrefs.SetInt("HeadShootCounter",headShootCounter);
						// Copies the bullet template at the template's own position and activates
						// the copy, so the template itself can stay inactive.
						GameObject newBullet=(GameObject)Instantiate(bullet,bullet.transform.position,Quaternion.identity);
						newBullet.SetActive(true);  
						PlayerPrefs.SetString("LookAtEnemy",hit.collider.gameObject.name);
					}
					else if(hit.collider.gameObject.tag=="Enemy"){
						// Kept so the kill flag can be cleared once the aim moves off this enemy.
						currentEnemy=hit.collider.gameObject;
						print (hit.collider.gameObject.name);
						// For body colliders, Enemy_Status sits two levels up, not on the collider
						// itself.
						hit.collider.gameObject.transform.parent.transform.parent.GetComponent<Enemy_Status>().kill=true;
						
					}
				}
				else if(!fireStatus){
					if(hit.collider.gameObject.tag=="Enemy"){
						// Releasing fire while still aiming at a body clears its kill flag.
						hit.collider.gameObject.transform.parent.transform.parent.GetComponent<Enemy_Status> ().kill=false;
					}
				}
			}
			else{
				// Any non-enemy hit shows the white crosshair and clears kill on the last enemy
				// aimed at.
				flag=true;				
				if(currentEnemy){
					currentEnemy.gameObject.transform.parent.transform.parent.GetComponent<Enemy_Status>().kill=false;
				}
				currentEnemy=null;
			}
		}
		// These are quaternion components, not degrees. The camera turns only while x stays within
		// ±0.3 (about 35° of pitch) and otherwise snaps back to identity.
		yRotaion=transform.rotation.y;
		xRotaion=transform.rotation.x;
		if (xRotaion <0.3 && xRotaion > -0.3) {        
			// yaxis pitches (negated) and xaxis yaws, each at 100 times the stored value per
			// second.
			transform.Rotate (-PlayerPrefs.GetFloat ("yaxis")*Time.deltaTime*100,PlayerPrefs.GetFloat ("xaxis")*Time.deltaTime*100,0);
		} else {
				transform.rotation = Quaternion.identity;
		}
		// Zeroes the roll that pitching and yawing together build up.
		transform.eulerAngles=new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
		// Child 0 hides below full power and child 1 below five segments, on down to child 5,
		// which hides only at zero. With segments of 5, power 12 hides children 0–3. Hidden
		// segments are never shown again.
		if (soldierPower <= 0) {
			soldierLifeBar.transform.GetChild(5).gameObject.SetActive(false);
		}
		if (soldierPower < soldierBarPower + soldierBarPower) {
			soldierLifeBar.transform.GetChild(4).gameObject.SetActive(false);
		}
		if(soldierPower<soldierBarPower+soldierBarPower+soldierBarPower){
			soldierLifeBar.transform.GetChild(3).gameObject.SetActive(false);
		}
		if(soldierPower<soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower){
			soldierLifeBar.transform.GetChild(2).gameObject.SetActive(false);
		}
		if(soldierPower<soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower){
			soldierLifeBar.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(soldierPower<soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower+soldierBarPower){
			soldierLifeBar.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	void OnGUI(){ 
		// flag2 stays false until aimVisible sets it, so no crosshair is drawn for the first 5.5
		// s.
		if(flag && flag2){
			GUI.DrawTexture(position, aimWhite);
		}
		else if(flag2) {
			GUI.DrawTexture(position2, aimRed);
		}
	}

	public void OnPointerDownFire(){ // fire button on pointer down
		fireStatus=true;
		// Plays the AudioSource's assigned clip, which OnPointerUpFire stops.
		source.Play ();
		firstPerson.GetComponent<Animation>().CrossFade ("Z_Multiple_Shot");
		spark.SetActive(true);
	}
	public void OnPointerUpFire(){// fire button on pointer up
		fireStatus=false;
		source.Stop();
		// Each release counts as one burst. The tenth burst hides the fire button, and
		// fireButtonEnable brings it back after 2.5 s and resets the count.
		reloadRoutine+=1;
		if (reloadRoutine == 10) {
			firstPerson.GetComponent<Animation> ().CrossFade ("Reload");
			source.PlayOneShot(reload);
			fireButton.SetActive(false);
			StartCoroutine("fireButtonEnable");
		}
		else{
			firstPerson.GetComponent<Animation>().CrossFade ("Idle");
		}
		spark.SetActive(false);
	}
	IEnumerator fireButtonEnable(){
		yield return new WaitForSeconds(2.5f);
		fireButton.SetActive(true);
		reloadRoutine=0;
	}
	IEnumerator muzzleSparkOff(){
		yield return new WaitForSeconds(0.0111f);
		spark.SetActive(false);
		StartCoroutine("muzzleSparkOff");
	}
	IEnumerator muzzleSparkOn(){
		yield return new WaitForSeconds(0.01f);
		spark.SetActive(true);
		StartCoroutine("muzzleSparkOn");
	}
	IEnumerator soldierPowerDec(){
		// Random.Range with integers excludes the upper bound, so each wait is 3 or 4 seconds.
		yield return new WaitForSeconds (Random.Range(3,5));
		// get intensity from playerprefs, according to diifcult level intensity is set.
		int intensity=PlayerPrefs.GetInt("intensity");
		if (intensity >= 5 && soldierPower >= 3) {
			soldierPower = soldierPower - 3;
			blood.SetActive (true);
			StartCoroutine ("bloodShadeAway");
			source.PlayOneShot (hurt);
			if (soldierPower <= 0) {
				print ("Game is over--------------------------------------");
				source.PlayOneShot (dead);
				// cond 1 makes GameOverCondition show the game-over screen.
				PlayerPrefs.SetInt ("cond", 1);
				Application.LoadLevel ("GameOver");
			}
		}
		else if(intensity >= 4 && soldierPower >= 3){
			soldierPower = soldierPower - 3;
			blood.SetActive (true);
			StartCoroutine ("bloodShadeAway");
			source.PlayOneShot (hurt);
			if (soldierPower <= 0) {
				print ("Game is over--------------------------------------");
				source.PlayOneShot (dead);
				PlayerPrefs.SetInt ("cond", 1);
				Application.LoadLevel ("GameOver");
			}
		}
		else if(intensity >= 3 && soldierPower >= 3){
			soldierPower = soldierPower - 3;
			blood.SetActive (true);
			StartCoroutine ("bloodShadeAway");
			source.PlayOneShot (hurt);
			if (soldierPower <= 0) {
				print ("Game is over--------------------------------------");
				source.PlayOneShot (dead);
				PlayerPrefs.SetInt ("cond", 1);
				Application.LoadLevel ("GameOver");
			}
		}
		else if(intensity >= 2 && soldierPower >= 2){
			soldierPower = soldierPower - 2;
			blood.SetActive (true);
			StartCoroutine ("bloodShadeAway");
			source.PlayOneShot (hurt);
			if (soldierPower <= 0) {
				print ("Game is over--------------------------------------");
				source.PlayOneShot (dead);
				PlayerPrefs.SetInt ("cond", 1);
				Application.LoadLevel ("GameOver");
			}
		}
		else if(intensity >= 1 && soldierPower >= 1){
			soldierPower = soldierPower - 1;
			blood.SetActive (true);
			StartCoroutine ("bloodShadeAway");
			source.PlayOneShot (hurt);
			if (soldierPower <= 0) {
				print ("Game is over--------------------------------------");
				source.PlayOneShot (dead);
				PlayerPrefs.SetInt ("cond", 1);
				Application.LoadLevel ("GameOver");
			}
		}
		// Restarts itself, so damage repeats for as long as this component runs.
		StartCoroutine ("soldierPowerDec");
	}
	IEnumerator bloodShadeAway(){
		yield return new WaitForSeconds (0.5f);
		blood.SetActive(false);
	}
	IEnumerator headShootTextDeactivate(){// word showing on head shoot
		yield return new WaitForSeconds (0.65f);
		headShootText.SetActive (false);
	}
	IEnumerator startfiring(){// to start enemy firing at soldier.time spawn car is different
		// Gives an 8 s grace period before any damage begins.
		yield return new WaitForSeconds(8);
		StartCoroutine ("soldierPowerDec");
	}
	IEnumerator aimVisible(){ // to set white aim when it is visible from begining
		yield return new WaitForSeconds(5.5f);
		flag2=true;
	}
}
