/*
 * Once SetCamPosition is called, the camera turns each physics step toward targetPos, which the
 * ball manager sets to the chosen pocket, with a Slerp factor of deltaTime × 10; nothing here
 * turns the flag off.
 */
using UnityEngine;

public class Roulette12TimerCloseCam : MonoBehaviour {

	public Transform camPosition;
	public Transform targetPos;
	Vector3 currCamPos;
	public bool m_bGetBallPos;

	private void Awake() {
		currCamPos = camPosition.position;
	}

	void FixedUpdate(){
		if(m_bGetBallPos){
			Vector3 targetDir = (targetPos.position - camPosition.position).normalized;
			camPosition.rotation = Quaternion.Slerp( camPosition.rotation, Quaternion.LookRotation(targetDir) , Time.deltaTime * 10);

		}
	}

	public void SetCamPosition(){
		m_bGetBallPos = true;
	}
}
