/*
 * Spins the wheel for one round. StartRotating clears the stop flags and runs Rotate, which slerps
 * toward 20 degrees ahead of the current rotation each frame at a falling speed until the ball
 * enters this trigger. FinalRotation then eases toward a fixed point 150 degrees on for five
 * seconds and turns on the static m_bkeepRotating flag, which FixedUpdate uses to spin the middle
 * wheel without stopping. It finally shows the number given to SetResult and tells the game logic
 * the wheel has stopped, so SetResult must be called before those five seconds end.
 */
using UnityEngine;
using System.Collections;

public class Roulette12TimerBaseRotation : MonoBehaviour
{

	public float speed;
	public float timeToStop;
	public bool bIsWheelStop;
	public Roulette12TimerShowResults results;
	bool bHasBallCollider;

		/// <summary>
		/// Static, so all instances share it; it is only cleared when an instance is destroyed.
		/// </summary>
		public static bool m_bkeepRotating = false;
	int wheelResult1;
	Roulette12TimerGameLogic gameLogic;
	GameObject m_gMiddlewheel;

	private bool finalRotationFlag = false;

	private GameObject m_gGameLogic;

	void OnDestroy(){
		m_bkeepRotating = false;
	}

	public bool getFinalRotationFlag()
	{
		return finalRotationFlag;
	}

	public void setFinalRotationFlag(bool flag)
	{
		finalRotationFlag  = flag;
	}
	
	void Start ()
	{
		m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<Roulette12TimerGameLogic>();
		m_gMiddlewheel = GameObject.Find("Object004");
		results = GameObject.FindObjectOfType(typeof(Roulette12TimerShowResults)) as Roulette12TimerShowResults;
	}

	void FixedUpdate(){
		if(m_bkeepRotating)
		{
			m_gGameLogic.GetComponent<AudioSource>().loop = false;
			// Turns the middle wheel 40 degrees a second about its forward axis for as long as the
			// static flag stays on.
			m_gMiddlewheel.transform.Rotate(Vector3.forward * 40f * Time.deltaTime);
		}

	}
	public void StartRotating()
	{
		bIsWheelStop = false;
		bHasBallCollider = false;
		StartCoroutine(Rotate());
	}
	
	IEnumerator Rotate()
	{
		float elapsedTime = 0;
		while(!bHasBallCollider)
		{
			Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
			// The Slerp factor is speed × deltaTime, so speed 30 at deltaTime 0.02 gives 0.6,
			// which is about 12 of the 20 degrees each frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
			elapsedTime += Time.deltaTime;
			// Speed drops by 2 each second down to a floor of 4; starting from 30 it reaches the
			// floor after 13 seconds.
			speed -= Time.deltaTime * 2;
			if(speed < 4)
			{
				speed = 4;
			}
			yield return null;
		}

		StartCoroutine(FinalRotation());
	}

	IEnumerator FinalRotation()
	{
		float elapsedTime = 0;
		// The target is fixed once, so each frame closes 0.6 × deltaTime of the remaining gap and
		// the wheel slows as it nears it.
		Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
		while(elapsedTime <= 5f)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 0.6f * Time.deltaTime);
			elapsedTime += Time.deltaTime;
			m_bkeepRotating = true;
			yield return null;
		}
		// Resets speed so the next Rotate starts fast again.
		speed = 30;
		bIsWheelStop = true;
		results.ShowNumber(wheelResult1, string.Empty, 0);
		gameLogic.CheckIfWheelHasStop();

	}

	public void SetResult(int num)
	{
		wheelResult1 = num;
	}

	void OnTriggerEnter(Collider other){
		if(other.transform.tag == "Player")
		{
			bHasBallCollider = true;
		}
	}
}
