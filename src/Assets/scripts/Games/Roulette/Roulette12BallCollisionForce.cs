/*
 * Each instance sits on one wheel pocket trigger whose object name is its number. When the ball,
 * tagged Player, is inside the pocket that matches Roulette12BallSpeedManager.numberToStop, the
 * ball is parented to the pocket and snapped to its position. Its orbit is then halted by setting
 * ballRotate and zeroing rotSpeed.
 */
using UnityEngine;

public class Roulette12BallCollisionForce : MonoBehaviour
{
    public float forceToApply = 0f; //our desired force for this trigger
    Roulette12BallSpeedManager ballManager;
    public float m_fTimer = 0f;

    private GameObject ball;
    private bool m_bOnlyOnce = false;

    GameObject gameLogic;

    void Awake()
    {
        // The speed manager is looked up on the ball's parent, so the ball must still be a child
        // of that manager when this wakes.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<Roulette12BallSpeedManager>();
        ball = GameObject.FindWithTag("Player");
        gameLogic = GameObject.FindGameObjectWithTag("GameController");
    }

    void OnTriggerStay(Collider other)
    {



        // The number is compared as text, so pocket 17 matches only an object named exactly "17".
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.Ballfall = false;
            ballManager.ballRotate = true;

            other.transform.parent = transform;
            ball.transform.position = transform.position;
            ballManager.Ballfall = false;
            ballManager.rotSpeed = 0f;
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
            ballManager.rotSpeed = 0f;

            // Entering the winning pocket also stops the looping sound on the GameController
            // object.
            gameLogic.gameObject.GetComponent<AudioSource>().Stop();
            gameLogic.gameObject.GetComponent<AudioSource>().loop = false;

        }
    }
}
