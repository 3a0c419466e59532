/*
 * Trigger on a wheel pocket that catches the ball (the "Player"-tagged object) when this pocket's
 * name equals the ball manager's numberToStop. On enter, and again on every stay, it parents the
 * ball to the pocket, snaps it to the pocket's position and stops the fall and orbit.
 */
using UnityEngine;

public class SpAmBallCollisionForceMiniTimer : MonoBehaviour
{

	public float forceToApply;

	SpAmBallSpeedManagerMiniTimer ballManager;

	public float m_fTimer;

	GameObject ball;

	void Awake ()
	{

		// The ball must already be a child of the object that holds SpAmBallSpeedManagerMiniTimer
		// when Awake runs.
		ballManager = GameObject.FindGameObjectWithTag ("Player").transform.parent.GetComponent<SpAmBallSpeedManagerMiniTimer> ();
	
		ball = GameObject.FindWithTag ("Player");

	}




	void OnTriggerStay (Collider other)
	{
	
		// Compares the number as text, so numberToStop 7 matches a pocket named "7".
		if(ballManager.numberToStop.ToString() == transform.name){

			if (other.tag == "Player") {
				
				ballManager.Ballfall = false;

				ballManager.ballRotate = true;
				
				// Parenting to the pocket makes the ball move with the wheel from here on.
				other.transform.parent = transform;
				ball.transform.position = transform.position;
				ballManager.Ballfall = false;
				// A rotSpeed of 0 makes the manager's orbit step in FixedUpdate move the ball by
				// zero degrees.
				ballManager.rotSpeed = 0;
				
			}


		}

	}
	void OnTriggerEnter(Collider col){

		if(ballManager.numberToStop.ToString() == transform.name){

			if (col.tag == "Player") {
				
				ballManager.ballRotate = true;
				
				col.transform.parent = transform;
				
				ballManager.Ballfall = false;

				ball.transform.position = transform.position;

				ballManager.rotSpeed = 0;

			}


		}


	}

	/// <summary>
	/// Leaving the trigger only resets m_fTimer.
	/// </summary>
	void OnTriggerExit(Collider col){
	
		if (col.tag == "Player") {
			
			m_fTimer = 0;
			
		}


	}


}
