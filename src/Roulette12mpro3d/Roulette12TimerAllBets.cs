/*
 * Handles one betting cell on the table. Start takes the cell's bet position from its GameObject
 * name and caches its collider. OnClick checks, in order, that the wheel is still, that no chip
 * refresh is pending, that bets are open, that the rebet button is hidden and that a chip is
 * selected. It then removes this cell's bet if a long press was detected, or adds one through the
 * game logic with this cell's type, position and limits. RCRemoveBet runs the same checks but
 * always removes. Update turns on remove mode while a touch is held.
 */
using UnityEngine;
using System.Collections;


public class Roulette12TimerAllBets : MonoBehaviour {

	/// <summary>
	/// The explicit values matter because the enum is cast to int and passed to the game logic as
	/// the bet type, for example CORNER becomes 4.
	/// </summary>
	public enum BetType {OTHER = 0, STRAIGHT = 1,SPLIT = 2, STREET = 3, CORNER = 4, ZERO = 5, LINE = 6,DOZEN = 7,COLUMN = 8, COLORUP =9};
	public BetType betType;

	public int maxBetLimit;
	public int minBetLimit;
	private Roulette12TimerGameLogic gameLogic;
	private string betPos;
	public Collider thisCollider;
	public bool bIsRed = true;
	private bool m_bPressed;
	private bool m_bRemoveBet;
	private float m_fTimer;
	private void Awake() {
		gameLogic = GameObject.FindGameObjectWithTag ("GameController").GetComponent<Roulette12TimerGameLogic>();
	}

	void Start ()
	{
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
		
	}
	void OnClick()
	{
		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if(gameLogic.BetAcceptFlag){

			if(gameLogic.rebetButton.active){
				gameLogic.ShowTweenLabel("Please Click on Rebet button");
				return;
			}
			if(gameLogic.getDBalance()<=0){
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
			}

			if(gameLogic.BetAmt()== 0){
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}

			// Set by Update after a touch has been held for half a second, so a long press removes
			// this cell's bet instead of adding one.
			if(m_bRemoveBet){
				gameLogic.RemoveBet((int)betType, betPos);
				return;
			}

			if(gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit())
				return;
			
			gameLogic.AddSFSBetObject((int)betType, betPos, transform.position,ref thisCollider, minBetLimit, maxBetLimit);
		}else{
			gameLogic.ShowTweenLabel("No More Play Please");
			return;
		}
	}


	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1);
		thisCollider.enabled = false;
	}

	/// <summary>
	/// Reads only the first touch from the global Input state, so every cell instance runs the same
	/// timer whichever cell is touched; lifting the finger resets the flag and the timer.
	/// </summary>
	void Update(){
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				m_bPressed = true;
			}
			if (touch.phase == TouchPhase.Ended) {
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0;
			}
			if (m_bPressed) {
				m_fTimer += Time.deltaTime;
				// For example, at 60 frames per second deltaTime is about 0.0167, so the flag is
				// set after about 30 frames of holding.
				if (m_fTimer >= 0.5f) {
					m_bRemoveBet = true;
				}
			}

		}
	}
	public void RCRemoveBet(){
		if (gameLogic.isWheelRotating) {
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		if (gameLogic.isRefreshChips) {
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if(gameLogic.BetAcceptFlag){

			if(gameLogic.rebetButton.active){
				gameLogic.ShowTweenLabel("Please Click on Rebet button");
				return;
			}
			if(gameLogic.getDBalance()<=0){
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
			}

			if(gameLogic.BetAmt()== 0){
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}

				// Unlike OnClick, this path has no long-press or table-limit check, so it removes
				// as long as the earlier checks pass.
				gameLogic.RemoveBet((int)betType, betPos);
		}
	}

	#region EDITOR_METHODS

	/// <summary>
	/// Editor-only context-menu action that copies the object's name into its child Text label, so
	/// each cell shows its bet position.
	/// </summary>
	[ContextMenu ("ChangeLabel")]
	private void ChangeLabel()
	{
		transform.GetComponentInChildren<UnityEngine.UI.Text>().text = gameObject.name;
	}
	#endregion
}
