/*
 * Bet spot on the roulette table that passes clicks, right-clicks and long-press taps to the
 * shared SpAm18TimerGameLogic, which owns the bets. Every add or remove request carries this
 * spot's BetType number and its GameObject name. OnClick adds a bet, or removes one when Update
 * has flagged a long press. OnRightClick and RCRemoveBet only remove. Each path first refuses with
 * a message while the wheel spins, while a chip refresh awaits acceptance, or while the rebet
 * button is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class SpAm18TimerAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {
	/// <summary>
	/// The enum is cast to int for the game logic, so member order fixes the codes: OTHER is 0,
	/// STRAIGHT 1, and so on up to COLORUP 9.
	/// </summary>
	public enum BetType
	{
		OTHER,
		STRAIGHT,		
		SPLIT,		
		STREET,		
		CORNER,
		ZERO,
		LINE,
		DOZEN,
		COLUMN,
		COLORUP,
	};
	public bool bIsRed = true;
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;
	private SpAm18TimerGameLogic gameLogic;
	private string betPos;
	public Collider thisCollider;
	private bool m_bPressed;
	private bool m_bRemoveBet;
	private float m_fTimer;
	void Awake () {
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent <SpAm18TimerGameLogic>();
	}

	void Start () {
		// The object name is the bet position key, so renaming the object changes what is sent for
		// this spot.
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
	}

	void OnClick () 
	{
		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel ("Please wait");
			return;
		}
		
		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel ("Accept Refresh Amount");
			return ;
		}	
			
			// When bets are closed the else branch only shows a message; nothing is added or
			// removed.
			if ( gameLogic.BetAcceptFlag ) {
			if ( gameLogic.rebetButton.active ) {
				gameLogic.ShowTweenLabel ( "Please Click on Rebet button") ;
				return ;
			}
			
			if ( gameLogic.getDBalance ( ) <= 0 ) {
				gameLogic.ShowTweenLabel ( "Insufficient Balance To Place Bet " ) ;
			}
			if ( gameLogic.BetAmt ( ) == 0 ) {
				gameLogic.ShowTweenLabel ( "Please select a Chip before placing bets!" ) ;
				return ;
			}			
			
			// Set by Update after a long press, which turns this click into a removal.
			if ( m_bRemoveBet )
			{
				gameLogic.RemoveBet((int)betType, betPos);
			}
			else
			{
				// These two checks block only adding; the removal branch above does not consult
				// them.
				if (gameLogic.BIsWheelRotating ( ) || gameLogic.BIsTableMaxBetLimit ( )) {
					return ;
				}
			
				gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
			}
		}
		else {
			gameLogic.ShowTweenLabel ( "No More Play Please") ;
			return ;
		}
	}
	
	public void OnPointerClick (PointerEventData eventData) {
		if (eventData.button == PointerEventData.InputButton.Right) {
			OnRightClick();
		}
	}
	
	
	
	
	
	
	private void OnRightClick()
	{
		if (gameLogic.isWheelRotating) {	
			
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		
		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return ;
		}	
		
		
		if ( gameLogic.BetAcceptFlag) {
			if ( gameLogic.rebetButton.active )			{
				gameLogic.ShowTweenLabel ( "Please Click on Rebet button") ;
				return ;
			}
			if ( gameLogic.getDBalance ( ) <= 0 ) {
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ") ;
			}
			
			if(gameLogic.BetAmt()==0)	{
				gameLogic.ShowTweenLabel( "Please select a Chip before placing bets!") ;
				return ;
			}			
			
			gameLogic.RemoveBet((int)betType, betPos);
		}
	}

	public void OnPointerExit (PointerEventData eventData) {
	}

	public void OnPointerEnter (PointerEventData eventData) {
	}

	void Update()
	{
		// Input is global, so each bet spot tracks the same first touch wherever it lands. For
		// example, holding for 0.5 s (about 30 frames at 60 fps) sets m_bRemoveBet, and lifting
		// the finger clears the flag and the timer.
		if ( Input.touchCount > 0 )
		{
			Touch m_touch = Input.GetTouch(0);
			if (m_touch.phase == TouchPhase.Began)
			{
				m_bPressed = true;
			}
			if (m_touch.phase == TouchPhase.Ended)
			{
				m_bPressed =  false;
				m_bRemoveBet = false;
				m_fTimer = 0;
			}
			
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

	/// <summary>
	/// Timer for turning off the collider
	/// </summary>
	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1);
		thisCollider.enabled = false;
	}
	
	
	public void RCRemoveBet()
	{
	if (gameLogic.isWheelRotating) {	
			
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		
		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return ;
		}	
		
		
		if ( gameLogic.BetAcceptFlag) {
			if ( gameLogic.rebetButton.active )			{
				gameLogic.ShowTweenLabel ( "Please Click on Rebet button") ;
				return ;
			}
			if ( gameLogic.getDBalance ( ) <= 0 ) {
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ") ;
			}
			
			if(gameLogic.BetAmt()==0)	{
				gameLogic.ShowTweenLabel( "Please select a Chip before placing bets!") ;
				return ;
			}			
			
			gameLogic.RemoveBet((int)betType, betPos);
		}
	}

	/// <summary>
	/// Editor helper on the component's context menu: copies the object name into the first child
	/// Text so the label matches the bet position.
	/// </summary>
	[ContextMenu ("ChangeLabel")]
	private void ChangeLabel()
	{
		transform.GetComponentInChildren<UnityEngine.UI.Text> ().text = this.gameObject.name;
	}
}
