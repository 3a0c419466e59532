/*
 * Drives the roulette ball. OnBallAddVelocity spins the wheel with a torque impulse and starts a
 * release timer; when the timer runs out, Ballfall lets the ball drop toward the pocket chosen by
 * SetPosition. FixedUpdate orbits the ball around the middle point until a pocket trigger sets
 * ballRotate, and hands the ball to physics once it is near the target pocket.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpAm18TimerBallSpeedManager : MonoBehaviour {
	public float mRunningTime;
	public float _angularVelocity = -3f;
	public float _releaseDelay = 1f;

	public int numberToStop;
	public Transform _ball;
	public Transform _basePos;
	public Transform[] allPos;
	public Transform innerWheel;
	public bool hasBallStop;
	public bool bMoveTowards;
	public float rotSpeed=2f;
	public bool bIsSpAmTimerRoulette;
   public  float speed;
	private Dictionary<string, Transform> allNumbers;
	private SpAm18TimerCloseCam closeCam;
    public  float BallDistance;
	private bool firstRotation = true;
	public bool Ballfall;
	public Transform middle;
	public bool ballRotate;
	void Awake ()
	{
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            // Pockets are keyed by their object name; two children with the same name make
            // Dictionary.Add throw.
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
		
		if(bIsSpAmTimerRoulette)
		{
        	closeCam = GameObject.Find("GameLogic").GetComponent<SpAm18TimerCloseCam>();
		}
	}
	void Start ()
	{
	    speed = 0.01f;
        _releaseDelay = 5;
	}


	void FixedUpdate () 
	{
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);
        
        
        // 1.5 units is the drop radius: once the falling ball is this close to the target pocket
        // it stops being kinematic, so gravity and colliders move it.
        if (BallDistance <= 1.5f && Ballfall )//ball fall int slot
        {
            if (_ball.parent != null)
            {
             
                _ball.GetComponent<Rigidbody>().isKinematic = false;
				bMoveTowards = true;
            }
        }
		if (!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
            // The angle is in degrees per physics step: rotSpeed 2 gives 1 degree, or 50 degrees a
            // second at a 0.02 s fixed step.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5F);
        }
	}
    //helper function, used to set where the ball should fall in the numbered pockets.
	public void SetPosition (int _numberToStop)
	{
		numberToStop = _numberToStop;
		// A number with no pocket of that name throws KeyNotFoundException.
		_basePos = allNumbers[numberToStop.ToString()];
		if(bIsSpAmTimerRoulette)
		{
			closeCam.targetPos = _basePos;
		}
		_ball.GetComponent<Rigidbody>().freezeRotation = false;	
	}
	//start the rotation of the ball
	IEnumerator StartRotating ()
	{
        // Counts up from the reset in OnBallAddVelocity; with _releaseDelay 4 the loop ends on the
        // first frame past 4 s.
        while (mRunningTime <= _releaseDelay)
		{
			mRunningTime += Time.deltaTime;		
			yield return null;
		}
        //ball added impulse force and has started to rotate
	   Ballfall = true;
	}
	//add velocity to the wheel to start the rotation
	public void OnBallAddVelocity ()
	{
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_ball.GetComponent<Rigidbody>().isKinematic = true;
        
        speed = 3f;
        rotSpeed = 2f;
		mRunningTime = 0;
		hasBallStop = false;
		bMoveTowards = false;
		// The ball is parented to the wheel and made kinematic, so it rides along with the wheel
		// until release.
		_ball.parent = transform;
		_ball.localScale = new Vector3 (16, 16, 16);
        ballRotate = false;
		//add impulse to the wheel
		GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity*1.2f,ForceMode.Impulse);
		
		enabled 		= true;
		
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
