/*
 * Drives the roulette ball's drop. OnBallAddVelocity spins this object's Rigidbody, parents the
 * ball to it with the ball's physics frozen, and starts the StartRotating timer. After
 * _releaseDelay seconds, StartRotating sets Ballfall. FixedUpdate then unfreezes the ball once it
 * is within 0.4 units of the pocket chosen by SetPosition. While the ball is non-kinematic and
 * ballRotate is false, it circles middle on every physics step. Pockets are innerWheel's children,
 * keyed by GameObject name, so SetPosition needs a child named with the number's digits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpAmBallSpeedManager : MonoBehaviour
{
    public float mRunningTime;
    public int numberToStop;
    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;

    public Transform innerWheel;

    public bool bIsSpAmRoulette;

    public float _angularVelocity = -3f;

    public float _releaseDelay = 1f;
    public float rotSpeed = 2f;
    Dictionary<string, Transform> allNumbers;

    SpAmCloseCam closeCam;

    public float BallDistance;

    public bool Ballfall;

    public Transform middle;
    public bool ballRotate;

    void Awake()
    {
        // The public allPos array is rebuilt from innerWheel here; two children with the same name
        // make Dictionary.Add throw.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add((allPos[i].gameObject).name, allPos[i]);
        }

        if (bIsSpAmRoulette)
        {
            closeCam = GameObject.Find("GameLogic").GetComponent<SpAmCloseCam>();
        }
    }

    void FixedUpdate()
    {
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);

        if (BallDistance <= 0.4f && Ballfall && _ball.parent != null)
        {
            _ball.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
            // Turns the ball rotSpeed * 0.5 degrees per FixedUpdate, so 1 degree per step at the
            // rotSpeed of 2 set by OnBallAddVelocity.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5f);
        }
    }
    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;
        // A number with no child of that name throws KeyNotFoundException.
        _basePos = allNumbers[numberToStop.ToString()];

        if (bIsSpAmRoulette)
        {
            closeCam.targetPos = _basePos;
        }
    }

    IEnumerator StartRotating()
    {
        while (mRunningTime <= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;

            yield return null;
        }

        Ballfall = true;
    }

    public void OnBallAddVelocity()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        _ball.GetComponent<Rigidbody>().isKinematic = true;

        rotSpeed = 2f;
        mRunningTime = 0;

        _ball.parent = this.transform;
        _ball.localScale = new Vector3(16f, 16f, 16f);
        GetComponent<Rigidbody>().AddRelativeTorque( -(Vector3.up) * _angularVelocity * 2, ForceMode.VelocityChange);

        enabled = true;
        ballRotate = false;
        // With mRunningTime reset to 0, StartRotating loops until it passes 4, so Ballfall comes
        // about four seconds later.
        _releaseDelay = 4f;

        StartCoroutine(StartRotating());
    }
}
