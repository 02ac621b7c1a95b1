/*
 * Moves this object forward each frame while steering it toward the waypoint container's children
 * in order, advancing the index on each trigger tagged "waypoints". When the index reaches the
 * child count, it halts, turns toward the soldier, plays a firing animation and starts looping
 * shot sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waypoints : MonoBehaviour
{
    public Transform waypoint;
    public int i;
    public Transform soldier;
    public AudioSource source;
    public AudioClip shoot;
    private int count;
    public float speed = 0.08f;
    private bool flag = true;

    void Awake()
    {
        source = transform.GetComponent<AudioSource>(); //跨器件同步呼叫
    }
    
    void Start()
    {
        i = 0;
        
    }

    // Update is called once per frame
    void Update(){

        transform.Translate(Vector3.forward * Time.deltaTime * speed);
        
        // The flag is cleared in the same trigger call that makes i equal childCount, so
        // GetChild(i) stops being read then.
        if (flag == true)
        {
            float step = 2 * Time.deltaTime;
            Vector3 targetDir = waypoint.GetChild(i).position - transform.position;
            Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 1000);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
        // Runs every frame after the last waypoint, so speed stays 0 and the nested object is
        // re-enabled each frame.
        if (waypoint.childCount == i)
        {

            float step = 2 * Time.deltaTime;
            Vector3 targetDir = (soldier.transform.position - transform.position);
            Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 10000);
            transform.rotation = Quaternion.LookRotation(newDir);
            transform.GetChild(0).transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            transform.GetChild(0).GetChild(0).GetComponent<Animation>().CrossFade("Fire_standing");
            speed = 0;
            
        }
        
    }

    void OnTriggerEnter(Collider col) {
        
            if (col.gameObject.tag=="waypoints")
            {
                // Any tagged trigger counts as the next waypoint, whichever one it is.
                i++;

                if (waypoint.childCount == i)
                {
                    
                    flag = false;
                    

                    StartCoroutine("startShootin");    
                }


            }


       

    }

    IEnumerator startShootin()
    {

        //子弹
        yield return new WaitForSeconds(Random.Range(0.5f, 1f));
        source.PlayOneShot(shoot); //主要射击
        // Restarts itself, so a shot plays every 0.5 to 1 seconds.
        StartCoroutine("startShootin");
    }
}
