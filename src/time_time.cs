/*
 * Counts down total_time seconds into a UI Text as minutes:seconds. It records the time for the
 * result screen and loads GameOver when the time runs out.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class time_time : MonoBehaviour {

	public float total_time;
	private float goal_time;
	private int seconds;
	private int minutes;
	private bool timeUp;
	
	private Text waqt;


	// Use this for initialization
	void Start () {
		goal_time = Time.time + total_time;
		waqt = this.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		
	    
	    // The cast truncates, so 65.7 seconds left shows as 1:5, without zero padding.
	    int countdown = (int)(goal_time - Time.time);

    minutes = countdown / 60;
    seconds = countdown % 60;
   
    // At 0:00 cond becomes 3, and timeUp makes the GameOver coroutine start only once.
    if(minutes == 0 && seconds == 0)
    {
    PlayerPrefs.SetInt("cond",3);
    if(!timeUp)
    {
    timeUp = true;
    StartCoroutine("wait");
    }
    
    }
    
    
    
    waqt.text = minutes.ToString() + ":" + seconds.ToString();
    if(PlayerPrefs.GetInt("cond") == 1 || PlayerPrefs.GetInt("cond") == 2)
    {
    // For cond 1 or 2, waqt gets the elapsed time, total_time minus countdown; 90 minus 30 gives
    // 60.
    PlayerPrefs.SetInt("waqt",(int)-(countdown- total_time));
    
    }
    else  if(PlayerPrefs.GetInt("cond") == 3)
    {
    PlayerPrefs.SetInt("waqt",(int)(total_time));
    }
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("GameOver");
		
		
	}
}
