/*
 * A clickable bet area on the table. A click runs a fixed chain of checks against the game logic
 * (wheel spinning, pending chip refresh, bets closed, rebet pending, no chip chosen). It then
 * either removes the bet here or adds one, using the object's name as the bet position. Update
 * times how long the first touch is held, and a hold of half a second turns the next click into a
 * removal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpAm18MiniTimerAllBets : MonoBehaviour {

	public enum BetType {OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP};
	public BetType betType;

	public bool bIsRed = true;

	public int maxBetLimit;
	public int minBetLimit;
	
	
	private SpAm18MiniTimerGameLogic gameLogic;
	private string betPos;
	public Collider thisCollider;

	bool m_bPressed;
	bool m_bRemoveBet;
	float m_fTimer;

	/// <summary>
	/// Needs an object tagged GameController carrying the game logic, since every click and removal
	/// dereferences it.
	/// </summary>
	private void Awake () {
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAm18MiniTimerGameLogic>();
	}

	private void Start () {
		// The object name becomes the bet position sent with add and remove calls, so renaming a
		// bet area changes its position id.
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
	}

	private void OnClick () {

		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}

		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if(gameLogic.BetAcceptFlag) { 

			if(gameLogic.rebetButton.active){
				gameLogic.ShowTweenLabel("Please Click on Rebet button");
				return;
			}

			if (gameLogic.getDBalance() <= 0) {
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
			}

			if (gameLogic.BetAmt() == 0) {
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}
		
			// Set by Update after a hold of at least 0.5 s; removal returns here, ahead of the
			// wheel and table-limit check below.
			if(m_bRemoveBet) {
				gameLogic.RemoveBet((int)betType, betPos);
				return;
			}


			if (gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit()) {
				return;
			}
				
			gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);

		} else {
			gameLogic.ShowTweenLabel("No More Play Please");
			return;
		}
	}

	private void Update() {

		// Reads the first touch anywhere on screen, so every bet area tracks the same hold. The
		// timer adds each frame's deltaTime (about 30 frames at 60 fps reach 0.5 s), and a touch
		// end clears both flags.
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
				m_bPressed = true;

			if(touch.phase == TouchPhase.Ended) {
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0;
			}

			if(m_bPressed) {
				m_fTimer += Time.deltaTime;
				if(m_fTimer >= 0.5f)
					m_bRemoveBet = true;
				
			}
		}
	}


	IEnumerator TurnOffCollider() {
		yield return new WaitForSeconds(1);
		thisCollider.enabled = false;
	}

	/// <summary>
	/// Same guards as OnClick, but it always removes and skips the table-limit check.
	/// </summary>
	public void RCRemoveBet() {
		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}


		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}


		if(gameLogic.BetAcceptFlag) { 
			
			if(gameLogic.rebetButton.active){
				gameLogic.ShowTweenLabel("Please Click on Rebet button");
				return;
			}
			
			if (gameLogic.getDBalance() <= 0) {

				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
			}
			
			if (gameLogic.BetAmt() == 0) {
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}

			gameLogic.RemoveBet((int)betType, betPos);
		}
	}


	[ContextMenu("ChangeLabel")]
	void ChangeLabel() {
		transform.GetComponentInChildren<Text>().text = gameObject.name;
	}

}
