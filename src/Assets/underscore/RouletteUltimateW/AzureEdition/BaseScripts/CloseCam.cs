/*
 * Once SetCamPosition sets m_bGetBallPos, each frame turns camPosition toward targetPos by a
 * Time.deltaTime * 10 share of the remaining rotation; nothing here clears the flag.
 */
using UnityEngine;

public class SpAmCloseCam : MonoBehaviour
{
    public Transform camPosition;
    public Transform targetPos;
    public bool m_bGetBallPos;

    void Update()
    {
        if (m_bGetBallPos)
        {
            var targetDir = (targetPos.position - camPosition.position).normalized;
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(targetDir), Time.deltaTime * 10);
        }
    }

    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }
}
