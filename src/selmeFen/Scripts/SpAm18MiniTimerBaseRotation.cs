/*
 * Spins the wheel and reports the result. StartRotating runs Rotate until the ball's trigger sets
 * bHasBallCollider. FinalRotation then eases on for five seconds and sets the static
 * m_bkeepRotating, so Update keeps turning Object004 at 30 degrees per second. Finally it shows
 * the number given to SetResult and notifies the game logic, so SetResult must be called before
 * those five seconds end.
 */
using UnityEngine;
using System.Collections;

public class SpAm18MiniTimerBaseRotation : MonoBehaviour {

	public float speed;
	public float timeToStop;
	public SpAm18MiniTimerShowResults results;
	public bool bIsWheelStop;

	private bool bHasBallCollider;
	private int wheelResult1;
	private SpAm18MiniTimerGameLogic gameLogic;
	private GameObject m_gMiddlewheel;
	/// <summary>
	/// Static, so it is shared by every instance, and only OnDestroy clears it.
	/// </summary>
	public static bool m_bkeepRotating = false;
	private bool finalRotationFlag;
	private GameObject m_gGameLogic;

	void OnDestroy() {
		m_bkeepRotating = false;
	}

	public bool getFinalRotationFlag() {
		return finalRotationFlag;
	}

	public void setFinalRotationFlag(bool flag) {
		finalRotationFlag = flag;
	}

	void Start () {
		m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAm18MiniTimerGameLogic>();
		m_gMiddlewheel = GameObject.Find("Object004");
		results = (SpAm18MiniTimerShowResults)FindObjectOfType(typeof(SpAm18MiniTimerShowResults));
	}

	void Update() {
		if(m_bkeepRotating) {
			m_gGameLogic.GetComponent<AudioSource>().loop = false;
			m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
		}
	}


	public void StartRotating() {
		
		bIsWheelStop = false;
		bHasBallCollider = false;
		StartCoroutine(Rotate());
	}

	IEnumerator Rotate() {
		
		float elapsedTime = 0.0f;
		while(!bHasBallCollider) {
			Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
			// The Slerp fraction is speed*deltaTime toward 20 degrees ahead, so speed 10 at 60 fps
			// moves about a sixth of that, near 3.3 degrees. Speed then falls by 2 per second and
			// stops at 4.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
			elapsedTime += Time.deltaTime;
			speed -= Time.deltaTime * 2;
			if (speed <  4) {
				speed = 4;
			}
			yield return null;
		}
		StartCoroutine(FinalRotation());
	}

	IEnumerator FinalRotation() {

		float elapsedTime = 0.0f;

		// The target is fixed once at 150 degrees ahead, so the wheel slows as it closes in,
		// covering 1.5*deltaTime of the remaining angle per frame.
		Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;

		while(elapsedTime <= 5) {
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
			elapsedTime = elapsedTime + Time.deltaTime;
			m_bkeepRotating = true;
			yield return null;
		}

		// Resets speed to 25 for the next Rotate.
		speed = 25;
		bIsWheelStop = true;
		results.ShowNumber(wheelResult1, string.Empty, 0);
	
		if (gameLogic.bIsSpAm18TimerRoulette) gameLogic.CheckIfWheelHasStop();
	}



	public void SetResult(int num) {
		wheelResult1 = num;
	}

	void OnTriggerEnter(Collider other) {
		if (other.transform.transform.tag == "Player") {
			bHasBallCollider = true;
		}
	}


}
