/*
 * Drives the ball through a triple-wheel spin. BallSpinAction resets the ball and starts the base
 * wheel and both reel wheels. FixedUpdate then orbits the ball while slowing it. SetPosition runs
 * once the result is known: it turns gravity on and leaves only each wheel's winning collider
 * enabled. The slot trigger scripts later clear isBallMovementStoped and call GetResults, which
 * forwards numbers to the results display and asks the game logic to check the stop once a
 * third-reel result is given.
 */
using UnityEngine;

public class TW_BallSpinManager : MonoBehaviour
{
    /// <summary>
    /// Access Gameobjects 
    /// </summary>
	public static TW_BallSpinManager Instance;


    [Header("Ball info")]
    [SerializeField]
    public Transform centerOfBallGo;
    public float ballSpeed;
    public int numberToStop;
    public Rigidbody ballRB;
    [SerializeField]
    private Transform _ball;
    public bool isBallMovementStoped;

    private Vector3 ballPosition;

    [Header("Highlight wheel number")]
    public GameObject[] childshowHilightWheel = null;

    [Header("Access Scripts")]
    [SerializeField]
    private TW_GameLogic gameLogic;
    [SerializeField]
    private TW_BaseRotation TwBWRotation;
    [SerializeField]
    private TW_ShowResults TwResults;


    void Awake()
    {
        // A static reference read by the slot trigger scripts; the last instance to wake replaces
        // it.
        Instance = this;
    }

    void Start()
    {
        CommonDeactiveHilightUI();
        // Start position saved once and restored at every spin.
        ballPosition = _ball.transform.position;
    }

    void FixedUpdate()
    {
        if (isBallMovementStoped)
        {
            // While the flag is true, the ball orbits each physics step by ballSpeed degrees about
            // the downward axis. Speed falls by 2 per second while above 0.6, so from 5 it needs
            // about 2.2 seconds. The slot triggers only catch the ball below 1.1.
            _ball.RotateAround(centerOfBallGo.position, -Vector3.up, ballSpeed);
            if (ballSpeed > 0.6f)
            {
                ballSpeed -= Time.deltaTime * 2f;
            }
        }
    }

    /// Call When actual request come
    public void BallSpinAction()
    {
        Constraints.PlayAudio(Constraints.SpinAudioClip);
        StartCoroutine(Constraints.StopAudio(Constraints.TW_waittoStopSpinAudio));
        isBallMovementStoped = true;
        ballSpeed = Constraints.TwBallSpeed;
        // Reparenting here undoes the parenting to a wheel slot from the previous spin. Gravity
        // stays off, so only the scripted orbit moves the ball.
        _ball.parent = this.transform;
        _ball.localScale = new Vector3(1, 1, 1);
        _ball.position = ballPosition;
        _ball.rotation = Quaternion.identity;
        ballRB.useGravity = false;
        ballRB.freezeRotation = false;
        TwBWRotation.StartRotating();

        TW_WheelRotation.Instance.StartRotating();
        TW_WheelRotation.Instance.wheelSpeed = Constraints.TwWheel_3_RotationSpeed;

        TW_WheelRotationReel2.Instance.StartRotating();
        TW_WheelRotationReel2.Instance.wheelSpeed = Constraints.TwWheel_2_RotationSpeed;

        TwResults.AddPreviousResultToText();
        // Counter bumped after the previous result is pushed into the display text.
        TwResults.showResultsUI.prevMsgCount++;
        CommonDeactiveHilightUI();
    }

    public void CommonDeactiveHilightUI()
    {
        for (int i = 0; i < childshowHilightWheel.Length; i++)
        {
            if (childshowHilightWheel[i].activeSelf)
                childshowHilightWheel[i].SetActive(false);
        }
    }

    /// Call when response come and set ball position action
    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;
        ballRB.useGravity = true;
        // The base wheel keeps only the target number's collider. Each reel keeps its own
        // numberToStop, which must already be set on the reel instances.
        TW_BaseRotation.Instance.RemoveColliders(numberToStop);
        TW_WheelRotation.Instance.RemoveColliders(TW_WheelRotation.Instance.numberToStop);
        TW_WheelRotationReel2.Instance.RemoveColliders(TW_WheelRotationReel2.Instance.numberToStop);
        Debug.Log(numberToStop + "\t" + TW_WheelRotationReel2.Instance.numberToStop + "\t" + TW_WheelRotation.Instance.numberToStop);

    }

    /// Store Result in Show results UI
    public void GetResults(int reel1 = -1, int reel2 = -1, int reel3 = -1)
    {
        // Ignored while the ball still orbits; the base wheel number always comes from
        // numberToStop.
        if (!isBallMovementStoped)
        {
            TwResults.GetResultToShowOnText(numberToStop, reel2, reel3);

            // Only the final call, made when reel three stops, passes a third value and triggers
            // the game logic check.
            if (reel3 > -1)
                gameLogic.CheckIfWheelHasStop();
        }
    }
}
