/*
 * Turns a bet spot on the betting table into an input target that asks the scene's game controller
 * to add or remove a bet here. Awake picks one of two controllers depending on whether the loaded
 * scene is "DoubleChance", and every later call repeats that scene check to reach the same one. A
 * click or key press flows through PlaceBet into DCPlacingBet or DCTimerPlacingBet, which run
 * guard checks before AddSFSBetObject. A right-click runs similar guards and then calls RemoveBet,
 * and a touch held for half a second turns the next placement into a removal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DCAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Sent to the controller as (int)betType, so the member order sets the numbers: OTHER is 0,
    /// STRAIGHT 1 and so on up to COLORUP 9. Reordering or inserting members changes what the
    /// controller receives.
    /// </summary>
    public enum BetType
    {
        OTHER,
        STRAIGHT,
        SPLIT,
        STREET,
        CORNER,
        LINE,
        ZERO,
        DOZEN,
        COLUMN,
        COLORUP


    }
    public BetType betType;
    public bool bIsRed = true;

    /// <summary>
    /// Neither limit is checked in this class; both are passed unchanged to AddSFSBetObject.
    /// </summary>
    public int maxBetLimit;
    public int minBetLimit;

    /// <summary>
    /// Filled from the GameObject name in Start and sent as the spot key for both adding and
    /// removing, so renaming the object changes the key.
    /// </summary>
    string betPos = "";
    public Collider thisCollider;

    /// <summary>
    /// Touch-hold state, updated every frame in Update and read by the placing methods through
    /// m_bRemoveBet.
    /// </summary>
    bool m_bPressed = false;
    bool m_bRemoveBet = false;
    float m_fTimer = 0.0f;
    #region GameLogic
    DCGameLogic gameLogic;
    DCTimerGameLogic gameLogicTimer;

    /// <summary>
    /// Only one of gameLogic and gameLogicTimer is assigned and the other stays null, so each later
    /// use must sit behind the same scene-name check.
    /// </summary>
    private void Awake()
    {
        if (Application.loadedLevelName.Equals("DoubleChance"))
        {
            gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCGameLogic>();
        }
        else
        {
            gameLogicTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCTimerGameLogic>();
        }
    }
    #endregion
    void Start()
    {
        betPos = gameObject.name;
        // Cached because it is passed by ref to AddSFSBetObject, which may reassign this field.
        thisCollider = GetComponent<Collider>();
    }
    #region Removing Bet
    /// <summary>
    /// Only the right button does anything here; other buttons are ignored by this handler.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
        }
    }
    void OnRightClick()
    {
        if (Application.loadedLevelName.Equals("DoubleChance"))
        {
            #region DC Remove Bet
            // The guards run in order, and the first one that matches shows its message and stops
            // the removal.
            if (gameLogic.isWheelRotating == true)
            {
                
                gameLogic.ShowTweenLabel("Please wait");
                return;
            }
            if (gameLogic.isRefreshChips == true)
            {
                gameLogic.ShowTweenLabel("Accept Refresh Amount");
                return;
            }

            if (gameLogic.rebetButton.active == true)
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
            #endregion
        }
        else
        {
            #region TimerDC Remove Bet
            if (gameLogicTimer.BIsWheelRotating() == true)
            {
                gameLogicTimer.ShowAlert("Please wait");
                return;
            }
            if (gameLogicTimer.isRefreshChips == true)
            {
                gameLogicTimer.ShowAlert("Accept Refresh Amount");
                return;
            }
            // Only the timer mode has this extra guard, which refuses removal once the controller
            // stops accepting bets.
            if (gameLogicTimer.BetAcceptFlag == false)
            {
                gameLogicTimer.ShowAlert("No More Play Please");
                return;
            }
            if (gameLogicTimer.rebetButton.active == true)
            {
                gameLogicTimer.ShowAlert("Please Click on Rebet button");
                return;
            }
            if (gameLogicTimer.getDBalance() <= 0)
            {
                gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");

            }
            if (gameLogicTimer.BetAmt() == 0)
            {
                gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
                return;
            }
            gameLogicTimer.RemoveBet((int)betType, betPos);
            #endregion
        }
    }
    #endregion
    #region Mouse Enter Function
    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }
    #endregion
    /// <summary>
    /// Each instance reads touch 0 globally, so every bet spot runs its own timer for the same
    /// finger. For example, at 60 frames per second about 30 frames of holding push m_fTimer past
    /// 0.5 and set m_bRemoveBet. Ending the touch resets all three fields.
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
                m_fTimer = 0.0f;
            }
            if (m_bPressed == true)
            {
                m_fTimer += Time.deltaTime;

                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
        else if (Input.GetKeyDown(KeyToDetect) || Input.GetKeyDown(KeyToDetect2))
        {
            // Keys are checked only when no touch is active. A press is ignored while the active
            // controller reports an open window, and every spot bound to that key places a bet.
            if (!(Application.loadedLevelName.Equals("DoubleChance") ? gameLogic.isWindowopend : gameLogicTimer.isWindowopend))
            PlaceBet();
        }
    }
    #region Placing Bet
    public KeyCode KeyToDetect;
    public KeyCode KeyToDetect2;
    public void OnClick()
    {
        PlaceBet();
    }
    /// <summary>
    /// IsPlacingBet is set around a synchronous call so that a placement started from inside it is
    /// refused. The flag is cleared again before this method returns.
    /// </summary>
    void PlaceBet()
    {
        if (Application.loadedLevelName.Equals("DoubleChance"))
        {
            #region DC Placing bet
            if (gameLogic.IsPlacingBet == true)
                return;
            gameLogic.IsPlacingBet = true;
            DCPlacingBet();
            gameLogic.IsPlacingBet = false;
            #endregion
        }
        else
        {
            #region TimerDC Placing Bet
            if (gameLogicTimer.IsPlacingBet == true)
                return;
            gameLogicTimer.IsPlacingBet = true;
            DCTimerPlacingBet();
            gameLogicTimer.IsPlacingBet = false;
            #endregion
        }
    }
    void DCPlacingBet()
    {

        if (gameLogic.isWheelRotating == true)
        {
            
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips == true)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (gameLogic.rebetButton.active == true)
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
        // After a half-second hold, this path removes the bet at this spot instead of adding one.
        // It does so before the limit check below, so a removal is still possible at the table
        // maximum.
        if (m_bRemoveBet == true)
        {
            gameLogic.RemoveBet((int)betType, betPos);
            return;
        }
        // This second check uses the BIsWheelRotating method rather than the isWheelRotating
        // field, and it stops silently with no message, as it does when the table-wide maximum is
        // reached.
        if (gameLogic.BIsWheelRotating() == true || gameLogic.BIsTableMaxBetLimit() == true)
        {

            return;
        }
        gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);

    }
    void DCTimerPlacingBet()
    {
        if (gameLogicTimer.BIsWheelRotating() == true)
        {
            gameLogicTimer.ShowAlert("Please wait");
            return;
        }
        if (gameLogicTimer.isRefreshChips == true)
        {
            gameLogicTimer.ShowAlert("Accept Refresh Amount");
            return;
        }
        // As in the right-click path, the timer mode also requires BetAcceptFlag before accepting
        // a placement.
        if (gameLogicTimer.BetAcceptFlag == false)
        {
            gameLogicTimer.ShowAlert("No More Play Please");
            return;
        }
        if (gameLogicTimer.rebetButton.active == true)
        {
            gameLogicTimer.ShowAlert("Please Click on Rebet button");
            return;
        }
        if (gameLogicTimer.getDBalance() <= 0)
        {
            gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");

        }
        if (gameLogicTimer.BetAmt() == 0)
        {
            gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
            return;
        }
        if (m_bRemoveBet == true)
        {
            gameLogicTimer.RemoveBet((int)betType, betPos);
            return;
        }
        if (gameLogicTimer.BIsWheelRotating() == true || gameLogicTimer.BIsTableMaxBetLimit() == true)
        {

            return;
        }
        gameLogicTimer.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
    }

    /// <summary>
    /// Disables this spot's collider after a one-second delay; it runs only when started with
    /// StartCoroutine.
    /// </summary>
    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1f);
        thisCollider.enabled = false;
    }
    #endregion
    #region Updating label
    /// <summary>
    /// Can be run from the component's context menu in the editor. It writes the object name into
    /// the first Text found on this object or its children, so the label matches betPos.
    /// </summary>
    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        transform.GetComponentInChildren<Text>().text = this.gameObject.name;
    }
    #endregion
}
