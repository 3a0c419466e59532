/*
 * Makes one table spot a bet target that places or removes a bet through SpAm18GameLogic. Each
 * path first runs guards that show a message and stop. betPos is the GameObject name, so object
 * names are the position keys passed on to the game logic. Update watches the first touch; a touch
 * held 0.5 seconds or more makes the next OnClick remove a bet instead of adding one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpAm18AllBets: MonoBehaviour{
	
	/// <summary>
	/// These numeric values are cast to int and passed as the bet type, so renumbering them changes
	/// what the game logic receives.
	/// </summary>
	public enum BetType{
		OTHER=0,
		STRAIGHT=1,
		SPLIT=2,
		STREET=3,
		CORNER=4,
		ZERO=5,
		LINE=6,
		DOZEN=7,
		COLUMN=8,
		COLORUP=9
	};
	
	public BetType betType;
	
	public int maxBetLimit;
	public int minBetLimit;
	
	private SpAm18GameLogic gameLogic;
	private string betPos;
	public Collider thisCollider;
	
	private bool m_bPressed;
	private bool m_bRemoveBet;
	private float m_fTimer;
	
	public bool bIsRed = true;

	// Use this for initialization
	void Awake () {
		
		// Awake needs an object tagged "GameController" that carries SpAm18GameLogic.
		gameLogic	=	GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAm18GameLogic>();
	}

	// Use this for initialization
	void Start () {
	
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
	}

	public void OnClick()
	{
		
		if(gameLogic.isWheelRotating)
		{
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}

		if(gameLogic.isRefreshChips)
		{
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Rebet button");
			return;
		}

		if(gameLogic.getDBalance() <= 0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}

		if(gameLogic.BetAmt() == 0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}
		
		// Set by Update after a long press, so the click becomes a removal of this spot's bet.
		if(m_bRemoveBet)
		{
			gameLogic.RemoveBet((int)betType, betPos);
			return;
		}
		
		if(gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit())
			return;
		
		// The collider is passed by ref, so the game logic can replace this spot's stored
		// collider.
		gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit,maxBetLimit);
	}
	
	void Update()
	{
		// The timer grows by one frame time per frame while the touch is held; at 60 frames per
		// second, about 30 frames reach 0.5 seconds.
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch (0);
			
			if (touch.phase == TouchPhase.Began) 
			{
				m_bPressed = true;
			}
			
			if(touch.phase == TouchPhase.Ended)
			{
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0;
			}
			
			if(m_bPressed)
			{
				m_fTimer += Time.deltaTime;
				
				if(m_fTimer >= 0.5f)
				{
					m_bRemoveBet = true;
				}
			}
		}
	}

	/// <summary>
	/// Runs the same guards as OnClick, except the spin and table-limit checks, and then always
	/// removes.
	/// </summary>
	public void RCRemoveBet(){

		if(gameLogic.isWheelRotating)
		{
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}

		if(gameLogic.isRefreshChips)
		{
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		
		if(gameLogic.getDBalance() <= 0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		
		if(gameLogic.BetAmt() == 0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}
		
		gameLogic.RemoveBet((int)betType, betPos);
	}

	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1f);
		thisCollider.enabled = false;
	}
	
	/// <summary>
	/// Editor-only helper that copies the object name into the child Text label.
	/// </summary>
	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<UnityEngine.UI.Text>().text = gameObject.name;
	}
	
}
