/*
 * Turns camPosition toward targetPos (set by the ball speed manager's SetPosition) every frame
 * once SetCamPosition has set m_bGetBallPos.
 */
using UnityEngine;

public class SpAmCloseCamMiniTimer : MonoBehaviour
{

	public Transform camPosition;

	public Transform targetPos;

	Vector3 currCamPos;

	public bool m_bGetBallPos;

	void Awake ()
	{

		// Stores the camera's starting position at Awake.
		currCamPos = camPosition.position;
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(m_bGetBallPos)
		{

			Vector3 direction = (targetPos.position - camPosition.position).normalized;

			// A factor of deltaTime * 10 closes about 17% of the remaining angle per frame at 60
			// fps.
			camPosition.rotation =  Quaternion.Slerp (camPosition.rotation, Quaternion.LookRotation(direction), Time.deltaTime*10);

		}

	}

	public void SetCamPosition ()
	{

		m_bGetBallPos = true;

	}


}
