/*
 * Counts delay down each frame and destroys its GameObject once it goes below zero.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
    public float delay = 1;
    
    void Update()
    {
        delay-=Time.deltaTime;
        if (delay < 0)
            Destroy(this.gameObject);
    }
}
