/*
 * Sits on each pocket collider of the wheel and stops the ball in the pocket whose name equals
 * ballManager.numberToStop. On entry it parents the ball to the pocket, snaps it there, zeroes the
 * orbit speed and raises the shared static m_bResult. It then calls, in order, the close camera,
 * the game logic's stop check and the result display. OnTriggerStay repeats the snap while the
 * ball stays inside, and disabling any instance clears the flag.
 */
using UnityEngine;

public class SpAm18BallCollisionForce : MonoBehaviour
{

    public float forceToApply;
    private SpAm18BallSpeedManager ballManager;
    public float m_fTimer;
    private GameObject ball;
    private GameObject gamelogic;
    private SpAm18BaseRotation baseRotate;
    /// <summary>
    /// Static, so one flag is shared by every pocket.
    /// </summary>
    public static bool m_bResult = false;
	
	
	void Awake()
	{
		// The "Player"-tagged ball's parent must carry SpAm18BallSpeedManager.
		ballManager	=	GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<SpAm18BallSpeedManager>();
		ball = GameObject.FindWithTag("Player");
		gamelogic = GameObject.FindGameObjectWithTag("GameController");
		baseRotate = (SpAm18BaseRotation)GameObject.FindObjectOfType (typeof (SpAm18BaseRotation));
	}

    void OnDisable()
    {
        m_bResult = false;
    }

    // This Functions makes the ball stop due to collisions with The base colliders which are placed in the numbers of the rotator
    // The ball should be inside the collider in order to stop

    void OnTriggerStay(Collider other)
    {
        // The match is by name: a pocket object named "17" stops the ball only when numberToStop
        // is 17.
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.Ballfall = false;
            ballManager.ballRotate = true;
            other.transform.parent = transform;
            ball.transform.position = transform.position;
            ballManager.rotSpeed = 0;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.ballRotate = true;
            col.transform.parent = transform;
            ballManager.Ballfall = false;
            ball.transform.position = transform.position;
            ballManager.rotSpeed = 0;
            m_bResult = true;
            gamelogic.GetComponent<SpAm18CloseCam>().SetCamPosition();
            Debug.Log("Inside BallCollisionForce");
            gamelogic.GetComponent<SpAm18GameLogic>().CheckIfWheelHasStop();
            baseRotate.ShowResultAnimSprite();
        }
    }
}
