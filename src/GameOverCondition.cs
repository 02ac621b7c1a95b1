/*
 * Picks which end-screen child to show from the stored cond value: 1 shows game over, 2 shows
 * level cleared and applies unlocks, 3 marks a return from pause, and anything else, including a
 * missing key, gives a default layout.
 */
using UnityEngine;

public class GameOverCondition : MonoBehaviour {

    public GameObject levelCleared;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("cond") == 1) //GameOverCondition
        {
            transform.GetChild(1).gameObject.SetActive(true);          
        }
        else if (PlayerPrefs.GetInt("cond") == 2) //Gamecomplete
        {
            // Clearing level 5 or level 10 sets the person2 or person3 flag.
            if (PlayerPrefs.GetInt("Level") == 5)
            {
                PlayerPrefs.SetInt("person2", 2);
            }
            if (PlayerPrefs.GetInt("Level") == 10)
            {
                PlayerPrefs.SetInt("person3", 3);
            }
            levelCleared.gameObject.SetActive(true);
            // Unlocks the next level only when the finished level is the highest unlocked one and
            // below 20, e.g. Level 7 with UnlockedLevel 7 becomes 8. Replaying an older level
            // changes nothing.
            if (PlayerPrefs.GetInt("Level") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("UnlockedLevel") < 20)
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            if (PlayerPrefs.GetInt("Level") == 20)
            {
                // On the final level, the third child of the cleared panel is hidden.
                levelCleared.transform.GetChild(2).gameObject.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("cond") == 3) //back from pause menu
        {
            transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            print("3n0 uncheck");
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
