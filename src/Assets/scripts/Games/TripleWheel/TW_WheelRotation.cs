/*
 * Spins the third reel. StartRotating clears the stop flags and runs Rotate, which eases the reel
 * 20 degrees ahead each frame by wheelSpeed times frame time until isReel3Stop is set elsewhere.
 * Its deceleration is tied to the second reel's stop flag, and RemoveColliders leaves only one
 * pocket collider active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class TW_WheelRotation : MonoBehaviour
{
    public static TW_WheelRotation Instance;

    public float wheelSpeed;
    public bool isReel3Stop;
    public bool isReel3ReadytoStop;
    public int numberToStop;
    public float angle;

    public Transform innerWheel;
    private BoxCollider[] childObjects;

    [SerializeField]
    Transform basePosition;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        childObjects = new BoxCollider[innerWheel.transform.childCount];
        for (int i = 0; i < childObjects.Length; i++)
        {
            childObjects[i] = innerWheel.transform.GetChild(i).GetComponent<BoxCollider>();
        }

    }

    public void StartRotating()
    {
        isReel3Stop = false;
        isReel3ReadytoStop = false;
        StartCoroutine(Rotate());
        
    }

    IEnumerator Rotate()
    {

        do
        {
                
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, rotationAxis, wheelSpeed * Time.deltaTime);

            // Speed decays by Constraints.TwSpeedReduce per second while it is above
            // Constraints.TwFixWheelSpeed and reel 2 still turns. Once reel 2 stops it is pinned
            // at 2.5, which is about 0.8 degrees per frame at 60 fps.
            if (wheelSpeed > Constraints.TwFixWheelSpeed && !TW_WheelRotationReel2.Instance.isReel2Stop)
            {
                wheelSpeed -= Time.deltaTime * Constraints.TwSpeedReduce;
            }
            else if (TW_WheelRotationReel2.Instance.isReel2Stop)
            {
                wheelSpeed = 2.5f;
            }

            yield return null;

        } while (!isReel3Stop);
        
    }

    /// <summary>
    /// Enables only the child collider at reelitemNum and disables the rest. An index outside the
    /// child range leaves every collider off.
    /// </summary>
    public void RemoveColliders(int reelitemNum)
    {
        for (int i = 0; i < childObjects.Length; i++)
        {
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
                {
                    childObjects[i].enabled = true;
                }
            }

        }
    }
}
