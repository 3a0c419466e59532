/*
 * Drives the ball through a spin. OnBallAddVelocity spins this body with torque and holds the ball
 * kinematic under it; after _releaseDelay seconds, StartRotating sets Ballfall. FixedUpdate then
 * frees the ball's physics once it is within 1.5 units of the target pocket, and orbits it around
 * middle until ballRotate is set. SetPosition must be given the result before the ball falls,
 * since it picks that target pocket.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SpAm18BallSpeedManager : MonoBehaviour
{

    public float mRunningTime;
    public float _angularVelocity = -3f;
    public float _releaseDelay = 1.0f;
    public float rotSpeed = 2f;
    public int numberToStop;
    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;
    public Transform innerWheel;
    public bool hasBallStop = false;
    public bool bMoveTowards = false;
    public bool bIsSpAm18Roulette;
    public float speed;
    private Dictionary<string, Transform> allNumbers;
    private SpAm18CloseCam closeCam;
    public float BallDistance;
    public bool Ballfall;
    public Transform middle;
    bool firstRotation = true;
    public bool ballRotate;

    void Awake()
    {
        // Pockets are keyed by object name, so duplicate names throw here, and the names must be
        // numbers for SetPosition's numberToStop.ToString() lookup.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        if (bIsSpAm18Roulette)
        {
            // When the flag is set, the scene needs an object named "GameLogic" carrying
            // SpAm18CloseCam.
            closeCam = GameObject.Find("GameLogic").GetComponent<SpAm18CloseCam>();
        }
    }

    void Start()
    {
        speed = 0.01f;
        _releaseDelay = 4.0f;
    }

    void FixedUpdate()
    {
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);
        // The ball is released only after the fall delay and only while it has a parent, which is
        // this body or a pocket.
        if (BallDistance <= 1.5f && Ballfall && _ball.parent != null)
        {
            _ball.GetComponent<Rigidbody>().isKinematic = false;
            bMoveTowards = true;
        }
        if (!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
            // Each physics step turns the ball by rotSpeed × 0.5 degrees; with rotSpeed 2 that is
            // 1 degree per step, and a pocket hit sets it to 0.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5f);
        }
    }

    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;
        _basePos = allNumbers[numberToStop.ToString()];
        if (bIsSpAm18Roulette)
        {
            closeCam.targetPos = _basePos;
        }
    }

    IEnumerator StartRotating()
    {
        // mRunningTime is reset to 0 in OnBallAddVelocity, so each spin waits the full delay of 4
        // seconds.
        while (mRunningTime <= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;
            yield return null;
        }
        Ballfall = true;
    }

    public void OnBallAddVelocity()
    {

        GetComponent<Rigidbody>().isKinematic = false;
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 3f;
        rotSpeed = 2f;
        mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        ballRotate = false;
        _ball.parent = transform;
        _ball.localScale = new Vector3(16, 16, 16);
        ballRotate = false;
        // With _angularVelocity at -3, the torque is -up × -3 × 1.2, that is 3.6 along up, applied
        // as acceleration so the mass of the body does not matter.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity * 1.2f, ForceMode.Acceleration);
        enabled = true;
        if (firstRotation)
        {
            _releaseDelay = 4f;
        }
        else
        {
            _releaseDelay = 4f;
        }
        firstRotation = false;
        StartCoroutine(StartRotating());
    }

}
