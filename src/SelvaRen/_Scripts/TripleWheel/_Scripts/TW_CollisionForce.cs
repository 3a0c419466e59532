/*
 * Sits on each numbered wheel slot and settles the spin through trigger events. When the slowed
 * ball reaches the slot named after the target number, the ball is parented to the slot and the
 * base result is reported. While the ball stays, it decides when reel two and then reel three may
 * stop. CommonCollider, run on enter, stay and exit, snaps each reel to the angle lining its
 * result up with the ball and reports results. Progress is shared through singleton flags on the
 * spin manager, base wheel and reels.
 */
using UnityEngine;

public class TW_CollisionForce : MonoBehaviour
{
    TW_BallSpinManager BallManager;
    TW_WheelRotationReel2 reel2;
    TW_WheelRotation reel3;
    float twoObjDistance;
    float twoObjDistance1;

    /// <summary>
    /// Reel-two yaw nudges for enter, stay and exit in that order; wheelAdjust1 holds reel three's.
    /// </summary>
    float[] wheelAdjust = new float[3];
    float[] wheelAdjust1 = new float[3];

    public GameObject testGo;

    void Start()
    {
        BallManager = TW_BallSpinManager.Instance;
        reel2 = TW_WheelRotationReel2.Instance;
        reel3 = TW_WheelRotation.Instance;

        wheelAdjust[0] = 7.3f;
        wheelAdjust[1] = 6.5f;
        wheelAdjust[2] = -7.3f;

        wheelAdjust1[0] = 7.8f;
        wheelAdjust1[1] = 6.5f;
        wheelAdjust1[2] = -7.8f;
    }

    void Update()
    {
    }

    void OnTriggerStay(Collider other)
    {
        // The slot name must equal the target number as text: a slot named "17" catches the ball
        // only when numberToStop is 17.
        if (other.tag == Constraints.PlayerBallTag && BallManager.numberToStop.ToString() == transform.name && BallManager.ballSpeed < 1.1f)
        {
            BallManager.isBallMovementStoped = false;
            other.transform.parent = this.transform;
            // Pins the ball onto the slot's first child so it rides with the wheel.
            other.transform.position = this.transform.GetChild(0).position;
            if (!reel2.isReel2Stop)
            {
                TW_CloseCam.Instance.SetCamPosition(this.transform.position);
            }
            // Only the first stay reports the base result. The flag is set true at the end of this
            // block, which also ends the base wheel's spin loop.
            if (!TW_BaseRotation.Instance.bHasBallCollider)
            {
                BallManager.ballRB.freezeRotation = true;
                BallManager.GetResults(BallManager.numberToStop);
            }

            // Reel two becomes ready when its target slot is over 10 units away with a negative
            // cross-product y, or lies at positive x in this slot's local space.
            if (!reel2.isReel2Stop && TW_BaseRotation.Instance.bIsWheelStop && !reel2.isReel2ReadytoStop)
            {
                twoObjDistance1 = Vector3.Distance(this.gameObject.transform.position, reel2.innerWheel.GetChild(reel2.numberToStop).transform.position);
                int dir1 = Vector3.Cross(this.gameObject.transform.position, reel2.innerWheel.GetChild(reel2.numberToStop).transform.position).y < 0 ? -1 : 1;

                if (twoObjDistance1 > 10 && dir1 == -1)
                {
                    reel2.isReel2ReadytoStop = true;
                }

                Vector3 FinalPos = this.transform.InverseTransformPoint(reel2.innerWheel.GetChild(reel2.numberToStop).transform.position);
                float dis = Vector3.Distance(this.gameObject.GetComponent<BoxCollider>().bounds.center, reel2.innerWheel.GetChild(reel2.numberToStop).GetComponent<BoxCollider>().bounds.center);
                if (FinalPos.x > 0)
                {
                    reel2.isReel2ReadytoStop = true;
                }
            }
            if (reel2.isReel2Stop && !reel3.isReel3ReadytoStop)
            {
                // Reel three becomes ready once its target slot is more than 8 units from this
                // slot.
                twoObjDistance = Vector3.Distance(this.gameObject.transform.position, reel3.innerWheel.GetChild(reel3.numberToStop).transform.position);
                if (twoObjDistance > 8)
                {
                    reel3.isReel3ReadytoStop = true;
                }
            }
            TW_BaseRotation.Instance.bHasBallCollider = true;
        }

        // Runs for every collider, because the reels are matched in CommonCollider by their own
        // tags.
        CommonCollider(other, wheelAdjust[1], wheelAdjust1[1]);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == Constraints.PlayerBallTag && BallManager.numberToStop.ToString() == transform.name && BallManager.ballSpeed < 1.1f)
        {
            BallManager.isBallMovementStoped = false;
            other.transform.parent = this.transform;
            other.transform.position = this.transform.GetChild(0).position;
        }
        CommonCollider(other, wheelAdjust[0], wheelAdjust1[0]);
    }

    void OnTriggerExit(Collider other)
    {
        CommonCollider(other, wheelAdjust[2], wheelAdjust1[2]);
    }

    private void CommonCollider(Collider other, float val, float val1)
    {
        // Reel two stops when its tagged collider touches this slot after the base wheel has
        // stopped; isReel2Stop keeps this to once.
        if (!reel2.isReel2Stop && TW_BaseRotation.Instance.bIsWheelStop && other.tag == Constraints.Reel2Tag)
        {
            reel2.transform.localEulerAngles = new Vector3(reel2.transform.localEulerAngles.x, reel2.transform.localEulerAngles.y + val, reel2.transform.localEulerAngles.z);

            int outernum = -1;
            int innernum = -1;
            int finalnum = -1;
            float adjustzxs = 0;

            // Finds where the ball's number and the reel's number sit in StoreWheelNum. Their
            // difference indexes StoreWheelPos as an offset from the base wheel's yaw: positions 5
            // and 2 give plus StoreWheelPos[3], while 2 and 5 give minus StoreWheelPos[3].
            for (int i = 0; i < reel2.StoreWheelNum.Length; i++)
            {
                if (reel2.StoreWheelNum[i] == BallManager.numberToStop)
                    outernum = i;
                if (reel2.StoreWheelNum[i] == reel2.numberToStop)
                    innernum = i;
            }
            finalnum = outernum - innernum;
            if (finalnum > 0)
                adjustzxs = TW_BaseRotation.Instance.transform.localEulerAngles.y + reel2.StoreWheelPos[finalnum];
            else
            {
                finalnum = Mathf.Abs(finalnum);
                adjustzxs = TW_BaseRotation.Instance.transform.localEulerAngles.y - reel2.StoreWheelPos[finalnum];
            }

            reel2.transform.localEulerAngles = new Vector3(reel2.transform.localEulerAngles.x, adjustzxs,
                                                 reel2.transform.localEulerAngles.z);

            BallManager.GetResults(BallManager.numberToStop, reel2.numberToStop);
            reel2.isReel2Stop = true;
        }
        // Reel three additionally needs reel two stopped and its ready flag set from the stay
        // handler. It reuses reel two's number and offset tables.
        if (!reel3.isReel3Stop && reel2.isReel2Stop && other.tag == Constraints.Reel3Tag && reel3.isReel3ReadytoStop)
        {
            reel3.transform.localEulerAngles = new Vector3(reel3.transform.localEulerAngles.x, reel3.transform.localEulerAngles.y + val1, reel3.transform.localEulerAngles.z);
           
            int outernum = -1;
            int innernum = -1;
            int finalnum = -1;
            float adjustzxs = 0;
            for (int i = 0; i < reel2.StoreWheelNum.Length; i++)
            {
                if (reel2.StoreWheelNum[i] == BallManager.numberToStop)
                    outernum = i;
                if (reel2.StoreWheelNum[i] == reel3.numberToStop)
                    innernum = i;
            }
            finalnum = outernum - innernum;
            if (finalnum > 0)
                adjustzxs = TW_BaseRotation.Instance.transform.localEulerAngles.y + reel2.StoreWheelPos[finalnum];
            else
            {
                finalnum = Mathf.Abs(finalnum);
                adjustzxs = TW_BaseRotation.Instance.transform.localEulerAngles.y - reel2.StoreWheelPos[finalnum];
            }

            reel3.transform.localEulerAngles = new Vector3(reel3.transform.localEulerAngles.x, adjustzxs,
                                                 reel3.transform.localEulerAngles.z);

            // This three-value call lets the spin manager trigger the game logic check. Then the
            // ball's number highlight turns on, and reel three is marked stopped so the block runs
            // once.
            BallManager.GetResults(BallManager.numberToStop,reel2.numberToStop, reel3.numberToStop);
            BallManager.childshowHilightWheel[BallManager.numberToStop].SetActive(true);
            reel3.isReel3Stop = true;
        }
    }
}
