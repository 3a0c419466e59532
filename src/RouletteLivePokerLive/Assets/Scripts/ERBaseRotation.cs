/*
 * Spins the wheel base and reports the result. Rotate slerps toward 20 degrees ahead each frame
 * until a Player-tagged object enters this trigger. FinalRotation then eases toward a fixed
 * 150-degree target for 3 seconds. It also sets the static flag that makes Update turn the middle
 * wheel, and passes the number stored by SetResult to ERShowResults. wheelResult1 is read only at
 * that point, so SetResult must be called before the spin finishes.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ERBaseRotation : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public ERShowResults results;

    public static Boolean m_bkeepRotating = false;
    private bool bHasBallCollider;
    private int wheelResult1;
    private ERGameLogic gameLogic;
    private GameObject m_gMiddlewheel;
    private GameObject m_gGameLogic;

    void OnDestroy()
    {
        // The flag is static, so clearing it on destroy keeps a reloaded scene from starting with
        // the middle wheel turning.
        m_bkeepRotating = false;
    }

    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogic>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (ERShowResults)FindObjectOfType(typeof(ERShowResults));
    }

    void Update()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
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
        float elapsedTime = 0;
        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            // Speed falls by 2 per second with a floor of 4. For example, 25 becomes 15 after 5 s
            // and stays at 4 from 10.5 s on.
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
        // The target is fixed once before the loop, so each frame covers 1.2 * deltaTime of the
        // remaining gap and the wheel eases out.
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
        while (elapsedTime <= 3)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            yield return null;
        }
        // Resets speed so the next Rotate decays from 25 again.
        speed = 25;
        bIsWheelStop = true;
        results.ShowNumber(wheelResult1,string.Empty,0);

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
