/*
 * Adapts this sprite to the screen's aspect ratio relative to an 800 by 480 design size, once at
 * Start.
 */
using UnityEngine;

public class Multires: MonoBehaviour {
    float baseWidth;
	float baseHeight;
	
	SpriteRenderer render;
	
	void Start () {
    //set resolution dependecies
    baseWidth =800f;
    baseHeight = 480f;
	
	float screenWidth = Screen.width;
	float screenHeight =Screen.height;
	Screen.orientation = ScreenOrientation.LandscapeLeft ;
			render  = gameObject.GetComponent<SpriteRenderer>();
					
				
			Vector3 vector  =  Camera.main.WorldToScreenPoint(render.transform.localScale);
			
		float  scaleX = transform.localScale.x;
		float  scaleY = transform.localScale.y;
		

   
	
		// Only x scale and x position change, both by (480/800)·(width/height). On a 1280 by 720
		// screen that is 0.6·1.78, about 1.07.
		float newScaleX = scaleX * baseHeight / baseWidth * screenWidth / screenHeight;
		float newScaleY = scaleY * baseWidth / baseHeight * screenWidth / screenHeight;
			transform.localScale = new Vector3(newScaleX,transform.localScale.y,transform.localScale.z);
		
		
		float newPositionX =  transform.localPosition.x * baseHeight / baseWidth * screenWidth / screenHeight;
		
		transform.localPosition = new Vector3(newPositionX, transform.localPosition.y, transform.localPosition.z);
		
	}
	}
