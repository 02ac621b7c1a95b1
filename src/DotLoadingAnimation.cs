/*
 * Reveals fifteen child dots one after another as a loading animation. On the splash scene it then
 * loads the main menu; on any scene other than index 0 it hides them and starts again.
 */
using UnityEngine;

public class DotLoadingAnimation : MonoBehaviour
{
	public int i = 0;
	public float delay = 0;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{

        if (Application.loadedLevelName == "Splash")
        {
            if (i < 15)
            {
                // At 1.5 times frame time, a dot appears roughly every 0.67 seconds, so fifteen
                // take about ten seconds.
                delay += Time.deltaTime*1.5f;
                if (delay >= 1.0f)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                    i += 1;
                    delay = 0;
                }
            }
            else
            {
                for (int j = 0; j < i; j++)
                {
                }
                i = 0;
                Application.LoadLevel("MainMenu");
            }
            print("Splash");
        }
        else if (Application.loadedLevel != 0)
        {
            if (i < 15)
            {
                // This runs fifteen times faster than the splash rate, giving one dot about every
                // 0.067 seconds.
                delay += Time.deltaTime*15;
                if (delay >= 1.0f)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                    i += 1;
                    delay = 0;
                }
            }
            else
            {
                for (int j = 0; j < i; j++)
                {
                    transform.GetChild(j).gameObject.SetActive(false);
                }
                i = 0;
            }
            print("The Level is not the splash");
        }
       
	}
}
