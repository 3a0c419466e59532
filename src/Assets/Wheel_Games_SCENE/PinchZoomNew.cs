/*
 * Pans the UI camera as one finger drags, with ranges that depend on the loaded scene.
 * CameraPostion adds the first touch's movement, scaled by zoomSpeed and frame time, to pitch and
 * yaw, then clamps both. It then places m_gUICam at their negated values with z 0. In scenes not
 * named in either list it does nothing.
 */
using UnityEngine;

public class PinchZoomNew : MonoBehaviour {

    public float pitch;
    public float yaw;
    public GameObject m_gWheelCam;
    public GameObject m_gUICam;
    public bool m_bZoom;
    public GameObject m_gPanel;
    public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.1f;        // The rate of change of the orthographic size in orthographic mode.
    public float zoomSpeed = 0.5f;
    /// <summary>
    /// Needs at least one active touch, because it reads Input.GetTouch(0).
    /// </summary>
    public void CameraPostion()
    {
        if(Application.loadedLevelName == "SpecialAmRoulette18" 
            || Application.loadedLevelName == "SpecialAmRoulette18Timer"
            || Application.loadedLevelName == "SpecialAmRoulette18MiniTimer")
        {
            // Example: a 20-pixel horizontal drag at zoomSpeed 0.5 over a 0.02 s frame adds 0.2 to
            // pitch.
            pitch += Input.GetTouch(0).deltaPosition.x * zoomSpeed * Time.deltaTime;
            yaw += Input.GetTouch(0).deltaPosition.y * zoomSpeed * Time.deltaTime;
            
            pitch = Mathf.Clamp(pitch, -0.65f, 0.65f);
            yaw = Mathf.Clamp(yaw, 2f, 2.75f);
            m_gUICam.transform.position = new Vector3(-pitch, -yaw, 0);
        }
        else if(Application.loadedLevelName == "SpecialAmRoulette" 
            || Application.loadedLevelName == "SpecialAmRouletteTimer"
            || Application.loadedLevelName == "SpecialAmRouletteMiniTimer" || Application.loadedLevelName == "SpecialRoulette12"|| Application.loadedLevelName == "SpecialRoulette12Timer")
        {
            pitch += Input.GetTouch(0).deltaPosition.x * zoomSpeed * Time.deltaTime;
            yaw += Input.GetTouch(0).deltaPosition.y * zoomSpeed * Time.deltaTime;
            pitch = Mathf.Clamp(pitch, -0.65f, 0.65f);
            yaw = Mathf.Clamp(yaw, -0.5f, 0.5f);
            m_gUICam.transform.position = new Vector3(-pitch, -yaw, 0);
        }
    }
}
