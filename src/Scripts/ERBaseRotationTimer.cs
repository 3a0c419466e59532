/*
 * Spins the wheel until the ball's trigger reaches it, then eases the wheel to a stop and reports
 * the result. StartRotating launches Rotate, which slerps toward a point 20 degrees ahead with a
 * decaying speed until OnTriggerEnter sees the Player tag. FinalRotation then eases toward a fixed
 * point 150 degrees on for five seconds and sets the shared static flag that makes Update spin the
 * middle wheel. After that it passes the number stored by SetResult to ERShowResultsTimer.
 */
using UnityEngine;
using System.Collections;

public class ERBaseRotationTimer : MonoBehaviour {

    public float speed;
	public float timeToStop;
    /// <summary>
    /// Static, so every instance shares this flag; OnDestroy clears it.
    /// </summary>
    public static bool m_bkeepRotating = false;
	public bool bIsWheelStop;
	public ERShowResultsTimer results;
	private bool bHasBallCollider;
	private int wheelResult1;
	private ERGameLogicTimer gameLogic;

    void OnDestroy() {
        m_bkeepRotating = false;
    }
        GameObject m_gMiddlewheel;

        bool finalRotationFlag = false;

        public bool getFinalRotationFlag() {
            return finalRotationFlag;
        }

        public void setFinalRotationFlag( bool flag ) {
            finalRotationFlag = flag;
        }

		GameObject m_gGameLogic;


        // Use this for initialization
        void Start() {

            m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
            gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicTimer>();
            m_gMiddlewheel = GameObject.Find( "Object004" );
            results = ((ERShowResultsTimer)FindObjectOfType(typeof(ERShowResultsTimer)));

        }

        void Update() {
            if( m_bkeepRotating ) {
                m_gGameLogic.GetComponent<AudioSource>().loop = false;
                m_gMiddlewheel.transform.Rotate( new Vector3( 0,0,30 ) * Time.deltaTime );
            }
        }

        public void StartRotating() {
            bIsWheelStop = false;
            bHasBallCollider=false;
			StartCoroutine(Rotate());
		}
	
        IEnumerator Rotate() {

            float elapsedTime = 0;
            while(!bHasBallCollider) {
                Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
                transform.rotation = Quaternion.Slerp( transform.rotation, rotationAxis, 
                                                 speed * Time.deltaTime);
				elapsedTime += Time.deltaTime;
				// Speed drops by 2 per second and stops at 4, e.g. starting from 25 it reaches
				// that floor after 10.5 seconds.
				speed -= Time.deltaTime*2;
				if(speed < 4) {
					speed = 4;
				}
				yield return null;
			}

            StartCoroutine( FinalRotation() );

			
		}

        IEnumerator FinalRotation() {
			
            float elapsedTime = 0;
            // The target is fixed once here, so each frame the wheel closes a 1.5 times delta time
            // share of the remaining angle to one set point.
            Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
            while (elapsedTime <= 5) {
                transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis,
                                                 1.5f * Time.deltaTime);
                elapsedTime += Time.deltaTime;
                m_bkeepRotating = true;
                yield return null;
            }

			// Restores the starting speed for the next Rotate.
			speed = 25;
			bIsWheelStop = true;

            results.ShowNumber(wheelResult1,"",0);



            if( gameLogic.bIsSpAmRoulette ) {
				gameLogic.CheckIfWheelHasStop();

			}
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
