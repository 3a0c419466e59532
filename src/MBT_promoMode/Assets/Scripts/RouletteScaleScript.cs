/*
 * Once in Start, sets this object's uniform scale and world y position from the main camera's
 * aspect ratio. It picks an index into two parallel five-entry tables, where index 0 is used for
 * 5:4 and index 4 for 16:9 and wider.
 */
using UnityEngine;

public class RouletteScaleScript : MonoBehaviour {


	float[] scaleOffset; 
	float[] posOffset;

	Transform thisTransform;
	// Use this for initialization
	void Start () {
	
		thisTransform = transform;
		// The scale and position arrays are read with the same index, so entries at the same
		// position belong together.
		scaleOffset = new float[5];
		posOffset = new float[5];

		scaleOffset[0] = 0.94f;
		scaleOffset[1] = 1.0f;
		scaleOffset[2] = 1.12f;
		scaleOffset[3] = 1.2f;
		scaleOffset[4] = 1.3f;

		posOffset[0] = -2.8f;
		posOffset[1] = -3.14f;
		posOffset[2] = -3.75f;
		posOffset[3] = -4.15f;
		posOffset[4] = -4.73f;

		PositionRoulette();
	}
	
	void PositionRoulette()
	{
		GameObject mainCamObject = GameObject.FindGameObjectWithTag("MainCamera");
		float x = mainCamObject.GetComponent<Camera>().aspect;
		
		print("inside position()");
		
		// Example: 1920x1200 has an aspect of 1.6, so it takes the 16:10 branch with index 3,
		// giving scale 1.2 and y -4.15.
		if(x >= 1.7f ) { //16:9

			print("16:9 "+x);
			thisTransform.localScale = new Vector3(scaleOffset[4],scaleOffset[4],scaleOffset[4]);
			// Only y is replaced; x and z keep their current world values.
			thisTransform.position = new Vector3(thisTransform.position.x,
			posOffset[4],
			 thisTransform.position.z);

			
		}
		else if(x >=1.6f && x < 1.7f) {
			print("16:10 "+x);  //16:10 desktop24 
			thisTransform.localScale = new Vector3(scaleOffset[3],scaleOffset[3],scaleOffset[3]);
			thisTransform.position = new Vector3(thisTransform.position.x,
			posOffset[3],
			 thisTransform.position.z);
		}
		else if(x >=1.5f && x <  1.6f )  { // 3:2
			print("3:2 "+x);
			thisTransform.localScale = new Vector3(
			scaleOffset[2],scaleOffset[2],scaleOffset[2]);

			thisTransform.position = new Vector3(thisTransform.position.x,
			posOffset[2],
			 thisTransform.position.z);
			
		} else if(x >= 1.33f && x < 1.5f ) 
		{ // 4:3

			// A true 4:3 aspect of about 1.333 reaches this branch because the lower bound is
			// 1.33.
			print("4:3 "+x);


			thisTransform.localScale = new Vector3(
			scaleOffset[1],scaleOffset[1],scaleOffset[1]);

			thisTransform.position = new Vector3(thisTransform.position.x,
			posOffset[1],
			 thisTransform.position.z);					
			
		} else if(x >= 1.25f && x < 1.33f) { // 5:4
			print("5:4 "+x);
			
			thisTransform.localScale = new Vector3(
			scaleOffset[0],scaleOffset[0],scaleOffset[0]);


			thisTransform.position = new Vector3(thisTransform.position.x,
			posOffset[0],
			 thisTransform.position.z);					
		} else {
			// For aspects below 1.25 the scale is reset to 1, but the position is left unchanged.
			print("Other "+ x);
			thisTransform.localScale = new Vector3(1f,1f,1f);
		}
	}
}
