/*
 * A pocket trigger that catches the ball. When the Player-tagged ball touches the pocket whose
 * name equals numberToStop as text, it parents the ball to the pocket, snaps it to the pocket
 * position, and clears the manager's fall flag and rotation speed. OnTriggerEnter does the capture
 * once, and OnTriggerStay repeats it every physics step so the ball stays pinned.
 */
using UnityEngine;

public class SpAmBallCollisionForceTimer : MonoBehaviour
{
    public float forceToApply;
    SpAmBallSpeedManagerTimer ballManager;
    public float m_fTimer;
    GameObject ball;
    void Awake()
    {
        // This assumes the ball's parent object carries the SpAmBallSpeedManagerTimer.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<SpAmBallSpeedManagerTimer>();
        ball = GameObject.FindWithTag("Player");
    }
    void OnTriggerStay(Collider other)
    {
        // The match is by text: numberToStop 17 matches only a pocket named "17", so pockets for
        // other numbers ignore the ball.
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.Ballfall = false;

            ballManager.ballRotate = true;
            other.transform.parent = transform;

            ball.transform.position = transform.position;
            ballManager.Ballfall = false;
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
        }
    }
}
