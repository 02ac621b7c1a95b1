using UnityEngine;

public class SoldierControl : MonoBehaviour {
	public GameObject fireButton;
	public GameObject touchPad;
	public GameObject joyStick;
	public GameObject walls;
	public GameObject respawn;
	public GameObject canvas;
	private GameObject person;

	public float speed;
	public float backSpeed;
	public float sideSpeed;
	public float speedRotateAngle; // var use to set angle randomly
	public float limitX; // limits
	public float limitY;
	public float x; // float holder for X axis
	public float y; // float holder for Y axis
	// Use this for initialization
	void Awake(){
		PlayerPrefs.SetInt ("FlagButton", 0);
		person = this.gameObject;
		canvas.transform.GetChild (1).gameObject.SetActive (false);
		canvas.transform.GetChild (3).gameObject.SetActive (false);
		canvas.transform.GetChild (4).gameObject.SetActive (false);
		canvas.transform.GetChild (5).gameObject.SetActive (false);
		canvas.transform.GetChild (6).gameObject.SetActive (false);
		canvas.transform.GetChild (7).gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

		x=PlayerPrefs.GetFloat("xaxis");
		y=PlayerPrefs.GetFloat("yaxis");
		#if UNITY_EDITOR
		x=Input.GetAxis ("Horizontal"); // input data is from Gamepad for x axis
		y=Input.GetAxis ("Vertical"); // input data is from Gamepad for y axis
		#endif
		if (y> limitY && x<= limitX && x>=-limitX) { // gamepad values between 0 and 0.5 in both x and y  - convert into distance
			person.transform.Translate (Vector3.forward * Time.deltaTime*speed); // person moving forward
			GetComponent<Animation>().CrossFade ("RunAim");
		} else if(y< -limitY && x<= limitX && x>=-limitX){
			person.transform.Translate (Vector3.back * Time.deltaTime*backSpeed); // person moving backward
			GetComponent<Animation>().CrossFade ("WalkBackwardsAim"); // walking backward animation
		} else if(x> limitY && y<= limitX && y>=-limitX){
			person.transform.Translate (Vector3.right * Time.deltaTime*sideSpeed); // person moving to right
			GetComponent<Animation>().CrossFade ("StrafeWalkRightAim");  // strafewalk right animation
		} else if(x< -limitY && y<= limitX && y>=-limitX){
			person.transform.Translate (Vector3.left * Time.deltaTime*sideSpeed); // person moving to left
			GetComponent<Animation>().CrossFade ("StrafeWalkLeftAim"); // strafewalk left animation
		} else if(y> limitY && x> limitX && x>-limitX){
			person.transform.Translate (Vector3.forward * Time.deltaTime*speed); // person moving forward 
			person.transform.Rotate(Vector3.up, speedRotateAngle * Time.deltaTime); // turning towards right randomly
			GetComponent<Animation> ().CrossFade ("RunAim");
		}
		else if(y> limitY && x<-limitX && x<limitX ){
			person.transform.Translate (Vector3.forward * Time.deltaTime*speed); // person moving forward
			person.transform.Rotate(Vector3.up, -speedRotateAngle * Time.deltaTime); // turning towards left randomly
			GetComponent<Animation>().CrossFade ("RunAim");
		}
		else if(y< -limitY && x>limitX && x>-limitX){
			person.transform.Translate (Vector3.back * Time.deltaTime*backSpeed); // person moving backward
			person.transform.Rotate(Vector3.up, -speedRotateAngle* Time.deltaTime); // turning towards right randomly
			GetComponent<Animation>().CrossFade ("WalkBackwardsAim");
		}
		else if(y< -limitY && x<-limitX && x<limitX ){
			person.transform.Translate (Vector3.back * Time.deltaTime*backSpeed) ;// person moving backward
			person.transform.Rotate(Vector3.up, speedRotateAngle* Time.deltaTime); // turning towards L randomly
			GetComponent<Animation>().CrossFade ("WalkBackwardsAim");
		}		
		else{
			GetComponent<Animation> ().CrossFade ("StandingAim"); // when gamepad input is released the idle state is played.
		}
	}

	void OnTriggerEnter(Collider col){ // when person comes to trigger game start
		if(col.gameObject.tag=="Trigger"){
			PlayerPrefs.SetInt ("FlagButton", 1);
			PlayerPrefs.SetFloat("xaxis",0);
			PlayerPrefs.SetFloat("yaxis",0);
			col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			col.gameObject.transform.GetChild(2).gameObject.SetActive(true);
			col.gameObject.transform.GetChild(3).gameObject.SetActive(false);
			col.gameObject.GetComponent<SkinnedMeshRenderer>().enabled=false;
			fireButton.SetActive(true);
			touchPad.SetActive(true);
			joyStick.SetActive(false);
			walls.SetActive(false);
			respawn.SetActive(true);
			canvas.transform.GetChild(1).gameObject.SetActive(true);
			canvas.transform.GetChild(3).gameObject.SetActive(true);
			canvas.transform.GetChild(4).gameObject.SetActive(true);
			canvas.transform.GetChild(5).gameObject.SetActive(true);
			canvas.transform.GetChild(6).gameObject.SetActive(true);
			canvas.transform.GetChild(9).gameObject.SetActive(true);
			transform.gameObject.SetActive(false);
		}
	}
}
