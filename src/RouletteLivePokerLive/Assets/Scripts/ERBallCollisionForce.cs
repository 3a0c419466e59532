/*
 * A pocket on the wheel. When the Player-tagged ball enters or stays in this trigger, and this
 * pocket's name equals the speed manager's numberToStop, the ball is parented here, snapped to the
 * pocket, and its fall and orbit are stopped.
 */
using UnityEngine;

public class ERBallCollisionForce : MonoBehaviour 
{	
	public float forceToApply;
	ERBallSpeedManager ballManager;
	GameObject ball;

	void Awake()
	{
		// Finds the manager as the parent of the Player-tagged ball, so the ball must sit under
		// the ERBallSpeedManager object when Awake runs.
		ballManager=GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<ERBallSpeedManager>();
		ball = GameObject.FindWithTag ("Player");
	}

	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player") 
		{
			if(ballManager.numberToStop.ToString () == transform.name)
			{
				ballManager.Ballfall=false;
				ballManager.ballRotate = true;
				other.transform.parent = transform;
				ball.transform.position = transform.position;
				ballManager.Ballfall = false;
				ballManager.rotSpeed = 0;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player") 
		{

			if(ballManager.numberToStop.ToString () == transform.name)
			{
				ballManager.ballRotate = true;
				col.transform.parent = transform;
				ballManager.Ballfall = false;
				ball.transform.position = transform.position;
				ballManager.rotSpeed = 0;

				ball.GetComponent<Rigidbody>().freezeRotation = true;
			}

		}
	}
	
}
