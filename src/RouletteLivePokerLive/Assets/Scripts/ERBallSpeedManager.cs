/*
 * Drives the ball around the wheel. OnBallAddVelocity spins this body and keeps the ball kinematic
 * as a child. It then starts a coroutine that sets Ballfall after _releaseDelay seconds.
 * FixedUpdate makes the ball non-kinematic once it is within 0.4 of _basePos while falling. It
 * then orbits the ball around middle until a pocket trigger sets ballRotate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ERBallSpeedManager : MonoBehaviour {
	public float mRunningTime;
	public int numberToStop;
	public Transform _ball;
	public Transform _basePos;
	public Transform[] allPos;
	public Transform innerWheel;
	public bool hasBallStop;
	public bool bMoveTowards;
	public bool bIsSpAmRoulette;
	public float speed;
	public float _angularVelocity=-3;
	public float _releaseDelay=1;
	public float rotSpeed = 2;

	/// <summary>
	/// Keyed by innerWheel child names, so pockets must be named by their number. A duplicate name
	/// throws in Add during Awake.
	/// </summary>
	Dictionary <string, Transform > allNumbers = new Dictionary <string, Transform >();
	ERCloseCam closeCam;



	public float BallDistance;
	public bool Ballfall=false;
	public Transform middle;
	public bool ballRotate;

	bool firstRotation=true;
	void Awake(){

		allPos = new Transform[innerWheel.childCount];
		allNumbers = new Dictionary<string, Transform> ();
		for (int i = 0; i < allPos.Length; i++) {
			allPos[i] = innerWheel.GetChild(i);
			allNumbers.Add (allPos[i].gameObject.name, allPos[i]);
		}
		if (bIsSpAmRoulette) {
			closeCam = GameObject.Find ("GameLogic").GetComponent<ERCloseCam>();
		}
		
	}
	void Start(){

		// Overrides any inspector values at start; _releaseDelay is also set again to 4 on each
		// launch.
		speed=0.01f;
		_releaseDelay = 4;
	}

	void FixedUpdate(){
		BallDistance = Vector3.Distance (_basePos.position, _ball.position);

		if (BallDistance <= 0.4f) {

			if(Ballfall && !Equals(_ball.parent, null))
			{
				_ball.GetComponent<Rigidbody> ().isKinematic = false;
				bMoveTowards=true;
			}
		}

		if (_ball.GetComponent<Rigidbody> ().isKinematic == false && !ballRotate) {
			// Turns by rotSpeed * 0.5 degrees each physics step, so the default 2 gives 1 degree
			// per step. A matching pocket sets rotSpeed to 0, which stops the orbit.
			_ball.RotateAround (middle.position, -Vector3.up, rotSpeed * 0.5f);
		}

	}
	
	
	
	public void SetPosition(int _numberToStop)
	{
		numberToStop = _numberToStop;
		// For example, SetPosition(17) targets the child named "17". A number with no matching
		// child throws KeyNotFoundException.
		_basePos= allNumbers [numberToStop.ToString ()];

		if (bIsSpAmRoulette) {
			closeCam.targetPos=_basePos;
		}

		_ball.GetComponent<Rigidbody>().freezeRotation = false;	
	}

	IEnumerator StartRotating(){

		// mRunningTime is reset to 0 in OnBallAddVelocity, so with a delay of 4 the ball starts
		// falling about 4 seconds after launch.
		while(mRunningTime <= _releaseDelay)
		{
			mRunningTime += Time.deltaTime;
			yield return null;
		}
		Ballfall=true;
	}
	
	public void OnBallAddVelocity(){
		gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		_ball.GetComponent<Rigidbody> ().isKinematic = true;
		speed=2f;
		rotSpeed=2;
		mRunningTime= 0.0f;
		hasBallStop= false;
		bMoveTowards = false;
		ballRotate = false;
		_ball.parent = transform;
		_ball.localScale = new Vector3 (0.4f,0.4f,0.4f);
		GetComponent<Rigidbody> ().AddRelativeTorque (-Vector3.up * _angularVelocity * 1.2f, ForceMode.Acceleration);
		enabled = true;

		if (firstRotation) {
			_releaseDelay=4f;
		} else {
			_releaseDelay=4f;
		}
		firstRotation = false;
		StartCoroutine(StartRotating());
	}
}
