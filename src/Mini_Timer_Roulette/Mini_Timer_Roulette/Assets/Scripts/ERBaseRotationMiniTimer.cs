/*
 * Spins the wheel until the ball touches it, then eases it to rest and reports the result.
 * StartRotating runs Rotate, which keeps slerping toward a point 20 degrees ahead until
 * OnTriggerEnter sees the ball. FinalRotation then eases toward a fixed point 150 degrees on for
 * five seconds, resets speed to 25, marks the wheel stopped and shows the number given earlier to
 * SetResult.
 */
using UnityEngine;
using System.Collections;

public class ERBaseRotationMiniTimer : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance; FinalRotation sets it and OnDestroy clears it.
	/// </summary>
	public static bool m_bkeepRotating = false;
	public float speed = 0f;
	public float timeToStop;
	public bool bIsWheelStop;

	public ERShowResultsMiniTimer results;
	
	private int wheelResult1;
	private GameObject m_gMiddlewheel;
	private bool bHasBallCollider = false;
	private bool finalRotationFlag = false;
	private ERGameLogicMiniTimer gameLogic;
	private GameObject m_gGameLogic;
	
	private void OnDestroy()
	{
		m_bkeepRotating = false;
	}

	public bool getFinalRotationFlag()
	{
		return finalRotationFlag;
	}

	public void setFinalRotationFlag( bool flag )
	{
		finalRotationFlag = flag;
	}
	
	// Use this for initialization
	void Start () 
	{
		m_gGameLogic = GameObject.FindGameObjectWithTag ("GameController");
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicMiniTimer>();
		m_gMiddlewheel = GameObject.Find("Object004");
		results = GameObject.FindObjectOfType(typeof(ERShowResultsMiniTimer)) as ERShowResultsMiniTimer;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_bkeepRotating )
		{
			// Location of the gameobject from which the spinning sound emanates.
			m_gGameLogic.GetComponent<AudioSource>().loop = false;

			m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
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
		float elapsedTime = 0.0f;
		while (!bHasBallCollider) {
			// The target is always 20 degrees past the current rotation, so the wheel keeps
			// turning while speed sets the slerp fraction; for example, speed 4 at 60 fps moves
			// about 7 percent of the way each frame.
			var rotationAxis = Quaternion.AngleAxis (20, Vector3.up) * transform.rotation;
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
			elapsedTime += Time.deltaTime;
			// Speed drops by 2 per second and never stays below 4; a field value of 0 is raised to
			// 4 after the first frame.
			speed -= Time.deltaTime * 2;
			if(speed < 4) {
				speed = 4;
			}
			yield return null;
		}
		StartCoroutine(FinalRotation());
	}

	IEnumerator FinalRotation()
	{
		float finalRotationTime = 0.0f;
		var rotationAxis = Quaternion.AngleAxis (150, Vector3.up) * transform.rotation;
		while (finalRotationTime <= 5) {

			transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
			finalRotationTime += Time.deltaTime;
			
			// This is the bool for the spinning of the middlewheel object, at the very end when the ball stops.
			m_bkeepRotating = true;            
			
			yield return null;
		}
		speed = 25f;
		bIsWheelStop = true;
		results.ShowNumber(wheelResult1, string.Empty, 0);
		
		
		if( gameLogic.bIsSpAmRoulette ) {
			gameLogic.CheckIfWheelHasStop();
		}
		
	}
	
	public void SetResult(int num) {
		wheelResult1 = num;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Player"){
			bHasBallCollider = true;
		}
	}
}
