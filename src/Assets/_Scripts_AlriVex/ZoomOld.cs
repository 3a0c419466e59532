using UnityEngine;
using UnityEngine.UI;

public class ZoomOld : MonoBehaviour
{
	public float pitch ;
	public float yaw;

	private float pitchlimit;
	private float yawlimit;

	public bool m_bZoom;
	public Camera cam;
	public Canvas myCanvas;

	/// <summary>
	/// This is static, so every instance shares it and the last one to start sets it.
	/// </summary>
	public static Vector3 initialCamPos;

	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.1f;        // The rate of change of the orthographic size in orthographic mode.

	public float moveSpeed = 0.5f;

	/***this script drives the pinch zoom and the panning of the camera
******/
	void Start ()
	{
		
		if (myCanvas != null && (myCanvas.renderMode != RenderMode.WorldSpace)) {
			myCanvas.renderMode = RenderMode.WorldSpace;

		}

		initialCamPos = cam.transform.position;
	}

	void Update()
	{

		// checkes how many touches are happeneing
		// if one touch occurs it calls another methods which moves the camera
		if (Input.touchCount == 1) {
			// Panning works only while zoomed in, since m_bZoom is set only at an orthographic
			// size of 0.8 or less.
			if (m_bZoom)
				CameraPosition ();
		}
		// if we have two touches ,it performs a pitch gesture,for which it zooms the camera
		else if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			// no change in distance between the touches, nothing to do
			if (deltaMagnitudeDiff.Equals (0))
				return;

			if (cam.orthographic)
			{
					
				// Change the ortho sizebased on the change in distance between the touches.
				cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
					
				// Make sure the orthographic size never drops below 0.5.
				cam.orthographicSize = Mathf.Max(cam.orthographicSize, 0.5f );
					

				//getting the pitch and yaw values by calculation
				if (cam.orthographicSize <= 0.8f) {
					
					m_bZoom = true;
					// pitchlimit must be taken from the 1.0 form before yawlimit is overwritten
					// with the 1.2 form. At size 0.5 and aspect 1.78 this gives pitchlimit 0.89
					// and yawlimit 0.7.
					yawlimit = 1f - cam.orthographicSize;
					pitchlimit = yawlimit * cam.aspect;
					yawlimit = 1.2f - cam.orthographicSize;
				}
				// if the cam's orthrographicSize is greater than 0.8f ,an state when camera is normal
				//then just reset the default camera properties
				else if (cam.orthographicSize > 0.8f)
				{
					// Zooming out past 0.8 snaps straight back to size 1 and the starting
					// position.
					ResetProperties ();
				} // if(cam.orthographicSize > 0.8f)
			}

		}
	}

	//cameraposition method to change the x and y pos of the camera to zoom it
	public void CameraPosition()
	{
		Touch firstTouch = Input.GetTouch (0);
		if (firstTouch.deltaPosition.Equals (Vector2.zero))
			return;


		//calculating the pitch and yaw values just like calculation in the zoom method above
		pitch += firstTouch.deltaPosition.x * moveSpeed * Time.deltaTime;
		yaw += firstTouch.deltaPosition.y * moveSpeed * Time.deltaTime;

		yaw = Mathf.Clamp (yaw, -(yawlimit+initialCamPos.y), (yawlimit+initialCamPos.y));
		pitch = Mathf.Clamp (pitch, -(pitchlimit+initialCamPos.x), (pitchlimit+initialCamPos.x));

		// the new camera position will be according tothe newly calculated pitch and yaw values
		cam.transform.position = new Vector3(-(pitch), -(yaw), cam.transform.position.z);

	}

	private void ResetProperties()
	{
		//reset the default values
		cam.transform.position = initialCamPos;
		pitch = yaw = 0;
		pitchlimit = yawlimit = 0;
		m_bZoom = false;
		//checking the projection type
		if (cam.orthographic) {
			
			cam.orthographicSize = 1f;
		}


	}

	private void OnGUI()
	{
		GUI.Label (new Rect (20, 40, 100, 50), "m_bZoom:" + m_bZoom.ToString());
		GUI.Label (new Rect (120, 40, 100, 50), "cam position:" + cam.transform.position.ToString());
		GUI.Label (new Rect (240, 40, 100, 50), "yaw: " + yaw.ToString () + " , and pitch:" + pitch.ToString ());

	}

}
