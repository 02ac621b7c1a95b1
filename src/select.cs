/*
 * Runs the vehicle choice screen, raycasting from this object's camera. It steps through three
 * vehicles shown as children 0 to 2 of main, dimming arrows and buttons on press and acting on
 * release. index picks the vehicle shown and count mirrors it. personNumber picks which person
 * preference lock_unlock reads to show either the select button or child 8. Selecting stores
 * count+1 in Vehicle and loads Level Selection; back or Escape return to MainMenu.
 */
using UnityEngine;

public class Select: MonoBehaviour {
	public GameObject main;
	
	int index=0;
	int count=0;
	int personNumber=1;
	
	
	// Use this for initialization
	void Start () {
		// person1 is marked available at every start, so the first vehicle's select button is
		// shown.
		PlayerPrefs.SetInt("person1",1);
	lock_unlock(personNumber);
	}
	
	// Update is called once per frame
	void Update () {
		// The ray uses the Camera on this object rather than Camera.main, and reaches 1000 units.
		Ray ray = transform.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
		  RaycastHit hit;
		
		
		
	    if (Physics.Raycast (ray, out hit, 1000)) {
	          Debug.DrawLine (ray.origin, hit.point);
	       
	       if(Input.GetMouseButtonDown(0))
	       {
	         if(hit.collider.name=="right-01")
	         {
	          transform.GetChild(2).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0.3f);
	          }
	          if(hit.collider.name=="left-01")
	         {
	          transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0.3f);
	          }
	          if(hit.collider.name=="BACK-01")
	         {
	          transform.GetChild(3).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0.3f);
	          }
	          
	          if(hit.collider.name=="select-01")
	         {
	          transform.GetChild(4).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0.3f);
	          }
	       }
	        if(Input.GetMouseButtonUp(0))
	         {
	          
	          if(hit.collider.name=="right-01")
	         {
	          
	          personNumber++;
	          lock_unlock(personNumber);
	          transform.GetChild(2).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
	          
	 	         // The bounds come from hiding the arrows. Stepping from index 1 to 2 makes count
	 	         // 2, which is above 1, so the right arrow is hidden; stepping from 0 to 1 keeps
	 	         // it.
	 	         if(index < 2)
	             {
	             count++;             
	              index = index + 1;
	             // All three vehicles are hidden before the new index is shown, so only one stays
	             // active.
	             for(int i=0; i < 3;i++){
	             main.transform.GetChild(i).gameObject.SetActive(false);
	             }
	            if(count > 1)
                {
                transform.GetChild(2).gameObject.SetActive(false);
                }
                 else
                 {
                 transform.GetChild(2).gameObject.SetActive(true);
                 }
	            }
	            main.transform.GetChild(index).gameObject.SetActive(true);
	            transform.GetChild(1).gameObject.SetActive(true);
            
            } 
            
           if(hit.collider.name=="left-01")
	         {
	          transform.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
	          
	          personNumber--;
	          lock_unlock(personNumber);
	              if(index > 0)
	             {
	             count--;
	             index = index-1;
	             for(int i=0; i < 3;i++){
	             main.transform.GetChild(i).gameObject.SetActive(false);
	             }
	              // Reaching index 0 hides the left arrow. The right arrow is shown again because
	              // a step left leaves room to the right.
	              if(count == 0)
                {
                transform.GetChild(1).gameObject.SetActive(false);
                }
                 else
                 {
                 transform.GetChild(1).gameObject.SetActive(true);
                 }
	             main.transform.GetChild(index).gameObject.SetActive(true);
	            
	            transform.GetChild(2).gameObject.SetActive(true);
	            
	            
	            
	            }
	          
	            
	          }
	
           if(hit.collider.name=="BACK-01")
	         {
	          transform.GetChild(3).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
	          
	          Application.LoadLevel("MainMenu");
	          print("pressed");
	          
	          
	
	            
	          }
	          if(hit.collider.name=="select-01")
	         {
	          transform.GetChild(4).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
	          
	          print("pressed"+count);
	          // Vehicle is stored 1-based, so the third vehicle, at count 2, stores 3.
	          PlayerPrefs.SetInt("Vehicle",count+1);
	          print(PlayerPrefs.GetInt("Vehicle"));
	          Application.LoadLevel("Level Selection");
	            }
	            // These checks run after every release that hits any collider. They leave exactly
	            // one of children 5, 6 and 7 active, for count 0, 1 or 2.
	            if(count==1)
               {
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(6).gameObject.SetActive(true);
                transform.GetChild(7).gameObject.SetActive(false);
                 }
                 else
                 {
                  transform.GetChild(6).gameObject.SetActive(false);
                 }
                  if(count==2)
               {
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(7).gameObject.SetActive(true);
                transform.GetChild(6).gameObject.SetActive(false);
                 }
                 else
                 {
                  transform.GetChild(7).gameObject.SetActive(false);
                 }
                 if(count==0)
               {
                transform.GetChild(6).gameObject.SetActive(false);
                transform.GetChild(5).gameObject.SetActive(true);
                transform.GetChild(7).gameObject.SetActive(false);
                 }
                 else
                 {
                  transform.GetChild(5).gameObject.SetActive(false);
                 }
            }
            
            
        } 
	
	
        // Escape loads MainMenu on any frame it is held.
        if(Input.GetKey(KeyCode.Escape))
	{
	Application.LoadLevel("MainMenu");
	}
	
	
    }
   void lock_unlock(int c)
{
     // The select button starts hidden and child 8 shown. A stored value of 1, 2 or 3 under person
     // plus c swaps them; person2 left at 0 keeps select hidden.
     transform.GetChild(4).gameObject.SetActive(false);
                 
                  transform.GetChild(8).gameObject.SetActive(true);
	       if(PlayerPrefs.GetInt("person"+c) ==1)
	       {
	          
	           transform.GetChild(4).gameObject.SetActive(true);
	           transform.GetChild(8).gameObject.SetActive(false);
	             
	          }
	       if(PlayerPrefs.GetInt("person"+c) ==2)
	       {
	          
	           transform.GetChild(4).gameObject.SetActive(true);
	         
	           transform.GetChild(8).gameObject.SetActive(false);
	        }
	       if(PlayerPrefs.GetInt("person"+c) ==3)
	       {
	          
	           transform.GetChild(4).gameObject.SetActive(true);
	           
	           transform.GetChild(8).gameObject.SetActive(false);
	        }
	    
}
}
