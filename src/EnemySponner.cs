/*
 * Spawns enemy copies up to a limit and tracks kills and headshots through PlayerPrefs keys shared
 * with the enemy scripts. It ends the mission once every allowed enemy has died. Start places one
 * copy of each of the five templates, and each killed enemy asks for another of its own type, so
 * replacements keep appearing until enemyLimit spawns have happened in total. Update reads the
 * shared dead counter and shows the remaining count. On reaching the limit, it stores the result
 * under "cond" and loads the GameOver scene after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemySponner : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;

    /// <summary>
    /// Total spawned so far is never decremented, so enemyLimit caps all spawns, including
    /// replacements.
    /// </summary>
    int enemyNumber;
    public int enemyLimit;
    public int headShotMission;
    int deadEnemy;

    public int intensity;

    public GameObject canve;
    public Text enmeyLeft;
    int enemyTotal;
    bool flag;

    /// <summary>
    /// Resets the shared counters when the scene loads, so totals from a previous play do not carry
    /// over.
    /// </summary>
    void Awake()
    {
        PlayerPrefs.SetInt("Flag", 0);
        PlayerPrefs.SetInt("HeadShootCounter", 0);
        PlayerPrefs.SetInt("deadEnemyCounter", 0);
        PlayerPrefs.SetInt("intensity", 0);
        enmeyLeft.text = enemyLimit.ToString();
        enemyTotal = enemyLimit;
    }

    void Start()
    {
        canve = GameObject.Find("Canvas");

        SpwanEnemy5();
        SpwanEnemy4();
        SpwanEnemy3();
        SpwanEnemy2();
        SpwanEnemy1();
    }

    public void SpwanEnemy5()
    {
        if (enemyNumber < enemyLimit)
        {
            // The copy appears where the template sits and is activated explicitly.
            GameObject g = (GameObject)Instantiate(enemy5, enemy5.transform.position, Quaternion.identity);
            g.SetActive(true);
            enemyNumber++;
            PlayerPrefs.SetInt("intensity", PlayerPrefs.GetInt("intensity") + 1);
        }
    }

    public void SpwanEnemy4()
    {
        if (enemyNumber < enemyLimit)
        {
            GameObject g = (GameObject)Instantiate(enemy4, enemy4.transform.position, Quaternion.identity);
            g.SetActive(true);
            enemyNumber++;
            PlayerPrefs.SetInt("intensity", PlayerPrefs.GetInt("intensity") + 1);
        }
    }

    public void SpwanEnemy3()
    {
        if (enemyNumber < enemyLimit)
        {
            GameObject g = (GameObject)Instantiate(enemy3, enemy3.transform.position, Quaternion.identity);
            g.SetActive(true);
            enemyNumber++;
            PlayerPrefs.SetInt("intensity", PlayerPrefs.GetInt("intensity") + 1);
        }
    }

    public void SpwanEnemy2()
    {
        if (enemyNumber < enemyLimit)
        {
            GameObject g = (GameObject)Instantiate(enemy2, enemy2.transform.position, Quaternion.identity);
            g.SetActive(true);
            enemyNumber++;
            PlayerPrefs.SetInt("intensity", PlayerPrefs.GetInt("intensity") + 1);
        }
    }

    public void SpwanEnemy1()
    {
        if (enemyNumber < enemyLimit)
        {
            GameObject g = (GameObject)Instantiate(enemy1, enemy1.transform.position, Quaternion.identity);
            g.SetActive(true);
            enemyNumber++;  
            PlayerPrefs.SetInt("intensity", PlayerPrefs.GetInt("intensity") + 1);
        }
    }

    void Update()
    {
        deadEnemy = PlayerPrefs.GetInt("deadEnemyCounter");

        // Flag goes up on every frame once the dead count reaches the limit, so the result
        // branches below fire only on the first such frame (Flag == 1). Their extra increment
        // moves Flag past 1 at once.
        if (deadEnemy == enemyLimit)
        {
            PlayerPrefs.SetInt("Flag", PlayerPrefs.GetInt("Flag") + 1);
        }

        // Success requires the headshot counter to meet headShotMission. For example, a mission of
        // 3 with 3 or more headshots gives cond 2, and fewer headshots give cond 1.
        if (deadEnemy == enemyLimit && headShotMission <= PlayerPrefs.GetInt("HeadShootCounter") && PlayerPrefs.GetInt("Flag") == 1)
        {
            print("Great job----------------------------------------------------------------");
            canve.transform.GetChild(10).gameObject.SetActive(true);
            StopCoroutine("soldierPowerDec");
            PlayerPrefs.SetInt("cond", 2);
            StartCoroutine("waitAndLoadLevel");
            PlayerPrefs.SetInt("Flag", PlayerPrefs.GetInt("Flag") + 1);
        }
        else if (deadEnemy == enemyLimit && headShotMission > PlayerPrefs.GetInt("HeadShootCounter") && PlayerPrefs.GetInt("Flag") == 1)
        {
            PlayerPrefs.SetInt("cond", 1);
            StartCoroutine("waitAndLoadLevel");
            PlayerPrefs.SetInt("Flag", PlayerPrefs.GetInt("Flag") + 1);
        }


        intensity = PlayerPrefs.GetInt("intensity");


        // For example, a limit of 10 with 4 dead shows 6.
        enmeyLeft.text = (enemyTotal-PlayerPrefs.GetInt("deadEnemyCounter")).ToString();

    }
    IEnumerator waitAndLoadLevel()
    {
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel("GameOver");
    }
}
