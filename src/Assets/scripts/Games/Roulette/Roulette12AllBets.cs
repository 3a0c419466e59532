/*
 * Turns a table bet spot into a tap target. OnClick either places or removes a chip through the
 * shared Roulette12GameLogic, after a run of guards: wheel spinning, refresh pending, rebet
 * pending and no chip selected. Update watches the first touch, and holding it for half a second
 * switches the next click from adding to removing. RCRemoveBet runs the same guards but always
 * removes. In every call the game object's name is the bet position key and the enum value is the
 * bet type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Roulette12AllBets : MonoBehaviour
{
    /// <summary>
    /// Values are sent as ints. OTHER is 0, STRAIGHT is 1 and each later member counts up by one,
    /// so SPLIT is 2 and COLORUP is 9.
    /// </summary>
    public enum BetType
    {
        OTHER,
        STRAIGHT = 1,
        SPLIT,
        STREET,
        CORNER,
        ZERO,
        LINE ,
        DOZEN,
        COLUMN,
        COLORUP
    }
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    Roulette12GameLogic gameLogic;
    private string betPos;
    public Collider thisCollider;

    private bool m_bPressed = false;
    private bool m_bRemoveBet = false;
    private float m_fTimer = 0;

    public bool bIsRed = true;

    void Awake()
    {
        // An object tagged GameController carrying Roulette12GameLogic has to exist when this spot
        // wakes, or every later call fails.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<Roulette12GameLogic>();

    }

    void Start()
    {
        betPos = gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    public void OnClick()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        // Only a label is shown here, and execution still reaches the chip check below.
        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }


        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }



        // remove bet, by long pressing on the bet.

        if (m_bRemoveBet)
        {
            // Set by Update after a long press, so the bet is removed instead of another chip
            // being added.
            gameLogic.RemoveBet((int)betType, betPos);
            return;
        }


        if (gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit())
        {
            return;
        }
        // Hands the game logic the type as an int, the name key, this spot's world position and
        // collider, and this spot's own min and max limits.
        gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
    }

    /// <summary>
    /// A touch held for 0.5 s of summed frame time sets m_bRemoveBet, which is about 30 frames at
    /// 60 fps. Releasing clears the flag and the timer. Only touch 0 is read, so mouse input never
    /// changes these flags.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }
            if (t.phase == TouchPhase.Ended)
            {
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0;

            }

            // On the frame the touch ends m_bPressed has just been cleared, so the timer does not
            // grow on release.
            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
    }

    //remove bet method on right click

    public void RCRemoveBet()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }

        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }
        gameLogic.RemoveBet((int)betType, betPos);
    }

    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1);
        thisCollider.enabled = false;
    }

    /// <summary>
    /// ContextMenu lets this run from the Inspector, copying the object's name (the bet key) into
    /// its child Text label.
    /// </summary>
    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        transform.GetComponentInChildren<UnityEngine.UI.Text>().text = gameObject.name;
    }
}
