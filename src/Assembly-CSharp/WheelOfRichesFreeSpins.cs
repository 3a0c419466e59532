/*
 * Spins the free-spins wheel and stops it on a segment labelled with the current spin count. Awake
 * groups the marker children of NumberPositions by name and disables their colliders. RotateWheel
 * spins for about five seconds and then starts FinalRotation. FinalRotation enables the collider
 * of one randomly chosen marker for the SpinsCount label and keeps turning until ShowResult is
 * true. It then reports to freespinsLogic and resets the wheel's rotation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class WheelOfRichesFreeSpins : MonoBehaviour
{
    public Transform NumberPositions;
    public Transform[] childObjects;
    public Transform basePos;
    public Transform stopPos;
    private Transform postoStop;
    private Quaternion initRotation;

    /// <summary>
    /// Several markers may share a name, so each name maps to a list of positions.
    /// </summary>
    private Dictionary<string, List<Transform>> dictNumbers;
    public WheelOfRichesFreeSpinsLogic freespinsLogic;

    public float spinningSpeed = 15.0f;

    public int SpinsCount { get; set; }

    void Awake()
    {
        dictNumbers = new Dictionary<string, List<Transform>>();
        for (int i = 0; i < NumberPositions.childCount; i++)
        {
            List<Transform> list;
            Transform pos = NumberPositions.GetChild(i);
            if (!dictNumbers.TryGetValue(pos.name, out list))
            {
                dictNumbers.Add(pos.name, list = new List<Transform>());
            }
            list.Add(pos);

            // Colliders stay off so that only the marker chosen in FinalRotation can register.
            BoxCollider col = pos.GetComponent<BoxCollider>();
            if (col != null)
                col.enabled = false;
        }

        initRotation = gameObject.transform.rotation;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartRotating()
    {
        StartCoroutine(RotateWheel());
    }

    public bool StopRotation { get; set; }
    public bool ShowResult { get; set; }

    /// <summary>
    /// Speed drops by 1 per second from spinningSpeed, so the loop lasts about 5 s. The rotation
    /// rate Speed * 20 falls from 300 to about 200 degrees per second.
    /// </summary>
    IEnumerator RotateWheel()
    {
        freespinsLogic.PlaySound();
        float Speed = spinningSpeed;
        StopRotation = false;
        while (Speed >= spinningSpeed - 5)
        {
            Speed -= Time.deltaTime;
            transform.Rotate(Vector3.back, Speed * 20 * Time.deltaTime);

            yield return null;

        }

        StopRotation = true;

        StartCoroutine(FinalRotation(Speed));
    }

    IEnumerator FinalRotation(float speed)
    {
        // Throws if no marker is named after SpinsCount. One marker is picked at random when
        // several share the name.
        var listPos = dictNumbers[SpinsCount.ToString()];

        postoStop = listPos[UnityEngine.Random.Range(0, listPos.Count)];
        BoxCollider col = postoStop.GetComponent<BoxCollider>();
        if (col != null)
            col.enabled = true;

        ShowResult = false;

        // This class only sets ShowResult to false. The loop turns until ShowResult becomes true,
        // slowing toward about 20 degrees per second but never stopping.
        while (!ShowResult)
        {
            transform.Rotate(Vector3.back, speed * 20 * Time.deltaTime);

            if (speed > 1)
                speed -= Time.deltaTime;

            yield return null;
        }

        if (ShowResult)
        {
            freespinsLogic.StopSound();
            yield return new WaitForSeconds(2.0f);
            postoStop.GetComponent<BoxCollider>().enabled = false;
            freespinsLogic.CheckIfFreeSpinWheelHasStop();
        }

        // Restores the rotation saved in Awake, so each spin starts from the same orientation.
        gameObject.transform.rotation = initRotation;
    }
}
