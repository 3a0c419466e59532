/*
 * Spins the base wheel until the ball settles. StartRotating launches a coroutine that eases the
 * wheel toward 20 degrees ahead each frame, slowing to a floor speed, until a slot trigger sets
 * bHasBallCollider. A five-second final turn then sets bIsWheelStop, which the slot triggers wait
 * for before stopping the reels. RemoveColliders keeps only the winning slot collider active.
 */
using UnityEngine;
using System.Collections;

public class TW_BaseRotation : MonoBehaviour
{
    /// <summary>
    /// Access Gameobjects 
    /// </summary>
	public static TW_BaseRotation Instance;
    public Transform innerWheel = null;
    public BoxCollider[] childObjects = null;

    float speed;

    public bool bIsWheelStop;
    public bool bHasBallCollider;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Children are read in order, so child index i stands for slot number i.
        childObjects = new BoxCollider[innerWheel.transform.childCount];
        for (int i = 0; i < childObjects.Length; i++)
        {
            childObjects[i] = innerWheel.transform.GetChild(i).GetComponent<BoxCollider>();
        }
    }
    public void StartRotating()
    {
        bIsWheelStop = false;
        bHasBallCollider = false;
        StartCoroutine(Rotate());
        speed = 15f;
    }

    IEnumerator Rotate()
    {
        float elapsedTime = 0;
        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20f, Vector3.up) * transform.rotation;
            // At speed 15 and 60 fps, t is 0.25, so the wheel moves about 5 of the 20 degrees per
            // frame. Speed drops by TwSpeedReduce per second while above TwFixWheelSpeed.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            if (speed > Constraints.TwFixWheelSpeed)
            {
                speed -= Time.deltaTime * Constraints.TwSpeedReduce;
            }
            yield return null;
        }
        StartCoroutine(FinalRotation());
    }

    IEnumerator FinalRotation()
    {
        float elapsedTime = 0;
        // The target is fixed once, so the wheel eases in shrinking steps toward 80 degrees ahead
        // over five seconds.
        Quaternion rotationAxis = Quaternion.AngleAxis(80f, Vector3.up) * transform.rotation;
        while (elapsedTime <= 5f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        speed = 15f;
        bIsWheelStop = true;
    }

    public void RemoveColliders(int reelitemNum)
    {
        for (int i = 0; i < childObjects.Length; i++)
        {
            // An index outside the child range leaves every collider disabled.
            if (i != reelitemNum)
            {
                if (childObjects[i].enabled)
                {
                    childObjects[i].enabled = false;
                }
            }
            else
            {
                if (!childObjects[i].enabled)
                    childObjects[i].enabled = true;
            }
        }
    }
}
