using UnityEngine;
using System.Collections;

public class SpAm18TimerBaseRotation : MonoBehaviour {
	public float speed;
	public float timeToStop;
	public bool bIsWheelStop;
	/// <summary>
	/// Static, so every instance shares it. OnDestroy clears it so a newly loaded scene does not
	/// start with the middle wheel turning.
	/// </summary>
	public static bool m_bkeepRotating =false;
	public SpAm18TimerShowResults results;
	
	private bool bHasBallCollider;
	private int wheelResult1;
	private SpAm18TimerGameLogic gameLogic;
	private GameObject m_gMiddlewheel;
    private bool finalRotationFlag = false;
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    public bool getFinalRotationFlag()
    {
        return finalRotationFlag;
    }
    public void setFinalRotationFlag(bool flag)
    {
        finalRotationFlag = flag;
    }
	private GameObject m_gGameLogic;
	void Start ()
	{
		
		m_gGameLogic = GameObject.FindGameObjectWithTag ("GameController");
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAm18TimerGameLogic>();
		m_gMiddlewheel = GameObject.Find("Object004");
		results = FindObjectOfType(typeof(SpAm18TimerShowResults)) as SpAm18TimerShowResults;
	}
	
	void Update()
	{
		if (m_bkeepRotating)
		{
			m_gGameLogic.GetComponent<AudioSource>().loop = false;
			// 30 degrees per second around the forward axis.
			m_gMiddlewheel.transform.Rotate(Vector3.forward*30 * Time.deltaTime);
		}
	}
	
	
	public void StartRotating ()
	{
		bIsWheelStop = false;
		bHasBallCollider = false;
		StartCoroutine(Rotate());
	}
	
	
	/// <summary>
	/// Each frame slerps toward 20 degrees ahead. Speed drops by 2 per second and floors at 4, so
	/// starting from 25 it reaches 4 after 10.5 s. The fast phase lasts until the ball enters this
	/// trigger.
	/// </summary>
	IEnumerator Rotate ()
	{
		float elapsedTime = 0f;
		
		//rotate fast till the ball has colded with the base inner surface
		while (!bHasBallCollider)
		{
			//set in the rotation angle
			Quaternion rotationAxis = Quaternion.AngleAxis(20f, Vector3.up)*transform.rotation;
			//rotate with slerp, so the rotations are nice and stuff
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
			//increment the rotation timer
			elapsedTime += Time.deltaTime;
			//decrease speed, and stop when the rotation speed is at the min
            speed -= Time.deltaTime *2;
            if(speed <4){
                speed = 4;
            }
			yield return null;
		}
		
		//call the method for the final rotation
		StartCoroutine (FinalRotation());
	}
	
	
	IEnumerator FinalRotation ()
	{
		float elapsedTime = 0f;
		// The target is fixed once, 150 degrees ahead, and eased toward for 5 seconds with a
		// factor of 1.5 * deltaTime.
		Quaternion rotationAxis = Quaternion.AngleAxis(150f, Vector3.up)*transform.rotation;
		
		while (elapsedTime <= 5f)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
			elapsedTime += Time.deltaTime;
			// From here on, Update keeps the middle wheel turning until the flag is cleared.
			m_bkeepRotating = true;
			yield return null;
		}
		//set speed back to max, incase some bugs happen
		speed = 25;
		//send info that the wheel has stopped to the placelogic scripts
		bIsWheelStop = true;
		//send info to the showresults scripts
		results.ShowNumber(wheelResult1,string.Empty, 0);
		
		//ensure that the logic is correct for spam18timerRoulette
		if (gameLogic.bIsSpAm18TimerRoulette)
		{
			gameLogic.CheckIfWheelHasStop();
		}
	}
	
	
	//receive the result
	public void SetResult (int num)
	{
		wheelResult1 = num;
	}
	
	
	
	//collision detection with the ball
	void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "Player")
		{
			bHasBallCollider = true;
		}
	}
}
