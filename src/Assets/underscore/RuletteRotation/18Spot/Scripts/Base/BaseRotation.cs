/*
 * Spins the wheel and passes on the result display. StartRotating runs Rotate, which eases the
 * wheel toward a point 20 degrees ahead on every frame while speed decays, until the ball enters
 * this trigger. FinalRotation then eases toward 150 degrees past that moment's angle for about 3
 * seconds. It also sets the static m_bkeepRotating, so Update keeps turning the middle wheel, then
 * restores speed to 25 and raises bIsWheelStop. SetResult stores the number that
 * ShowResultAnimSprite later passes to SpAm18ShowResults.
 */
using UnityEngine;
using System.Collections;

public class SpAm18BaseRotation : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public SpAm18ShowResults results;
    private bool bHasBallCollider;
    private int wheelResult1;
    private SpAm18GameLogic gameLogic;
    /// <summary>
    /// Static, so it survives this object; OnDestroy clears it so that a new wheel starts idle.
    /// </summary>
    public static bool m_bkeepRotating = false;
    private GameObject m_gMiddlewheel;
    private GameObject m_gGameLogic;

    void OnDestroy()
    {
        m_bkeepRotating = false;
    }

    // Use this for initialization
    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAm18GameLogic>();
        results = (SpAm18ShowResults)GameObject.FindObjectOfType(typeof(SpAm18ShowResults));
        // The middle wheel is found by the scene object name "Object004".
        m_gMiddlewheel = GameObject.Find("Object004");
    }

    // Update is called once per frame
    void Update()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            // Turns the middle wheel by 30 degrees per second around its forward axis.
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30f * Time.deltaTime);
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
        float elapsedTime = 0f;
        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            // Speed falls by 2 per second and is held at 4; starting from 25, it reaches the floor
            // after 10.5 seconds.
            speed -= Time.deltaTime * 2;
            if (speed < 4)
            {
                speed = 4f;
            }
            yield return null;
        }
        StartCoroutine(FinalRotation());
    }

    IEnumerator FinalRotation()
    {
        float elapsedTime = 0f;
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
        while (elapsedTime <= 3)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            yield return null;
        }
        speed = 25f;
        bIsWheelStop = true;
    }

    public void SetResult(int num)
    {
        wheelResult1 = num;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            bHasBallCollider = true;
            // The ball's parent is the ball speed manager, so this halts its speed as the wheel
            // starts its final turn.
            other.transform.parent.GetComponent<SpAm18BallSpeedManager>().speed = 0.0f;
        }
    }

    public void ShowResultAnimSprite()
    {
        results.ShowNumber(wheelResult1, "", 0);
    }
}
