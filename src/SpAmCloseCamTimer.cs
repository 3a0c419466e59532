/*
 * Turns a close-up camera toward a target. After SetCamPosition sets m_bGetBallPos, Update eases
 * camPosition's rotation toward facing targetPos every frame, and
 * SpAmBallSpeedManagerTimer.SetPosition supplies that target.
 */
using UnityEngine;

public class SpAmCloseCamTimer : MonoBehaviour
{

    //special camera
    public Transform camPosition;
    public Transform targetPos;
    Vector3 currCamPos;
    public bool m_bGetBallPos;

	void Awake () {
        currCamPos = camPosition.position;
    }
    void Update()
    {
        if (m_bGetBallPos)
        {
            var targetDir = (targetPos.position - camPosition.position).normalized;    
            // At 60 fps each frame covers a sixth of the remaining turn. targetPos must be set
            // before the flag turns on, or this throws.
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(targetDir), Time.deltaTime * 10);
        }
    }

    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }
}
