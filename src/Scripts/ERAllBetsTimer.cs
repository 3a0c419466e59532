/*
 * Turns a click on a table bet area into a bet request to ERGameLogicTimer, or into a bet removal
 * when the touch has been held long enough. Awake finds the game logic on the
 * GameController-tagged object, and Start takes the object's name as the bet position key. OnClick
 * checks wheel, refresh, bet-window, rebet and chip state in order, showing a label and stopping
 * at the first one that blocks. Update times the first screen touch to set the long-press flag
 * that OnClick reads, and RCRemoveBet runs the same checks but removes instead of adding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X;
using Sfs2X.Util;
public class ERAllBetsTimer : MonoBehaviour {


    /// <summary>
    /// Cast to int when sent, so member order sets each value, e.g. STRAIGHT is 1 and COLUMN is 8.
    /// </summary>
    public enum BetType{
        OTHER = 0,
        STRAIGHT,
        SPLIT,
        STREET,
        CORNER,
        ZERO,
        LINE,
        DOZEN,
        COLUMN,
        COLORUP,


    }
    public BetType betType = BetType.OTHER;
    public bool bIsRed = true;
    /// <summary>
    /// Both limits go unchanged to AddSFSBetObject together with the bet.
    /// </summary>
    public int maxBetLimit;
    public int minBetLimit;
    private ERGameLogicTimer gameLogic;
    private string betPos;
    public Collider thisCollider;

    private bool m_bPressed;
    private bool m_bRemoveBet;
    private float m_fTimer;

    void Awake( ) {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicTimer>();
        
    }
    void Start()
    {
        // The object name doubles as the bet position, so renaming a bet area changes what is sent
        // and what is removed.
        betPos = gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    public void OnClick( ) {
        
        if( gameLogic.isWheelRotating ) {
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}

		if( gameLogic.isRefreshChips ) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}

        if( gameLogic.BetAcceptFlag ) {

            //if chip refersh button is active, then return form below code
            if( gameLogic.rebetButton.active ) {
                gameLogic.ShowTweenLabel("Please Click on Rebet button");
                return;
            }

            if(gameLogic.getDBalance() <= 0 ){
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
            } if( gameLogic.BetAmt() == 0 ){
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
            } else if( m_bRemoveBet ) {
                gameLogic.RemoveBet((int)betType,betPos);
                return;
            }


            // Checked after the removal branch, so a bet can still be removed once the table limit
            // is reached.
            if( gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit() ) {
                return;
            }

            // Passes the collider by reference so the game logic can keep or change it along with
            // the placed chip.
            gameLogic.AddSFSBetObject((int)betType,betPos,transform.position, ref thisCollider, minBetLimit, maxBetLimit );
        }
        else
        {
            gameLogic.ShowTweenLabel("No More Play Please");
            return;
        }
        
    }

    void Update() {

        // Reads touch 0 from anywhere on screen, not touches on this object.
        if( Input.touchCount > 0 ) {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began) {
               
                m_bPressed = true;
            }

            if( touch.phase == TouchPhase.Ended ) {
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0.0f;
            }

            if( m_bPressed ) {
                m_fTimer += Time.deltaTime;
                // Hold time builds from frame deltas; at 60 frames per second about 30 frames pass
                // before the 0.5 second mark sets the removal flag. Ending the touch clears both
                // flags and the timer.
                if( m_fTimer >= 0.5f ) {
                    m_bRemoveBet = true;
                }
            }
        }

    }

    IEnumerator TurnOffCollider( ) {
        yield return new WaitForSeconds(1f);
        thisCollider.enabled = false;
    }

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

        if (gameLogic.BetAcceptFlag)
        {

            //if chip refersh button is active, then return form below code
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
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel( ) {
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }
}
