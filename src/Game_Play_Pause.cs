/*
 * Drives the pause menu, scene changes and the main-menu quit prompt through child objects picked
 * by index under this object. Buttons call the public methods. pause and resume swap child 7 with
 * child 9 and the control camera. menu, restart, next and Play show the load object, then start a
 * coroutine that loads a scene after a short delay. PlayerPrefs carries state between scenes:
 * Level picks which LevelN scene restart and next load, and startACShowed decides whether pause
 * freezes time.
 */
using UnityEngine;
using System.Collections;

public class Game_Play_Pause : MonoBehaviour {
	public GameObject load;
	Camera cam;
	public GameObject cnCamera;
	// Use this for initialization
	
	void Awake()
	{
		if(Application.loadedLevelName !="MainMenu")
		{
		// Outside MainMenu the control camera is found by name. Turning its child 1 off and back
		// on makes Unity run that child's OnDisable and OnEnable.
		cnCamera=GameObject.Find("CNControlCamera");
		cnCamera.transform.GetChild(1).gameObject.SetActive(false);
		cnCamera.transform.GetChild(1).gameObject.SetActive(true);
		}
	}
	void Update()
	{
		if(Input.GetKey (KeyCode.Escape)&&Application.loadedLevelName=="MainMenu")
		{
			transform.GetChild(3).gameObject.SetActive(true);
		}
	
	}
	
	public void pause()
	{
		// Time is frozen only while startACShowed is not 1. Play adds 1 to it the first time it
		// runs while startAdd is still 0.
		if(PlayerPrefs.GetInt ("startACShowed")==1)
		{
			
		}
		else
		{
		Time.timeScale=0;
		}
		cnCamera.gameObject.SetActive(false);
		transform.GetChild(9).gameObject.SetActive(false);
		transform.GetChild(7).gameObject.SetActive(true);

	}
	
	
	
	//resume function
	public void resume()
	{
		
		Time.timeScale=1;
		cnCamera.gameObject.SetActive(true);
		
		if(PlayerPrefs.GetInt("FlagButton")==1)
		{
			transform.GetChild(9).gameObject.SetActive(true);
		}
		transform.GetChild(7).gameObject.SetActive(false);
	}



	public void menu()
	{
		// Time scale is reset first because WaitForSeconds counts scaled time and would not finish
		// while it is 0.
		Time.timeScale=1;
		load.SetActive(true);
		StartCoroutine("WaitAndLoadMenu");
	}
	 IEnumerator WaitAndLoadMenu ()
    {
        yield return new WaitForSeconds (1f);
        Application.LoadLevel("MainMenu");
    }

	public void restart()
	{
		Time.timeScale=1;
		load.SetActive(true);
		StartCoroutine("WaitAndLoadRestart");
		
		
		
		
	}
	
	 IEnumerator WaitAndLoadRestart ()
    {
        yield return new WaitForSeconds (1f);
        Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
    }

    
public void next()
{
	print("Why loading is not working properly on this level");
	Time.timeScale=1;
	// Level is raised before the wait, so from Level 3 the coroutine loads Level4.
	PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
	load.SetActive(true);
	StartCoroutine("WaitAndLoadNext");
	print("Why loading is not working properly on this level");
}
	 IEnumerator WaitAndLoadNext ()
    {
        yield return new WaitForSeconds (2f);
        Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
    }


	
	public void zoomIn()
	{
		
		cam=Camera.main;
		print(cam.gameObject.name);
		// Toggles between two views: a field of view of 60 drops to 10, and 10 goes back to 60.
		if(cam.fieldOfView>10)
		{
		cam.fieldOfView=10;
		}
		else if (cam.fieldOfView<60)
		{
		cam.fieldOfView=60;
		}
		
		
	}
	
public void Play ()
{
	
	if(PlayerPrefs.GetInt("startAdd")==0)
		{
		PlayerPrefs.SetInt("startAdd",1);
		PlayerPrefs.SetInt("startACShowed",PlayerPrefs.GetInt("startACShowed")+1);
		}
		else
		{
			
		}
	load.SetActive(true);
	StartCoroutine("WaitAndLoadPlay");
}
	 IEnumerator WaitAndLoadPlay ()
    {
        yield return new WaitForSeconds (3f);
        Application.LoadLevel("Level Selection");
    }

public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	 public void Yes()
	{
	    Application.Quit();
	}
	 public void No()
	{
		transform.GetChild(3).gameObject.SetActive(false);
			
	}

}
