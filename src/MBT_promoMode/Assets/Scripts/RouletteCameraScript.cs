/*
 * Fits this object's camera viewport to the main camera's aspect ratio, choosing one of five fixed
 * normalized rectangles. Awake finds both cameras and applies the viewport once. Start collects
 * the Image components tagged StraightBet_Image and applies the viewport again.
 */
using UnityEngine;
using UnityEngine.UI;

public class RouletteCameraScript : MonoBehaviour {

	private Camera rouletteCamera;
	private Camera mainCam;
	
    private Image[] StraightBet_Images;
	
	bool flag;
	
	// Use this for initialization
	void Awake () {

		
		//set camera
		GameObject mainCamObject = GameObject.FindGameObjectWithTag("MainCamera");
		mainCam = mainCamObject.GetComponent<Camera>();
		
		rouletteCamera  = gameObject.GetComponent<Camera>();
		
		GetResolutionRatio();		
	}
	void Start()
	{
        Init_StraightBetImage();
		GetResolutionRatio();
	}
	void GetResolutionRatio()
	{
		// Aspect is width divided by height; for example, 1920x1080 gives about 1.78, which takes
		// the first branch, and 1280x1024 gives 1.25, which takes the 5:4 branch.
		float x = mainCam.aspect;
		
		//calculae resolution ratio
		// 16 10 , 16 9 ,  3 2 , 4 3 , 5 4
		
		if(x >= 1.7f ) { //16:9
			print("16:9 "+x);
			SetCameraViewport(0.2805f , 0.47f , 0.45f , 0.6f);
			
		}
		else if(x >=1.6f && x < 1.7f) {
			print("16:10 "+x);  //16:10 desktop24 
			SetCameraViewport(0.29f , 0.47f , 0.43f , 0.5f);
		}
		else if(x >=1.5f && x <  1.6f )  { // 3:2
			print("3:2 "+x);
			SetCameraViewport(0.2805f , 0.48f , 0.45f , 0.48f);
			
		} else if(x >= 1.33f && x < 1.5f ) 
		{ // 4:3

			print("4:3 "+x);
			SetCameraViewport(0.29f , 0.485f , 0.43f , 0.42f);					
			
		} else if(x >= 1.25f && x < 1.33f) { // 5:4
			print("5:4 "+x);
			SetCameraViewport(0.29f , 0.49f , 0.43f , 0.38f);					
		} else {
			// Below 1.25 the camera keeps whatever rect it already had.
			print("Other "+ x);
		}
		
		
	}
	void SetCameraViewport(float view_X , float view_Y , float view_W , float view_H)
	{
		
		// The rect is in normalized screen units from 0 to 1; for example, the 16:9 values span x
		// from 0.2805 to 0.7305.
		rouletteCamera.rect = new Rect(view_X , view_Y , view_W , view_H);
	}
	// Update is called once per frame
	void Update () {
	
	}
    void Init_StraightBetImage()
    {
        GameObject[] tempBtn = GameObject.FindGameObjectsWithTag("StraightBet_Image");
        // The array matches the number of tagged objects found, in the order
        // FindGameObjectsWithTag returns them.
        StraightBet_Images = new Image[tempBtn.Length];
        for (int i = 0; i < tempBtn.Length; i++)
        {
            StraightBet_Images[i] = tempBtn[i].GetComponent<Image>();
        }
    }
	
}
