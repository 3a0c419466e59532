/*
 * Spins the wheel and reports the result. StartRotating runs Rotate, which eases the wheel toward
 * 20 degrees ahead each frame while speed falls by 2 per second down to 4, until the ball enters
 * this trigger. FinalRotation then eases toward a fixed 150 degree target for 3 s, sets
 * bIsWheelStop, shows the number stored by SetResult, and in SpAm mode calls CheckIfWheelHasStop.
 * The static m_bkeepRotating, once set, keeps "Object004" turning at 30 degrees per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpAmBaseRotationTimer : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public SpAmShowResultsTimer results;
    bool bHasBallCollider;
    /// <summary>
    /// The field is static, so it is shared by all instances. OnDestroy clears it so a reloaded
    /// scene starts with the middle wheel still.
    /// </summary>
    public static bool m_bkeepRotating = false;
    int wheelResult1;
    SpAmGameLogicTimer gameLogic;

    GameObject m_gMiddlewheel;

    bool finalRotationFlag;

    GameObject m_gGameLogic;
    public bool getFinalRotationFlag()
    {
        return finalRotationFlag;
    }
    public void setFinalRotationFlag(bool flag)
    {
        finalRotationFlag = flag;
    }
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    // Use this for initialization
    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogicTimer>();
        // This looks up the object by name; if it is missing, Update throws once m_bkeepRotating
        // turns true.
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (SpAmShowResultsTimer)FindObjectOfType(typeof(SpAmShowResultsTimer));
    }

    // Update is called once per frame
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
        bIsWheelStop = false;
        bHasBallCollider = false;
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float elapsedTime = 0f;
        while (!bHasBallCollider)
        {
            // The target is recomputed every frame, so it is never reached. At speed 20 and 60 fps
            // each frame covers a third of the 20 degrees (about 6.7 degrees), and speed reaches
            // its floor of 4 after 8 s.
            Quaternion rotationAxis = Quaternion.AngleAxis(20f, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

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
        // The target is fixed once, so the motion slows down: each frame covers 1.2*deltaTime of
        // the remaining angle.
        Quaternion rotationAxis = Quaternion.AngleAxis(150f, Vector3.up) * transform.rotation;
        while (elapsedTime <= 3f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;

            yield return null;
        }
        // Speed is restored to 20 so the next Rotate starts fast again.
        speed = 20f;
        bIsWheelStop = true;
        // SetResult must have been called before this point, or the default 0 is shown.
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
