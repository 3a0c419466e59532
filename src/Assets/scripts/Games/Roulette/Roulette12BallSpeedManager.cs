/*
 * Drives the ball's flight. OnBallAddVelocity spins this body, holds the ball kinematic as its
 * child and starts a timer coroutine that sets Ballfall after a release delay. FixedUpdate then
 * orbits the ball around middle and, once the ball is near the target pocket chosen by
 * SetPosition, hands it to physics. Roulette12BallCollisionForce ends the sequence by setting
 * ballRotate and zeroing rotSpeed, which stops the orbit. SetPosition therefore has to run before
 * the ball comes close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Roulette12BallSpeedManager : MonoBehaviour
{
    public float mRunningTime;
    public int numberToStop;
    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;
    public Transform innerWheel;

    public bool hasBallStop;
    public bool bMoveTowards;
    public bool bIsSpRoulette12;

    public float _angularVelocity = -3f;
    public float _releaseDelay = 1f;

    Dictionary<string, Transform> allNumbers;

    public float speed;
    public float rotSpeed = 2;
    Roulette12CloseCam closeCam;

    private bool firstRotation = true;

    public float BallDistance;


    public bool Ballfall;

    public Transform middle;
    public bool ballRotate;

    void Awake()
    {
        // Builds a pocket lookup keyed by child name. Two children with the same name make
        // Dictionary.Add throw.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        closeCam = GameObject.Find("GameLogic").GetComponent<Roulette12CloseCam>();


    }

    void Start()
    {
        speed = 0.01f;
        // Replaced by OnBallAddVelocity before the coroutine that reads it is started.
        _releaseDelay = UnityEngine.Random.Range(4, 4);

    }


    void FixedUpdate()
    {
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);
        // The ball is handed to physics only after the release delay has passed and within 0.3
        // units of the target pocket.
        if (BallDistance <= 0.3f && Ballfall && _ball.parent != null)
        {
            _ball.GetComponent<Rigidbody>().isKinematic = false;
            bMoveTowards = true;

        }
        if (!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
            // With rotSpeed 2 the ball moves 1 degree per fixed step around the middle point.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5f);
        }

    }




    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;
        // Throws KeyNotFoundException when no wheel child is named after the number.
        _basePos = allNumbers[this.numberToStop.ToString()];
        closeCam.targetPos = _basePos;
        _ball.GetComponent<Rigidbody>().freezeRotation = false;
    }

    /// <summary>
    /// start rotating after somedelay
    /// </summary>
    /// <returns></returns>
    IEnumerator StartRotating()
    {
        // mRunningTime is reset in OnBallAddVelocity. With a delay of 4 at 60 fps this waits about
        // 240 frames.
        while (mRunningTime <= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;
            yield return null;
        }
        Ballfall = true;
    }

    public void OnBallAddVelocity()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        _ball.GetComponent<Rigidbody>().isKinematic = true;

        speed = 2f;
        rotSpeed = 2f;
        mRunningTime = 0;

        hasBallStop = false;
        bMoveTowards = false;
        ballRotate = false;

        _ball.parent = transform;
        _ball.localScale = new Vector3(18, 18, 18);
        // VelocityChange ignores mass. -up times -3 times 1.2 gives a local spin of 3.6 rad/s
        // about the up axis.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity * 1.2f, ForceMode.VelocityChange);
        this.enabled = true;

        // The first spin releases after 3 s and every later spin after 4 s.
        if (firstRotation)
        {
            _releaseDelay = 3;
        }
        else
        {
            _releaseDelay = 4;
        }
        firstRotation = false;

        StartCoroutine(StartRotating());
    }
}
