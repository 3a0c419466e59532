/*
 * Spins the wheel base until the ball enters its trigger, then eases it through a final turn and
 * reports the result. StartRotating launches Rotate. Each frame, Rotate slerps toward a 20-degree
 * turn about up, while speed falls by 2 per second down to a floor of 4. A Player-tagged collider
 * entering the trigger ends that loop. FinalRotation then slerps toward a 150-degree target for 3
 * seconds and sets the flag that makes Update turn Object004. It then resets speed to 20 and
 * passes the number stored by SetResult to ShowNumber, so SetResult must run before that point.
 */
using System.Collections;
using UnityEngine;

public class SpAmBaseRotation : MonoBehaviour
{
    public float speed;
    public SpAmShowResults results;
    bool bHasBallCollider;
    /// <summary>
    /// Static, so every instance shares it; it stays set until OnDestroy clears it.
    /// </summary>
    public static bool m_bkeepRotating = false;
    int wheelResult1;
    SpAmGameLogic gameLogic;

    GameObject m_gMiddlewheel;

    GameObject m_gGameLogic;
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogic>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (SpAmShowResults)FindObjectOfType(typeof(SpAmShowResults));
    }

    void Update()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
        }
    }
    public void StartRotating()
    {
        bHasBallCollider = false;
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20f, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);

            speed -= Time.deltaTime * 2.0f;
            if (speed < 4)
            {
                speed = 4;
            }

            yield return null;
        }

        StartCoroutine(FinalRotation());
    }
    IEnumerator FinalRotation()
    {
        float elapsedTime = 0f;
        Quaternion rotationAxis = Quaternion.AngleAxis(150f, Vector3.up) * transform.rotation;
        while (elapsedTime <= 3f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;

            yield return null;
        }
        speed = 20f;
        results.ShowNumber(wheelResult1, string.Empty, 0);

        if (gameLogic.bIsSpAmRoulette)
        {
            gameLogic.CheckIfWheelHasStop();
        }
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
        }
    }
}
