/*
 * Spins the wheel through three coroutines, each starting the next. Rotate spins with falling
 * speed for about four seconds. CheckFinalRotation keeps spinning until the target number sits in
 * an angle window relative to the stop marker. ToBall then eases it onto the marker and notifies
 * the game logic and the results display. NumberToStop must be set before StartRotating, and child
 * objects are looked up by names equal to the number's decimal text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WheelOfRichesSpin : MonoBehaviour 
{
	private WheelOfRichesLogic gameLogic;

	/// <summary>
	/// Child transforms keyed by game object name, so a name like "17" maps to number 17.
	/// </summary>
	private Dictionary<string, Transform> allNumbers;

	public Transform[] childObjects;
	public Transform BasePosition;
	public Transform StopPosition;
	public Transform NumberPositions;

	public WheelOfRichesResults results;

	
	public float SpinningSpeed = 15f;

	public int NumberToStop
	{ get; set; }

	void Awake()
	{

		allNumbers = new Dictionary<string, Transform>();

		for (int i = 0; i < childObjects.Length; i++)
		{
			allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
		}

		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelOfRichesLogic>();	
	}

	public void StartRotating()
	{
		StartCoroutine(Rotate());
	}


	private IEnumerator Rotate()
	{
		// Each frame the wheel turns toward a point 20 degrees further around the back axis, using
		// speed*deltaTime as the Slerp factor. Speed drops by 2 per second with a floor of 5, so
		// the default 15 ends near 7 after four seconds.
		float speed = SpinningSpeed;

		float elapsedTime = 0;

		while (elapsedTime <= 4)
		{

			Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;

			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
			
			elapsedTime += Time.deltaTime;

			speed -= Time.deltaTime * 2;

			if (speed < 5) speed = 5;

			yield return new WaitForFixedUpdate();
		}

		StartCoroutine(CheckFinalRotation(speed));
	}


	private IEnumerator CheckFinalRotation(float speed)
	{
		Vector3 towardsCollider = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
		Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;

		float angle = Vector3.Angle(towardsCollider, towardsBall);

		do
		{
			towardsCollider = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

			angle = Vector3.Angle(towardsCollider, towardsBall);

			var cross = Vector3.Cross(towardsCollider, towardsBall);

			// Vector3.Angle only returns 0 to 180 degrees, so subtracting 360 when cross.y is
			// negative makes the angle negative. The loop then exits only when the target is 110
			// to 128 degrees away on the side where cross.y is not negative.
			int sign = cross.y < 0 ? -1 : 1;

			if (sign < 0) angle -= 360;			

			Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;

			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);

			yield return null;
		}
		while ((int) angle < 110 || (int) angle > 128);

		StartCoroutine(ToBall(speed, angle));
	}


	/// <summary>
	/// Starting from the 110–128 degree angle handed over, the wheel turns toward the remaining
	/// angle with a Lerp factor of 1.5*deltaTime. The unsigned angle is measured again after each
	/// frame, until it is within 0.05 degrees.
	/// </summary>
	private IEnumerator ToBall(float rotateSpeed, float angle)
	{
		Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
		float angle2 = 0;


		do
		{
			Quaternion toRotating = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;

			transform.rotation = Quaternion.Lerp(transform.rotation, toRotating, 1.5f * Time.deltaTime);
			
			yield return null;

			Vector3 towardsCollider = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
			angle2 = Vector3.Angle(towardsCollider, towardsBall);

			angle = angle2;
		}

		while (angle > 0.05f);


		// The game logic is told the wheel has stopped before the result is displayed.
		gameLogic.CheckIfWheelHasStop();

		results.ShowNumber(NumberToStop, string.Empty);

		yield return null;
	}
}
