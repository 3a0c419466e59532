/*
 * Runs on each wheel pocket. When the ball, tagged Player, enters or stays in the pocket whose
 * name equals the manager's numberToStop, the pocket takes the ball as its child and snaps it to
 * the pocket's position. It then zeroes the orbit speed and sets ballRotate, so FixedUpdate stops
 * moving the ball.
 */
using UnityEngine;

public class ERBallCollisionForceMiniTimer : MonoBehaviour {


	public float forceToApply;
	public float m_fTimer;


	private ERBallSpeedManagerMiniTimer ballManager;
	private GameObject ball;
		
	void Awake () {
		ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<ERBallSpeedManagerMiniTimer>();
		ball = GameObject.FindWithTag("Player");
	}

	void OnTriggerStay(Collider other){
		if(other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name){
		ballManager.Ballfall = false;
		ballManager.ballRotate = true;
		other.transform.parent = transform ;
		ball.transform.position = transform.position;
	
			ballManager.Ballfall = false;
			ballManager.rotSpeed = 0;
		}
		
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
		{
			ballManager.ballRotate = true;
			col.transform.parent = transform;
			ballManager.Ballfall = false;
			ball.transform.position = transform.position;
			ballManager.rotSpeed = 0;
			// Rotation is frozen only on entry; SetPosition unfreezes it for the next spin.
			ball.GetComponent<Rigidbody>().freezeRotation = true;
		}
	}

}
