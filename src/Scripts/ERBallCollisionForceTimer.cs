/*
 * Captures the ball in the target pocket. When the Player-tagged ball touches a trigger whose name
 * equals the speed manager's numberToStop, the ball is parented to that trigger and snapped to its
 * position. Setting ballRotate and zeroing rotSpeed then stops the orbit.
 */
using UnityEngine;

public class ERBallCollisionForceTimer : MonoBehaviour {

	public float forceToApply;
	private ERBallSpeedManagerTimer ballManager;
    public float m_fTimer;

    private GameObject ball;

	void Awake() {
		ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<ERBallSpeedManagerTimer>();
        ball = GameObject.FindWithTag("Player");
	}

    /// <summary>
    /// Repeats the capture on each physics step, so the ball stays locked while it remains inside
    /// the trigger.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if( other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name ) {
			

            ballManager.Ballfall=false;
            ballManager.ballRotate = true;
            other.transform.parent = transform;
            ball.transform.position = transform.position;
            ballManager.Ballfall=false;
            ballManager.rotSpeed=0;
        }
    }
    void OnTriggerEnter(Collider col)
	{
        if(col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
		{				
			ballManager.ballRotate=true;
			col.transform.parent = transform;
            ballManager.Ballfall=false;
            ball.transform.position = transform.position;
            ballManager.rotSpeed=0;
            ball.GetComponent<Rigidbody>().freezeRotation=true;
		}

	}



}
