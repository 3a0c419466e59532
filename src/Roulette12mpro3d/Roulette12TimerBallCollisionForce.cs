/*
 * Placed on a wheel pocket, this trigger catches the ball when the pocket's name equals the ball
 * manager's target number. The ball is parented to the pocket and snapped to its position, and the
 * manager's fall and rotation speed are stopped. Leaving the trigger sets rotSpeed back to 2. The
 * check compares strings, so target 7 matches a pocket named "7" but not "07".
 */
using UnityEngine;

public class Roulette12TimerBallCollisionForce : MonoBehaviour {

	public float forceToApply;
	private Roulette12TimerBallSpeedManager ballManager;
	public float m_fTimer;
	private GameObject ball;
	private bool m_bOnlyOnce;
	private void Awake() {
		// Needs an object tagged Player whose parent carries the speed manager; otherwise this
		// throws in Awake.
		ballManager = GameObject.FindGameObjectWithTag ("Player").transform.parent.GetComponent<Roulette12TimerBallSpeedManager> ();
		ball = GameObject.FindWithTag("Player");
	}

	void OnTriggerStay(Collider other){
		

		if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
			ballManager.Ballfall = false;
			ballManager.ballRotate = true;
			other.transform.parent = transform;
			ball.transform.position = transform.position;
			ballManager.Ballfall = false;
			ballManager.rotSpeed = 0;
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
			ballManager.ballRotate = true;
			col.transform.parent = transform;
			ballManager.Ballfall = false;
			ball.transform.position = transform.position;
			ballManager.rotSpeed = 0;
		}
	}//end

	void OnTriggerExit(Collider col){
		if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
			ballManager.ballRotate = false;
			ballManager.rotSpeed = 2;
		}
	}
}
