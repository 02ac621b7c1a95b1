/*
 * Handles the main menu by raycasting from the mouse and comparing the hit collider's name. A
 * press dims the touched button to 30% alpha. A release restores full alpha and acts: Play loads
 * Level Selection, and Help opens child 6, which a touch on Help Screen closes. Facebook and
 * MoreGames open external pages, and Yes or No answer the quit prompt held in child 3.
 */
using UnityEngine;

public class Main: MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		// Hits farther than 100 units are ignored, and nothing is handled when the ray hits no
		// collider.
		if (Physics.Raycast (ray , out hit , 100)) {
	Debug.DrawLine (ray .origin ,hit .point );
	if(Input.GetMouseButtonDown(0))
{
	if(hit.collider.name=="Play")
		{
			transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.3f);
		}
				if(hit.collider.name=="Facebook")
		{
			hit.collider.gameObject.GetComponent<SpriteRenderer>().color =new Color(1,1,1,0.3f);
		}
		
		if(hit.collider.name=="MoreGames")
		{
			transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.3f);
		}
		if(hit.collider.name=="Yes")
		{
			
			transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.3f);
		}
		if(hit.collider.name=="No")
		{
			transform.GetChild(3).GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  .3f);
		}
		if(hit.collider.name=="Help")
		{
			 transform.GetChild(5).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  .3f);
		}
}
	
	// Releases are checked apart from presses, so an action fires on release over a named collider
	// even if the press began elsewhere.
	if(Input.GetMouseButtonUp(0))
	{
		
		
				
		if(hit.collider.name=="Facebook")
		{
			hit.collider.gameObject.GetComponent<SpriteRenderer>().color =new Color(1,1,1,1);
		Application.OpenURL("https://www.facebook.com/examplegamespage");
		}
		
		if(hit.collider.name=="Play")
		{
			transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			Application.LoadLevel("Level Selection");
			print("loaded");
			
		}
		
		if(hit.collider.name=="Help Screen")
		{
			transform.GetChild(6).gameObject.SetActive(false);
		}
		
		if(hit.collider.name=="Help")
		{
			 transform.GetChild(5).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  1f);
			 transform.GetChild(6).gameObject.SetActive(true);
		}
		if(hit.collider.name=="MoreGames")
		{
			transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
		}
		if(hit.collider.name=="Yes")
		{
		
			transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			Application.Quit();
			print("yes");
		}
		if(hit.collider.name=="No")
		{
			transform.GetChild(3).GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  1f);
			// No closes the prompt and brings children 0, 1, 2 and 5 back to full alpha, undoing
			// the transparency Escape applied.
			transform.GetChild(3).gameObject.SetActive(false);
		transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		transform.GetChild(2).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				transform.GetChild(5).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  1f);
			
			print("no");	
		}
		
		
			}
		}
		// While Escape is held, the quit prompt shows and the buttons behind it become fully
		// transparent. They stay hidden until No is released.
		if(Input.GetKey(KeyCode.Escape))
		{
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		transform.GetChild(2).GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
						transform.GetChild(5).GetComponent<SpriteRenderer>().color=new Color(1,1,1,  0f);
		}	
	
	}
}
