/*
 * Once SetCamPosition is called, each frame turns camPosition toward targetPos by a Slerp of
 * deltaTime*10, about a sixth of the remaining angle per frame at 60 fps. The ball manager
 * supplies targetPos.
 */
using UnityEngine;

public class SpAm18MiniTimerCloseCam : MonoBehaviour {


	public Transform camPosition;
	public Transform targetPos;
	private Vector3 currCamPos;
	public bool m_bGetBallPos;


	void Awake() {
		currCamPos = camPosition.position;
	}

	void Update() {

		if(m_bGetBallPos) {
			Vector3 targetDir = (targetPos.position-camPosition.position).normalized;
			camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(targetDir), Time.deltaTime*10.0f);
		}
	}

	public void SetCamPosition() {
		m_bGetBallPos = true;
	}
}
