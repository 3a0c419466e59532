/*
 * Sits on each betting spot and turns taps into bet changes on the shared game logic. OnClick runs
 * a chain of guards (wheel turning, pending refresh, betting window, pending rebet, chip chosen)
 * and then adds a bet, or removes one if a touch has been held for half a second. Update tracks
 * that hold time, and RCRemoveBet runs the same guards and then removes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ERAllBetsMiniTimer : MonoBehaviour {

	public enum BetType {
		OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP
	}
	
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;
	ERGameLogicMiniTimer gameLogic;
	string betPos;
	public Collider thisCollider;	

	[HideInInspector]
	public bool bIsRed = true;

	
	private bool m_bPressed;
	private bool m_bRemoveBet;

	private float m_fTimer;


	void Awake () {
		// Needs one object tagged GameController that carries the game logic; Awake runs before
		// Start, so the reference exists before any click.
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicMiniTimer>();
	}

	// Use this for initialization
	void Start () {
		// The spot's GameObject name is the bet position sent to the game logic, so renaming a
		// spot changes which bet it places.
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
	}

	[ContextMenu("ChangeLabel")]
	private void ChangeLabel() {
		((Component)transform).GetComponentInChildren<UnityEngine.UI.Text>().text = gameObject.name;
	}

	void OnClick (){
		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel ("Please wait");
			return;
		}
		if ( gameLogic.isRefreshChips ) {
			gameLogic.ShowTweenLabel( "Accept Refresh Amount" );
			return;
		}
		if(gameLogic.BetAcceptFlag)
		    {
			if ( gameLogic.rebetButton.active ) {
				gameLogic.ShowTweenLabel( "Please Click on Rebet button" );
				return;
			}
			
			if (gameLogic.getDBalance () <= 0) {
				gameLogic.ShowTweenLabel ("Insufficient Balance To Place Bet ");
			}

			if (gameLogic.BetAmt () == 0) {
				gameLogic.ShowTweenLabel ("Please select a Chip before placing bets!");
				return;
			}
			// Remove bet if increasing bet and holding down the click.
			if(m_bRemoveBet) {
				gameLogic.RemoveBet((int)betType, betPos);
				return;
			}
			// Checked after the removal branch, so a held press can still remove bets once the
			// table limit is reached.
			if (gameLogic.BIsWheelRotating () || gameLogic.BIsTableMaxBetLimit ()) {
				return;
			}
		
			gameLogic.AddSFSBetObject ((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
		}
		else
		{
			// no more bet..
			gameLogic.ShowTweenLabel("No More Play Please");
		    return;
		}	
	}
	
	// Update is called once per frame
	void Update () {
		
		// This is for removing the bet over a particular amount over time while the click is held down. (SFS)
		if (Input.touchCount > 0) {
			// Only the first touch is read, and it need not be on this spot, so every spot's timer
			// advances together while the screen is held.
			Touch touch = Input.GetTouch (0);
			// Began if click is pressed
			if(touch.phase == TouchPhase.Began) {
				m_bPressed = true;	
			}
			// Ended if click is released
			if(touch.phase == TouchPhase.Ended) {
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0.0f;
			}
			if(m_bPressed) {
				m_fTimer += Time.deltaTime;
				// For example, a touch held for 0.5 s sets the flag, and the next OnClick removes
				// a bet; releasing the touch clears both the flag and the timer.
				if(m_fTimer >= 0.5f) {
					m_bRemoveBet = true;
				}
			}
		}

	}
	
	IEnumerator TurnOffCollider(){
		yield return new WaitForSeconds(1.0f);
		thisCollider.enabled = false;
	}



	public void RCRemoveBet() {

		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel ("Please wait");
			return;
		}
		if ( gameLogic.isRefreshChips ) {
			gameLogic.ShowTweenLabel( "Accept Refresh Amount" );
			return;
		}
		if (gameLogic.BetAcceptFlag) {
			if ( gameLogic.rebetButton.active ) {
				gameLogic.ShowTweenLabel( "Please Click on Rebet button" );
				return;
			}
			
			if (gameLogic.getDBalance () <= 0) {
				gameLogic.ShowTweenLabel ("Insufficient Balance To Place Bet ");
			}
			
			if (gameLogic.BetAmt () == 0) {
				gameLogic.ShowTweenLabel ("Please select a Chip before placing bets!");
				return;
			}
			gameLogic.RemoveBet ((int)betType, betPos);
			
		}
	}


}
