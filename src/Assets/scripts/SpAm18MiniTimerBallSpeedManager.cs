/*
 * Moves the ball toward a chosen pocket. Awake indexes innerWheel's children by name, and
 * SetPosition picks the target pocket. OnBallAddVelocity spins this body with torque while the
 * ball rides it as a kinematic child, then starts a timer that sets Ballfall after _releaseDelay.
 * FixedUpdate frees the ball once it is within 1.5 units of the target and orbits it around middle
 * until a pocket trigger sets ballRotate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpAm18MiniTimerBallSpeedManager : MonoBehaviour {

	public Transform _ball;
	public Transform _basePos;
	public Transform[] allPos;
	public Transform innerWheel;
	public float speed;
	private Dictionary<string, Transform> allNumbers;
	private SpAm18MiniTimerCloseCam closeCam;
	public float BallDistance;
	public bool Ballfall;
	public bool hasBallStop;
	public bool bMoveTowards;
	public Transform middle;

	public bool bIsSpAmTimerRoulette;

	public float mRunningTime;
	public int numberToStop;
	
	public float _angularVelocity = -3;
	public float _releaseDelay = 1;
	bool firstRotation = true;

	public void SetPosition(int _numberToStop){
		numberToStop = _numberToStop;
		// Throws KeyNotFoundException if no innerWheel child is named after the number.
		_basePos = allNumbers[numberToStop.ToString()];
		if (bIsSpAmTimerRoulette) {
			closeCam.targetPos = _basePos;
		}
		_ball.GetComponent<Rigidbody>().freezeRotation = false;
	}

	private void Awake() {
		allPos = new Transform[innerWheel.childCount];
		allNumbers = new Dictionary<string, Transform>();

		for (int i = 0; i < allPos.Length; i++) {
			allPos[i] = innerWheel.GetChild(i);
			// Duplicate child names make Add throw here.
			allNumbers.Add(innerWheel.GetChild(i).gameObject.name, allPos[i]);
		}

		if (bIsSpAmTimerRoulette) {
			closeCam = GameObject.Find("GameLogic").GetComponent<SpAm18MiniTimerCloseCam>();
		}
	}

	private void Start() {
		// Overrides inspector values; OnBallAddVelocity later sets _releaseDelay to 4.
		speed = 0.01f;
		_releaseDelay = 5.0f;
	}
	public bool ballRotate;
	public float rotSpeed = 2f;
	void FixedUpdate() {
			
			// _basePos must be set, in the inspector or by SetPosition, before the first physics
			// step.
			BallDistance = Vector3.Distance(_basePos.position, _ball.position);
				
			if (BallDistance <= 1.5f && Ballfall && _ball.parent != null) {
				_ball.GetComponent<Rigidbody>().isKinematic = false;
					bMoveTowards = true;
			}
			if(!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate) {
				// Turns rotSpeed*0.5 degrees per physics step: 1 degree at rotSpeed 2, or 50
				// degrees per second at a 0.02 s fixed step.
				_ball.RotateAround(middle.position, -Vector3.up, rotSpeed*0.5f);
		}
	}

	IEnumerator StartRotating() {

		while(mRunningTime <= _releaseDelay) {
			mRunningTime += Time.deltaTime;
			yield return 0;
		}


		Ballfall = true;
	}

	public void OnBallAddVelocity() {
		
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_ball.GetComponent<Rigidbody>().isKinematic = true;
		speed = 3;
		rotSpeed = 2f;
		mRunningTime = 0;
		hasBallStop = false;
		bMoveTowards = false;
		_ball.parent = transform;
		_ball.localScale = new Vector3(16, 16, 16);
		ballRotate = false;
		// With _angularVelocity at -3 this is +3.6 along local up, applied in Acceleration mode so
		// mass is ignored.
		GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity*1.2f, ForceMode.Acceleration);
		base.enabled = true;

		if (firstRotation) {
			_releaseDelay = 4.0f;
		} else {
			_releaseDelay = 4.0f;
		}
		
		firstRotation = false;
		StartCoroutine(StartRotating());
	}
}
