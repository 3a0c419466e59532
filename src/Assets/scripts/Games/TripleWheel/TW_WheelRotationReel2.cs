/*
 * Spins the second reel the same way as the third, easing 20 degrees ahead per frame until
 * isReel2Stop is set elsewhere. Its speed decays while it is above Constraints.TwFixWheelSpeed and
 * the base wheel has not stopped, and it is pinned at 2.5 once isReel2ReadytoStop is set.
 * TW_WheelRotation watches isReel2Stop to settle reel 3. The class also holds a table of pocket
 * angles and a wheel number order of the same length, plus RemoveColliders for keeping one pocket
 * collider active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class TW_WheelRotationReel2 : MonoBehaviour
{
    public static TW_WheelRotationReel2 Instance;

    public float wheelSpeed;
    public bool isReel2Stop;
    public bool isReel2ReadytoStop;
    public int numberToStop;

    public Transform innerWheel;
    private BoxCollider[] childObjects;

    [SerializeField]
    Transform basePosition;

    /// <summary>
    /// One angle per pocket, 37 in all.
    /// </summary>
    public float[] StoreWheelPos = new float[37];

    /// <summary>
    /// The numbers 0 to 36, each once, in European single-zero wheel order. Same length as
    /// StoreWheelPos.
    /// </summary>
    public int[] StoreWheelNum = new int[]
    {
        0,32,15,19,4,21,2,25,17,34,6,27,13,36,11,30,8,23,10,5,24,16,33,1,20,14,31,9,22,18,29,7,28,12,35,3,26        
    };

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
            // The loop indexes the 37-slot array, so innerWheel can have at most 37 children. The
            // values read here are quaternion y components and are replaced just below.
            StoreWheelPos[i] = childObjects[i].transform.localRotation.y;
        }

        // Each angle is the index times 9.73 degrees. For example, slot 12 is 116.76 and slot 36
        // is 350.28.
        StoreWheelPos[0] = 0;
        StoreWheelPos[1] = 9.73f;
        StoreWheelPos[2] = 19.46f;
        StoreWheelPos[3] = 29.19f;
        StoreWheelPos[4] = 38.92f;
        StoreWheelPos[5] = 48.65f;
        StoreWheelPos[6] = 58.38f;
        StoreWheelPos[7] = 68.11f;
        StoreWheelPos[8] = 77.84f;
        StoreWheelPos[9] = 87.57f;
        StoreWheelPos[10] = 97.3f;
        StoreWheelPos[11] = 107.03f;

        StoreWheelPos[12] = 116.76f;
        StoreWheelPos[13] = 126.49f;
        StoreWheelPos[14] = 136.22f;
        StoreWheelPos[15] = 145.95f;
        StoreWheelPos[16] = 155.68f;
        StoreWheelPos[17] = 165.41f;
        StoreWheelPos[18] = 175.14f;
        StoreWheelPos[19] = 184.87f;
        StoreWheelPos[20] = 194.6f;
        StoreWheelPos[21] = 204.33f;
        StoreWheelPos[22] = 214.06f;
        StoreWheelPos[23] = 223.79f;

        StoreWheelPos[24] = 233.52f;
        StoreWheelPos[25] = 243.25f;
        StoreWheelPos[26] = 252.98f;
        StoreWheelPos[27] = 262.71f;
        StoreWheelPos[28] = 272.44f;
        StoreWheelPos[29] = 282.17f;
        StoreWheelPos[30] = 291.9f;
        StoreWheelPos[31] = 301.63f;
        StoreWheelPos[32] = 311.36f;
        StoreWheelPos[33] = 321.09f;
        StoreWheelPos[34] = 330.82f;
        StoreWheelPos[35] = 340.55f;

        StoreWheelPos[36] = 350.28f;
    }

    public void StartRotating()
    {
        isReel2Stop = false;
        isReel2ReadytoStop = false;
        StartCoroutine(Rotate());

    }

    IEnumerator Rotate()
    {

        do
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, rotationAxis, 
                wheelSpeed * Time.deltaTime);

            // Unlike reel 3, the base wheel stopping does not pin the speed. It keeps its last
            // value until isReel2ReadytoStop is set.
            if (wheelSpeed > Constraints.TwFixWheelSpeed && !TW_BaseRotation.Instance.bIsWheelStop)
            {
                
                wheelSpeed -= Time.deltaTime * Constraints.TwSpeedReduce;
            }
            else if (isReel2ReadytoStop)
            {
                wheelSpeed = 2.5f;
            }

            yield return null;

        } while (!isReel2Stop);
    }

    /// <summary>
    /// Same rule as reel 3: only the child at reelitemNum keeps its collider enabled, and any index
    /// out of range disables them all.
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
