/*
 * Trigger on one wheel pocket. When the ball (tagged Player) enters or stays in the pocket whose
 * object name equals numberToStop as text (7 matches an object named "7"), the ball is parented
 * and snapped to the pocket and ballRotate is set, which halts the manager's orbit. Leaving that
 * pocket clears ballRotate and restores rotSpeed to 2.
 */
using UnityEngine;

public class SpAm18MiniTimerBallCollisionForce : MonoBehaviour {

	public float forceToApply;
	private SpAm18MiniTimerBallSpeedManager ballManager;
	public  float m_fTimer;
	private GameObject ball;

	// Use this for initialization
	private void Awake() {
		// Takes the manager from the ball's parent at Awake, before the ball is reparented into
		// pockets.
		ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<SpAm18MiniTimerBallSpeedManager>();
		ball = GameObject.FindWithTag("Player");
	}

	//Do Something when we are colliding
	void OnTriggerStay(Collider other) {

		if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {


			ballManager.Ballfall = false;
				
			ballManager.ballRotate = true;
			other.transform.parent = transform;
			ball.transform.position = transform.position;
			ballManager.Ballfall = false;
			ballManager.rotSpeed = 0;
		}
	}


	
	void OnTriggerEnter(Collider col) {
		if(col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
			ballManager.ballRotate = true;
			col.transform.parent = transform;
			ballManager.Ballfall = false;
			ball.transform.position = transform.position;
			ballManager.rotSpeed = 0;
		}
	}


	void OnTriggerExit(Collider col) {
		if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
			ballManager.ballRotate = false;
			ballManager.rotSpeed = 2.0f;
		}
	}
}
