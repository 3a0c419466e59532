/*
 * A betting spot on the table that turns a click into a bet request. OnClick first checks the game
 * logic: the wheel is spinning, a chip refresh is pending, or the rebet button is active. If none
 * of these hold and a chip is selected, it either removes or adds a bet, keyed by betType as an
 * int and by this object's name. Update watches the first touch so that a press held for half a
 * second makes the next click remove the bet. RCRemoveBet runs the same checks but always removes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ERAllBets : MonoBehaviour
{
	public enum BetType{
		OTHER=0,
		STRAIGHT,
		SPLIT,
		STREET,
		CORNER,
		ZERO,
		LINE,
		DOZEN,
		COLUMN,
		COLORUP
	}
	/// <summary>
	/// The enum's integer value is what the game logic receives, so member order fixes the codes:
	/// OTHER is 0, STRAIGHT 1, and so on up to COLORUP 9.
	/// </summary>
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;
	private ERGameLogic gameLogic;
	private string  betPos;
	public bool bIsRed = true;
	public Collider thisCollider;
	private bool m_bPressed = false, m_bRemoveBet = false;
	private float m_fTimer = 0;
	void Awake()
	{
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogic>();	
	}
	void Start()
	{
		// The scene object's name becomes the bet key, so renaming a spot changes what
		// AddSFSBetObject and RemoveBet receive.
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider> ();
	}
	void OnMouseDown()
	{
	}
	void OnClick(){
		if(gameLogic.isWheelRotating)
		{
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		else if(gameLogic.isRefreshChips)
		{
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		else if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Rebet button");
			return;
		}

		// A zero or negative balance only shows the message and does not return, so the checks
		// below still run.
		if(gameLogic.getDBalance() <= 0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		
		if(gameLogic.BetAmt()==0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}

		// Set by Update after a long press, so a held touch removes a bet here instead of adding
		// one.
		if (m_bRemoveBet) {
			gameLogic.RemoveBet((int)betType,betPos);
			return;
		}

		
		
		if(gameLogic.BIsWheelRotating()){return;}
		if(gameLogic.BIsTableMaxBetLimit()){return;}
		gameLogic.AddSFSBetObject((int)betType,betPos,gameObject.transform.position,ref thisCollider, minBetLimit, maxBetLimit);
	}
	
	void Update()
	{
		if (Input.touchCount > 0) {
			Touch m_TouchInput = Input.GetTouch (0);
			if(m_TouchInput.phase == TouchPhase.Began)
			{
				m_bPressed=true;
			} 
			if(m_TouchInput.phase == TouchPhase.Ended)
			{
				m_bPressed=false;
				m_bRemoveBet=false;
				m_fTimer=0.0f;
			}
			if(m_bPressed)
			{
				m_fTimer+=Time.deltaTime;
				// The timer grows only while the touch is held. At 60 frames per second it reaches
				// 0.5 s after about 30 frames, and lifting the touch clears it.
				if (m_fTimer>=0.5f) {
					m_bRemoveBet=true;
				}

			}
		}
	}


	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1f);
		thisCollider.enabled = false;
	}

	/// <summary>
	/// Editor-only helper that copies the object name into the child Text, so each label matches
	/// its bet key.
	/// </summary>
	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<Text>().text=gameObject.name;	
	}


	public void RCRemoveBet(){

		if(gameLogic.isWheelRotating)
		{
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		else if(gameLogic.isRefreshChips)
		{
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		else if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		
		if(gameLogic.getDBalance() <= 0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		
		if(gameLogic.BetAmt()==0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}

		
		gameLogic.RemoveBet((int)betType,betPos);
	}
}
