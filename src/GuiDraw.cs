/*
 * Holds an aim texture field, while its Start and Update do nothing.
 */
using UnityEngine;

public class GuiDraw : MonoBehaviour
{
    public Texture2D aimWhite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
