/*
 * Turns the camera toward targetPos once SetCamPosition is called, moving 10 * deltaTime of the
 * way each frame. ERBallSpeedManager.SetPosition supplies the pocket.
 */
using UnityEngine;

public class ERCloseCam : MonoBehaviour
{
	public Transform camPosition ,targetPos;
	Vector3 currCamPos;
	public bool m_bGetBallPos = false;
	void Awake()
	{
		currCamPos = camPosition.position;
	}
	void Update()
	{
		if(m_bGetBallPos)
		{
			Vector3 _dir=(targetPos.position - camPosition.position).normalized;
			camPosition.rotation = Quaternion.Slerp(camPosition.rotation , Quaternion.LookRotation(_dir),Time.deltaTime *10);			
		}
	}
	public void SetCamPosition()
	{
		m_bGetBallPos  = true;
	}
}
