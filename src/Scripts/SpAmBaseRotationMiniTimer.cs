/*
 * Spins this wheel until the ball enters its trigger, then eases it through a final turn and
 * reports the result. StartRotating runs Rotate, which slerps toward 20 degrees ahead at a
 * decaying speed. The ball trigger then hands over to FinalRotation, a 3-second ease toward a
 * point 150 degrees ahead. That routine shows the number stored by SetResult and, on the SpAm
 * roulette, calls CheckIfWheelHasStop. While the static m_bkeepRotating flag is true, Update also
 * turns the "Object004" middle wheel.
 */
using UnityEngine;
using System.Collections;

public class SpAmBaseRotationMiniTimer : MonoBehaviour
{

	public float speed;

	public float timeToStop;

	public bool bIsWheelStop;

	public SpAmShowResultsMiniTimer results;

	bool bHasBallCollider;

	int wheelResult1;

	SpAmGameLogicMiniTimer gameLogic;

	/// <summary>
	/// Static, so one flag is shared by every instance; once set it stays true until an instance is
	/// destroyed.
	/// </summary>
	public static bool m_bkeepRotating = false;

	void OnDestroy ()
	{

		m_bkeepRotating = false;

	}

	GameObject m_gMiddlewheel;

	bool finalRotationFlag;
	
	
	public bool getFinalRotationFlag ()
	{
		return finalRotationFlag;
	}
	
	public void setFinalRotationFlag (bool flag)
	{
		finalRotationFlag = flag;
	}
	

	GameObject m_gGameLogic; 
	void Start ()
	{
		
		m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
		
		gameLogic = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SpAmGameLogicMiniTimer> ();
	
		// Looked up by name, so the middle wheel must be named "Object004".
		m_gMiddlewheel = GameObject.Find("Object004");

		results = (SpAmShowResultsMiniTimer)FindObjectOfType (typeof(SpAmShowResultsMiniTimer));
	
	}

	void Update ()
	{

		if (m_bkeepRotating) {


			m_gGameLogic.GetComponent<AudioSource>().loop = false;


			m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);

				
		}

	}

	public void StartRotating ()
{
	
	bIsWheelStop = false;
	
	bHasBallCollider = false;
	
	StartCoroutine(Rotate());
	
}

	IEnumerator Rotate ()
{
	float elapsedTime = 0;

	// Runs until OnTriggerEnter sees the "Player"-tagged ball.
	while (!bHasBallCollider) {
		
		Quaternion rotationAxis = Quaternion.AngleAxis (20f, Vector3.up) * transform.rotation;
		
		// The slerp factor is speed * deltaTime, and speed drops by 2 per second down to a floor
		// of 4. Starting from 20 it reaches 4 after 8 seconds; at 60 fps, speed 20 gives a factor
		// of about 0.33 per frame.
		transform.rotation = Quaternion.Slerp (transform.rotation, rotationAxis, speed * Time.deltaTime);
		
		elapsedTime += Time.deltaTime;
		
		speed -= (Time.deltaTime * 2.0f);

		if (speed < 4)

			speed = 4;

		yield return null;
		
	}
	
	StartCoroutine (FinalRotation());
	
}


IEnumerator FinalRotation ()
{
	float elapsedTime = 0;
	
	// The target is fixed once, 150 degrees ahead, and each frame closes 1.2 * deltaTime of the
	// remaining gap.
	Quaternion rotationAxis = Quaternion.AngleAxis (150f, Vector3.up) * transform.rotation;
	
	while (elapsedTime <= 3f) {
		
		transform.rotation = Quaternion.Slerp (transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
		
		elapsedTime += Time.deltaTime;
		
		m_bkeepRotating = true;
		
		yield return null;
		
	}
	
	// Restores the starting speed for the next spin.
	speed = 20;
	
	bIsWheelStop = true;

	// Shows the number passed to SetResult, which is 0 if SetResult was never called.
	results.ShowNumber (wheelResult1,string.Empty, 0);

	if (gameLogic.bIsSpAmRoulette){

		gameLogic.CheckIfWheelHasStop();
		
	}

}


	public void SetResult (int	num)

	{

		wheelResult1 = num;

	}

	void OnTriggerEnter(Collider other)
	
	{
		
		if(other.transform.tag == "Player")
			
		{
			
			bHasBallCollider = true;
			
		}
		
	}


}
