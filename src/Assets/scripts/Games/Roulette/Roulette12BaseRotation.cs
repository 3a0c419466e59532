/*
 * Spins the outer wheel and reports the result. StartRotating runs Rotate, which eases the wheel
 * forward and decays its speed until the ball enters this collider. FinalRotation then coasts for
 * 5 seconds and raises the shared static flag that makes FixedUpdate turn the middle wheel. At the
 * end it shows the number stored by SetResult and tells Roulette12GameLogic the wheel has stopped,
 * so SetResult has to be called before the coast ends.
 */
using UnityEngine;
using System.Collections;


public class Roulette12BaseRotation : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public Roulette12ShowResults results;

    private bool bHasBallCollider;
    int wheelResult1;


    Roulette12GameLogic gameLogic;

    GameObject m_gMiddlewheel;
    GameObject m_gGameLogic;

    public static bool m_bkeepRotating = false;

    void OnDestroy()
    {
        // The flag is static and outlives this object, so destroying the object clears it.
        m_bkeepRotating = false;
    }


    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<Roulette12GameLogic>();
        m_gMiddlewheel = GameObject.Find("Object004");

        results = (Roulette12ShowResults)FindObjectOfType(typeof(Roulette12ShowResults));
    }


    void FixedUpdate()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 40 * Time.deltaTime);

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

        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            // At speed 30 and 60 fps, t is 0.5, so about 10 of the 20 degrees are covered per
            // frame. Speed falls by 2 per second down to a floor of 4, which takes 13 s starting
            // from 30.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.smoothDeltaTime);
            elapsedTime += Time.deltaTime;
            speed -= Time.deltaTime * 2;
            if (speed < 4)
                speed = 4;
            yield return null;
        }
        StartCoroutine(FinalRotation());
    }

    IEnumerator FinalRotation()
    {
        float elapsedTime = 0;
        // The target is fixed once. At 60 fps each frame covers 1% of the remaining angle, so
        // about 143 of the 150 degrees are turned in the 5 s.
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
        while (elapsedTime <= 5f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 0.6f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            yield return null;
        }
        // Restores the starting speed for the next spin.
        speed = 30;
        bIsWheelStop = true;
        results.ShowNumber(wheelResult1, string.Empty, 0);

        gameLogic.CheckIfWheelHasStop();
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
