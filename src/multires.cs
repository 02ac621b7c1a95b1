using UnityEngine;

public class Multires: MonoBehaviour {
    float x;
	float y;
	
	SpriteRenderer render;
	
	void Start () {
    //set resolution dependecies
    x =800f;
    y = 480f;
	
	float a = Screen.width;
	float b =Screen.height;
	Screen.orientation = ScreenOrientation.LandscapeLeft ;
			render  = gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>()as SpriteRenderer;
					
				
			Vector3 vector  =  Camera.main.WorldToScreenPoint(render.transform.localScale);
			
		float  changex = transform.localScale.x;
		float  changey = transform.localScale.y;
		

   
	
		float ycoordinate = changex * 480.0f / 800.0f * a / b;
		float xcoordinate = changey * 800.0f / 480.0f * a / b;
			transform.localScale = new Vector3(ycoordinate,transform.localScale.y,transform.localScale.z);
		
		
		float xcoordinate1 =  transform.localPosition.x * 480.0f / 800.0f * a / b;
		
		transform.localPosition = new Vector3(xcoordinate1, transform.localPosition.y, transform.localPosition.z);
		
	}
	}
