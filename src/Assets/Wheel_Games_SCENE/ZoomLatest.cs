/*
 * Touch-screen zoom and pan for a camera. Two fingers pinch the orthographic size between
 * max_orthoZoomValue, the lower bound, and min_orthoZoomValue, the upper bound. Once the size is
 * more than 0.1 below the upper bound, the camera counts as zoomed, and one finger pans it within
 * limits that grow as it zooms deeper. ScrollWheelZoom and CameraMovement_Key give the same
 * behaviour for the mouse wheel and keys, and ResetZoom returns to the full view.
 */
using UnityEngine;

public class ZoomLatest : MonoBehaviour
{
    public Canvas UICanvas;
    private Camera cam;

    public float orthoZoomSpeed = 0.05f;        // The rate of change of the orthographic size in orthographic mode.
    public float max_orthoZoomValue = 0.5f;
    public float min_orthoZoomValue = 1.0f;
    public float perspectiveZoomSpeed = 0.5f;

    private bool m_bZoom = false;

    /// <summary>
    /// Target zoom. It starts as orthographicSize, or as fieldOfView for a perspective camera,
    /// which the pinch never changes.
    /// </summary>
    private float currentCamSize;

    private float limitX;
    private float limitY;

    private float touchX;
    private float touchY;

    private float keyX;
    private float keyY;

    private Vector3 initialCamPosition = Vector3.zero;

    // Use this for initialization
    void Start ()
    {
        cam = GetComponent<Camera>();
        if(cam)
        {
            initialCamPosition = cam.gameObject.transform.position;
            if (cam.orthographic)
            {
                currentCamSize = cam.orthographicSize;
            }
            else
            {
                currentCamSize = cam.fieldOfView;
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        //Input of Android And iOS
        if (Input.touchCount == 2)
        {
                PinchZoom();
        }
        else if (Input.touchCount == 1 && m_bZoom == true)
        {
            // Limits are recomputed first because CameraMovement_Touch clamps against them.
            LimitCameraView();
            CameraMovement_Touch();
        }
    }

    void PinchZoom()
    {
        // Store both touches
        Touch touchZero = Input.GetTouch(0);
        Touch touchOne = Input.GetTouch(1);

        // Find the position in the previous frame of each touch
        Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
        Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

        // Find the magnitude of the vector (the distance) between the touches in each frame
        float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
        float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

        // Find the difference between the previous magnitudes
        float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

        // Example: fingers that were 200 pixels apart and are now 180 apart give a difference of
        // 20, which adds 1.0 to the size at the default speed and zooms out; spreading the fingers
        // zooms in.
        if (cam.orthographic)
        {
            // Zoom
            currentCamSize += deltaMagnitudeDiff * orthoZoomSpeed;

            // Clamp the orthographic size
            currentCamSize = Mathf.Clamp(currentCamSize, max_orthoZoomValue, min_orthoZoomValue);

            cam.orthographicSize = currentCamSize;

            // With the defaults, a size below 0.9 enables one-finger panning; otherwise the target
            // snaps to the full size and the camera returns to its start.
            if (currentCamSize < min_orthoZoomValue - 0.1f)
            {
                m_bZoom = true;
            }
            else
            {
                m_bZoom = false;

                currentCamSize = min_orthoZoomValue;

                cam.gameObject.transform.position = initialCamPosition;
            }
        }

    }

    string ActiveSceneName
    {
        get
        {
            return Application.loadedLevelName;
        }
    }

    void LimitCameraView()
    {
        // Pan range equals the zoom depth: at size 0.7 with the default upper bound 1.0, limitY is
        // 0.3, and limitX is 0.3 times the aspect, about 0.53 at 16:9.
        limitY = min_orthoZoomValue - currentCamSize;
        limitX = limitY * cam.aspect;

        if (ActiveSceneName != "WheelOfRiches" && ActiveSceneName != "Bingo" && ActiveSceneName != "DiceTwister" 
            && ActiveSceneName != "DiceColor" && ActiveSceneName != "DoubleChance" && ActiveSceneName != "DoubleChanceTimer" 
            && ActiveSceneName != "SicBo" && ActiveSceneName !="SicBoTimer" && ActiveSceneName !="JokerPoker")
        {
            UnityEngine.Debug.Log("Special LimitY");
            // Scenes outside the list scale limitY by 1.3, which gives 0.39 in the same example.
            limitY = (min_orthoZoomValue - currentCamSize) * 10f * 0.13f;
        }

    }

    void CameraMovement_Touch()
    {
        touchX += Input.GetTouch(0).deltaPosition.x * orthoZoomSpeed * Time.deltaTime;
        touchX = Mathf.Clamp(touchX, -limitX, limitX);
        touchY += Input.GetTouch(0).deltaPosition.y * orthoZoomSpeed * Time.deltaTime;
        touchY = Mathf.Clamp(touchY, -limitY, limitY);
        // At the default speed the camera moves a tenth of the way to the target each frame,
        // measured from world origin, and z stays at its starting value.
        cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, new Vector3(-touchX, -touchY, initialCamPosition.z), orthoZoomSpeed * 2f);
    }

    void ScrollWheelZoom()
    {
        // When not zoomed, the camera eases back to its starting position.
        if (currentCamSize < min_orthoZoomValue-0.1f)
        {
            CameraMovement_Key();
        }
        else
        {
            cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, initialCamPosition, 10f * Time.deltaTime);
        }
        // Get the mouse scroll wheel input.
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        // If there is scroll...
        if (scroll != 0 && cam.orthographic)
        {
            //... Change the orthographic size based on the change in scroll.
            currentCamSize -= scroll * 1f;

            // Keep the orthographic size within the zoom limits.
            currentCamSize = Mathf.Clamp(currentCamSize, max_orthoZoomValue, min_orthoZoomValue);
        }

        // The size eases toward the target by 10 times the frame time each frame instead of
        // jumping.
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, currentCamSize, 10f * Time.deltaTime);

    }

    private void CameraMovement_Key()
    {
        float keyMoveX = Input.GetAxis("Horizontal") * Time.deltaTime;
        float keyMoveY = Input.GetAxis("Vertical") * Time.deltaTime;

        cam.gameObject.transform.Translate(keyMoveX, keyMoveY, 0);

        // Captured after Translate, so the clamp applies to the moved position and the final Lerp
        // eases any overshoot back inside the limits.
        Vector3 clampedPos = cam.gameObject.transform.position;

        LimitCameraView();

        clampedPos.x = Mathf.Clamp(clampedPos.x, -limitX, limitX);
        clampedPos.y = Mathf.Clamp(clampedPos.y, -limitY, limitY);
        clampedPos.z = initialCamPosition.z;

        cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, clampedPos, 10f * Time.deltaTime);
    }

    /// <summary>
    /// Restores the full view at once and stops one-finger panning; touchX and touchY keep their
    /// values.
    /// </summary>
    public void ResetZoom()
    {
        m_bZoom = false;
        currentCamSize = min_orthoZoomValue;

        cam.orthographicSize = currentCamSize;

        cam.gameObject.transform.position = initialCamPosition;
    }
}
