/*
 * Runs the level selection screen. Start unlocks level buttons up to the stored UnlockedLevel.
 * Each frame, Update clamps and scrolls the levels strip, then raycasts from the mouse to send
 * presses and releases to the button handlers. A chosen level number is written to the Level
 * preference. If that level is unlocked, the matching LevelN scene loads after a delay behind the
 * loading object. Escape or the back button return to MainMenu.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	
	
	public int levelNum=1;
	public GameObject leftButton;
	public GameObject rightButton;

	public GameObject page1;
	public GameObject page2;
	public GameObject[] Levels;
	public TextMesh RaceLeftText;
	public GameObject backButton;
	public GameObject nextButton;
	public GameObject loading;
	public TextMesh earning;
	public int pageNo;
	
	int level_1_races_count=5;
	int level_2_races_count=8;
	int level_3_races_count=12;
	int level_4_races_count=15;
	int level_5_races_count=20;
	
	private RaycastHit hit;
	private Ray myRay;
	private int unlockLevelNum;
	
	public GameObject lockDialog;
	public GameObject lockDialogOkButton;
	
	//scrolling
	public Transform navi_Bars;
	public Transform levels;
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetFloat("xaxis",0);
				
		// A stored value of 0 means nothing was saved yet, so level 1 is unlocked by default.
		if (PlayerPrefs.GetInt("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt("UnlockedLevel",1);
			unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
		}else
		{
			unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
		}
		
		for(int i=0;i<PlayerPrefs.GetInt("UnlockedLevel");i++)
		{
			for(int j=0;j<2;j++)
			{
				Levels[i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		PlayerPrefs.SetInt("racer",0);
		pageNo=1;
		levelNum=1;
		unlockLevels(unlockLevelNum);
		
	}
	

	// Update is called once per frame
	void Update ()
	{
		
		
		// The strip's x is kept between -71.2 and 0.17. It then moves by the xaxis preference
		// times 30 units per second, and Start zeroes xaxis so the strip begins still.
		if (levels.transform.localPosition.x <= -71.2f) {
			levels.transform.localPosition = new Vector3(-71.2f,levels.transform.localPosition.y,levels.transform.localPosition.z);
		}
		if (levels.transform.localPosition.x >= 0.17f) {
			levels.transform.localPosition = new Vector3(0.17f,levels.transform.localPosition.y,levels.transform.localPosition.z);
		}
		if (levels.transform.localPosition.x >= -71.2f && levels.transform.localPosition.x <= 0.17f) {
			levels.transform.Translate(PlayerPrefs.GetFloat("xaxis") * Time.deltaTime * 30f, 0f,0f);
		}
		
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(myRay, out hit)) {
			
			if (Input.GetMouseButtonDown(0)) {
				buttonDownFunction(hit);
			}
			if (Input.GetMouseButtonUp(0)) {
				buttonUpFunction(hit);
			}
			setButtons();
		}
		
		
		
		
		
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
			
		}
	}
	IEnumerator waitandload()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Level"+levelNum);
	}
	
	private void buttonUpFunction(RaycastHit mhit)
	{
		
		// waitandplay1 turns loading on before its first yield. A back press that already started
		// it on mouse-down is therefore not started again on release.
		if (mhit.collider.gameObject == backButton.gameObject && !loading.activeSelf) {
			StartCoroutine("waitandplay1");
		}
		
		
		if (mhit.collider.gameObject == lockDialogOkButton.gameObject) {
			lockDialog.SetActive(false);
		}
	}
	
	private void buttonDownFunction(RaycastHit mhit)
	{
		for (int i=0; i<Levels.Length; i++) {
			
			if (mhit.collider.gameObject == Levels[i].gameObject) {
				setLevelDefault();
				// Index i maps to level i+1. Levels[2] stores Level 3 and, when unlockLevelNum is
				// at least 3, loads Level3 after one second.
				levelNum=i+1;
				Debug.Log("Level Number "+levelNum+" is Clicked ");
				PlayerPrefs.SetInt("Level",levelNum);
				if(unlockLevelNum>=levelNum)
				{
					loading.SetActive(true);
					StartCoroutine("waitandload");
				}
				else
				{
					
				}
				
				
			}
		}
		
		if (mhit.collider.gameObject == backButton.gameObject) {
			StartCoroutine("waitandplay1");
		}
		if (mhit.collider.gameObject == nextButton.gameObject) {
			// A locked level shows lockDialog instead, and releasing over its OK button hides it.
			if(unlockLevelNum>=levelNum){
				StartCoroutine("waitandplay");
			}
			else
			{
				lockDialog.SetActive(true);
			}
		}
		
		
		
		
		
	}
	
	private void unlockLevels(int num)
	{
		// Levels must hold at least num entries.
		for (int a=0; a<num;a++) {
			Levels[a].transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	private void setLevelDefault()
	{
		// Level is reset to 1 here, then overwritten by the caller with the clicked level.
		PlayerPrefs.SetInt("Level",1);
		for(int a=0;a<Levels.Length;a++)
		{
			
			int t=a+1;
			
			
			
		}
		
	}
	
	IEnumerator waitandplay()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Level"+levelNum);
	}
	IEnumerator waitandplay1()
	{
		loading.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
	
	
	public void setButtons()
	{
		
		if (pageNo == 1) {
			
			
		}
		if (pageNo == 2) {
			
			
		}
		
	}
}
