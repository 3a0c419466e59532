using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DiceColorAllBets : MonoBehaviour
{ 
	public enum BetType
	{
		// ORDER CAN NOT BE CHANGED 
		STRAIGHT,
	};
	public BetType betType;

	public int maxBetLimit;
	private NetworkManager networkManager;
	private DiceColorLogic gameLogic;
	public string betPos;
	private int betTypes;
	private Collider thisCollider;



	private bool m_bPressed;
	private bool m_bRemoveBet;
	private float m_fTimer;



	// Use this for initialization
	void Awake ()
	{
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DiceColorLogic>();
	}

	void Start()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		thisCollider = GetComponent<Collider>();
	}
	public void  OnClick()
	{
		if(networkManager.getGamePlayState)
		{
			//If no chip selected 
			if (gameLogic.BetAmt() == 0)
			{
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}

			if (m_bRemoveBet) 
			{
				//If dice is Rotating ,return 
				if(gameLogic.BIsDiceRotating())
				{
					gameLogic.ShowTweenLabel ("Please wait");
					return;
				}

				//If no chip selected 
				if (gameLogic.BetAmt() == 0)
				{
					gameLogic.ShowTweenLabel ("Please select a Chip before placing bets!");
					return;
				}

				//otherwise remove bet on that type
				gameLogic.RemoveBet (((int)betType + 1), betPos);
			}
			else
			{
				//if the dice is rotating, if the placed bets have reached the max bet limit , then return 
				if (gameLogic.BIsDiceRotating() || gameLogic.BIsTableMaxBetLimit() )
				{
					return;
				}

				//otherwise register the bet to the server
				betTypes = (int)betType;
				gameLogic.AddSFSBetObject (betTypes + 1, betPos, transform.position, ref thisCollider, maxBetLimit);
			}// if else (m_bRemoveBet)
		}
	}


	void Update()
	{
		if (Input.touchCount > 0)
		{
			// Only the first touch is read, and every bet spot runs this, so all of them share the
			// same press state.
			Touch touch = Input.GetTouch (0);

			if (touch.phase == TouchPhase.Began)
			{
				m_bPressed = true;
			}
			if (touch.phase == TouchPhase.Ended)
			{
				m_bPressed = false;

				m_bRemoveBet = false;
				m_fTimer = 0f;
			}
			//if the touch is pressed for duration of 0.5secs to remove bet
			if (m_bPressed)
			{
				m_fTimer += Time.deltaTime;
				// Holding one touch for half a second turns the next click into a bet removal.
				// Lifting the finger clears both the mode and the timer.
				if (m_fTimer >= 0.5f)
				{
					m_bRemoveBet = true;
				}// if fTimer
			}// m_bPressed

		}// if Input.touchCount

	}


	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds (1.0f);
		thisCollider.enabled = false;
	}

	//set the gameObject name to the label of the child object having the text component
	[ContextMenu ("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<Text> ().text = gameObject.name;
	}
		

	/// <summary>
	/// Removes a bet without the long press. It runs the same rotating-dice and selected-chip
	/// checks as the removal path in OnClick, but not the play-state check.
	/// </summary>
	public void RCRemoveBet ()
	{
		if (gameLogic.BIsDiceRotating())
		{
			gameLogic.ShowTweenLabel ("Please wait");
			return;
		}
		if (gameLogic.BetAmt () == 0)
		{
			gameLogic.ShowTweenLabel ("Please select a Chip before placing bets!");
			return;
		}

		gameLogic.RemoveBet (((int)betType + 1), betPos);

	}
}
