/*
 * Controls the ball during a spin. OnBallAddVelocity resets the state, parents the ball to this
 * wheel object, applies torque and starts a coroutine. After _releaseDelay seconds (3 on the first
 * spin, 4 after that) the coroutine sets Ballfall. FixedUpdate then watches the distance to
 * _basePos: within 0.3 units, the ball is made non-kinematic and orbits the middle point until a
 * pocket trigger sets ballRotate. SetPosition chooses the target pocket by name and also points
 * the close camera at it, so it should be called before the ball is released.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//3D code
public class Roulette12TimerBallSpeedManager : MonoBehaviour {

	public float mRunningTime;
	public int numberToStop;//expected no to output
	public Transform _ball; //ball object
	public Transform _basePos; //place where ball reaches
	public Transform[] allPos; //all the spawn points in the wheel
	public Transform innerWheel; //inner wheel
	public float _angularVelocity = -3f; //rotating speed of wheel
	public float _releaseDelay = 1f; // time taken for wheel to rotate
	public bool hasBallStop; //when ball stop
	public bool bMoveTowards;
	public bool bIsSpRoulette12;
	public float speed;
	public float rotSpeed = 2.0f;
	private Dictionary<string, Transform> allNumbers;
	private Roulette12TimerCloseCam closeCam;

	private bool firstRotation = true;

	private void Awake() {
		// Pockets are keyed by child name; two children with the same name make Add throw.
		allPos = new Transform[innerWheel.childCount];
		allNumbers = new Dictionary<string, Transform>();
		for (int i = 0; i < allPos.Length; i++) {
			allPos[i] = innerWheel.GetChild(i);
			allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
		}

		closeCam = GameObject.Find("GameLogic").GetComponent<Roulette12TimerCloseCam>();
	}

	void Start ()
	{

		speed = 0.01f;
		// The integer Random.Range with equal bounds returns that bound, so this is always 4;
		// OnBallAddVelocity overwrites it before each spin.
		_releaseDelay = Random.Range(4, 4);
	}


	public float BallDistance;
	public bool Ballfall = false;
	void FixedUpdate(){
		BallDistance = Vector3.Distance(_basePos.position,_ball.position);
		// The parent test stays true after capture, because the pocket trigger reparents the ball
		// to the pocket rather than clearing it.
		if (BallDistance <= 0.3f && Ballfall && _ball.parent != null) {
			_ball.GetComponent<Rigidbody>().isKinematic = false;
			bMoveTowards = true;
		}

		if(_ball.GetComponent<Rigidbody>().isKinematic == false && !ballRotate)
			_ball.RotateAround (middle.position, -Vector3.up, rotSpeed*.5F);
	}
	public Transform middle;
	public bool ballRotate;

	public void SetPosition(int _numberToStop)
	{
		numberToStop = _numberToStop;
		// The number's string form must match a child name of innerWheel, or this throws
		// KeyNotFoundException.
		_basePos = allNumbers[numberToStop.ToString()];
		closeCam.targetPos = _basePos;

	}

	IEnumerator StartRotating(){
		while(mRunningTime <= _releaseDelay)
		{
			mRunningTime += Time.deltaTime;
			yield return null;
		}
		Ballfall = true;
	}

	public void OnBallAddVelocity(){
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_ball.GetComponent<Rigidbody>().isKinematic = true;
		speed = 2;
		rotSpeed = 2;
		mRunningTime = 0; //time started for the algorithm
		hasBallStop = false;
		bMoveTowards = false;
		ballRotate = false;
		_ball.parent = transform;
		_ball.localScale = new Vector3(18, 18, 18);
		
		// With the default _angularVelocity of -3, this applies -up × -3 × 1.2, which is an
		// acceleration of 3.6 about +up.
		GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity*1.2f, ForceMode.Acceleration);
		enabled = true;
		if(firstRotation)
		{
			_releaseDelay = 3;
		}
		else
		{
			_releaseDelay = 4;
		}
		firstRotation = false;
		// mRunningTime was zeroed above, so the coroutine counts the full delay from this call.
		StartCoroutine(StartRotating());
	}
}
