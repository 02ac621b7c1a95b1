/*
 * Fills in the result screen from PlayerPrefs and handles its MENU, RESTART and NEXT buttons by
 * collider name. Earnings come from cond: 200 for cond 2 and 0 otherwise. The time shown comes
 * from waqt. Each button restores normal time, shows child 4 and waits two seconds before loading
 * a scene.
 */
using UnityEngine;
using System.Collections;
public class canvas_cover : MonoBehaviour {
public TextMesh time;
public TextMesh earn;
// Use this for initialization
void Start () {
// GOcounter counts how many times this screen has started.
PlayerPrefs.SetInt("GOcounter",PlayerPrefs.GetInt("GOcounter")+1);
			
			if(PlayerPrefs.GetInt("GOcounter")%3==0)
			{
			
			
		}
		
		if(PlayerPrefs.GetInt("cond")==1)
		{
		
		PlayerPrefs.SetInt("earn",0);
		}
		else if(PlayerPrefs.GetInt("cond")==2)
		{
		
	
		PlayerPrefs.SetInt("earn",200);
		
		}
		else if(PlayerPrefs.GetInt("cond")==3)
		{
		
	
		PlayerPrefs.SetInt("earn",0);
		
		}
		else
		{
		
	
		PlayerPrefs.SetInt("earn",0);
		}
		time.text=PlayerPrefs.GetInt("waqt").ToString()+" SEC";
earn.text="$ " +PlayerPrefs.GetInt("earn").ToString();
}

// Update is called once per frame
void Update () {
Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast (ray , out hit , 100)) {
	Debug.DrawLine (ray .origin ,hit .point );
	if(Input.GetMouseButtonDown(0))
{
			if(hit.collider.name=="MENU")
			
		{
		// Time scale goes back to 1 so the two-second wait can run out.
		Time.timeScale=1;
		transform.GetChild(4).gameObject.SetActive(true);
		StartCoroutine("main");
		
		}
		if(hit.collider.name=="RESTART")
		{
		Time.timeScale=1;
		transform.GetChild(4).gameObject.SetActive(true);
		StartCoroutine("restartc");
		
		}
		if(hit.collider.name=="NEXT")
		{
		
	
		Time.timeScale=1;
		
	
		StartCoroutine("next");
		transform.GetChild(4).gameObject.SetActive(true);
		}
		
	}
	}
	
}
 IEnumerator next()
 
	{yield return new WaitForSeconds(2);
	
	
		
	// Level rises only after the wait, so from Level 2 the next scene loaded is Level3.
	PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
	
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
}


  IEnumerator restartc()
	{yield return new WaitForSeconds(2);
	

	    

		
		
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));

}
	    
   IEnumerator main()
	   {yield return new WaitForSeconds(2);
	   
	   
Application.LoadLevel("MainMenu");
	   }
}
