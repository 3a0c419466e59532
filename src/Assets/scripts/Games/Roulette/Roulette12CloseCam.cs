/*
 * After SetCamPosition is called, each fixed step turns the camera toward targetPos.
 * Roulette12BallSpeedManager.SetPosition sets that target to the winning pocket, so it must be set
 * before this starts.
 */
using UnityEngine;

public class Roulette12CloseCam : MonoBehaviour
{

    public Transform camPosition;
    public Transform targetPos;

    Vector3 currCamPos;

    public bool m_bGetBallPos = false;

    void Awake()
    {
        currCamPos = camPosition.position;

    }



    void FixedUpdate()
    {
        if (m_bGetBallPos)
        {
            Vector3 direction = (targetPos.position - camPosition.position).normalized;
            // With the default 0.02 s fixed step, t is 0.2 per step.
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation,
                                                    Quaternion.LookRotation(direction),
                                                    Time.fixedDeltaTime * 10);

        }
    }

    public void SetCamPosition()
    {

        m_bGetBallPos = true;
    }
}
