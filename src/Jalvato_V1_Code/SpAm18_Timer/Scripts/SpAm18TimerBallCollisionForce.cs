/*
 * Sits on a wheel pocket trigger. When the ball reaches the pocket chosen by
 * SpAm18TimerBallSpeedManager, it locks the ball there and stops its orbit, then lets the orbit
 * resume when the ball leaves.
 */
using UnityEngine;

public class SpAm18TimerBallCollisionForce : MonoBehaviour {
	public float forceToApply;
	private SpAm18TimerBallSpeedManager ballManager;
	public float m_fTimer;
	private GameObject ball;
    void Awake()
    {
 	   ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<SpAm18TimerBallSpeedManager>();
       ball = GameObject.FindWithTag("Player");
    }

	void OnTriggerStay(Collider other)
	{
		 if(other.tag == "Player" && ballManager.numberToStop.ToString()==transform.name){
		 	ballManager.Ballfall = false;
			ballManager.ballRotate =true;
		 	other.transform.parent = this.transform;
		 	ball.transform.position = this.transform.position;
		 	ballManager.Ballfall = false;
         	ballManager.rotSpeed = 0;
		 }

	}
	void OnTriggerEnter(Collider col)
	{
		// The pocket is matched by name against numberToStop, so a result of 7 only catches the
		// ball in an object named "7". Parenting and snapping keep the ball moving with the wheel,
		// while ballRotate and rotSpeed 0 stop the orbit in FixedUpdate.
		if (col.tag == "Player" && ballManager.numberToStop.ToString()==transform.name) { //if colliding with the ball
        	ballManager.ballRotate =true;
            col.transform.parent = this.transform;
             ballManager.Ballfall = false;
            ball.transform.position = this.transform.position;
            ballManager.rotSpeed = 0;
         }
	}
    void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player" && ballManager.numberToStop.ToString()==transform.name)
        {
            // Restores the default orbit speed of 2 and lets FixedUpdate circle the ball again.
            ballManager.ballRotate = false;
             ballManager.rotSpeed = 2;
        }
	}
}
