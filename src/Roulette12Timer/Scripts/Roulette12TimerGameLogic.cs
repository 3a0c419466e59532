/*
 * Runs one client seat of a timed twelve-number roulette table: a server-synced clock drives each
 * round, player chips become bet records, and server replies spin the wheel and settle the
 * balance. FixedUpdate turns stopwatch seconds into the round second tot, which opens a 30-second
 * betting window, colours the countdown ring, sends the bets at second 27, and offers a rebet near
 * the round's end. Chip clicks go through AddSFSBetObject, CheckForOverrideBet, RemoveBet,
 * DoubleBet and Rebet, which keep allBets (sent to the server) and allBetsInfo (chips on screen)
 * in index step. They also keep a per-number stake array used to cap straight exposure. An "MR"
 * reply starts the spin with the server's result, and CheckIfWheelHasStop later applies the
 * returned balance and win and writes a history row. The balance is held as a whole part in
 * dBalance plus a fraction in fractdBalance, and bets are taken from the whole part.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

/// <summary>
/// Extends Roulette12TimerGameManager, which supplies totalBet, prevBetTotal, betAmt, allBets,
/// allBetsInfo, the betChips buttons, the SFS key names and the table-limit flag used throughout
/// this class.
/// </summary>
public class Roulette12TimerGameLogic : Roulette12TimerGameManager
{

		/// <summary>
		/// Bet-type codes. They are compared with the betType int of each stored bet, and getnos
		/// switches on them to find the numbers a bet covers.
		/// </summary>
		private const int OTHERBETS = 0;
		private const int STRAIGHT = 1;
		private const int SPLIT = 2;
		private const int STREET = 3;
		private const int CORNER = 4;
		private const int FIVE = 5;
		private const int LINE = 6;
		private const int DOZEN = 7;
		private const int COLUMN = 8;
		/// <summary>
		/// Full balance as received. dBalance keeps its whole part and fractdBalance the rest, so
		/// 250.75 splits into 250 and 0.75. Every balance label shows their sum with the format
		/// "00.00".
		/// </summary>
		private double double_dBalance;
		private double dBalance;
		private double fractdBalance;
		public Roulette12TimerBaseRotation innerWheel;
		public Roulette12TimerBaseRotation baseWheel;
		private Roulette12TimerShowResults results;
		public GameObject clearButton;
		public GameObject rebetButton;
		public GameObject doubleButton;
		public Text paidAmt;
		public Text winLabel;
		public Text previousResultsLabel;
		public Text balanceLabel;
		public Text playerIDLabel;
		public Text ReloginLabel;
		/// <summary>
		/// The realchips value from the last "MR" reply. It becomes the balance when the wheel
		/// stops, unless a refresh balance is waiting in tempDBalance.
		/// </summary>
		private double arrivedBalance;
		public Transform ballPosition;
		/// <summary>
		/// Both are reset at the start of each CheckForOverrideBet call. totalMaxFlag picks which
		/// amount is charged when an existing bet is topped up.
		/// </summary>
		private bool individualMaxFlag = false;
		private bool totalMaxFlag = false;

		public AudioClip clipSound;
		public AudioClip SpinSound;

		protected Vector3 baseBallPosition;
		private Roulette12TimerBallSpeedManager ballManager;

		/// <summary>
		/// Counts wheel-stop callbacks. CheckIfWheelHasStop sets it back to zero each time it
		/// settles a round.
		/// </summary>
		protected int numWheelStopMoving = 0;

		private int nInnerWheel;
		private bool bIsRebet;
		public bool bIsSpRoulette12;

		/// <summary>
		/// Server replies are handled only while the scene with this name is loaded.
		/// </summary>
		private string loadLevelLabel = "SpecialRoulette12Timer";

		GameObject pinkCircle;
		private Timer t;
		/// <summary>
		/// Current round second, computed each FixedUpdate from the stopwatch plus the network
		/// manager's time value. deltatime is the second at which the bets are sent.
		/// </summary>
		private float tot = 0;
		private const int deltatime = 27;
		private bool sendSpin = false;
		private bool sendFlag = false;
		/// <summary>
		/// Makes the send at second 27 fire once per round. It is cleared again near the end of the
		/// round.
		/// </summary>
		private bool sentStatusFlag = false;
		/// <summary>
		/// bIsInitbet and bIsRebet decide in FixedUpdate whether allBets is sent or the table is
		/// cleared and an empty bet is sent. bIsnewBet is false between a spin and the next bet
		/// change, while the chips on the table are last round's and their stake has not been taken
		/// from dBalance.
		/// </summary>
		private bool bIsInitbet=true;
		private bool bIsnewBet=true;
		private bool emptyflag=true;
		private double minBetAmount=2;
		public Text TimerLabel;
		private bool finalRotationFlag = false;
		/// <summary>
		/// Set on the frame where tot reaches Specialroulette12value, so the check for second 27 is
		/// skipped on the next frame.
		/// </summary>
		private bool totInitFlag = false;
		/// <summary>
		/// True only inside the betting part of the round. Clear, rebet and double all refuse to
		/// act without it.
		/// </summary>
		private bool betAcceptFlag = false;
		/// <summary>
		/// True after a round ends with bets still on the table. While it is set, new chips are
		/// refused until Rebet is pressed.
		/// </summary>
		private bool bIsRebetNSpinOn = false;
		bool isWindowopend = false;
		public string num = "0";
		private string winAmt = "0";
		/// <summary>
		/// Holds realchips from a refreshChips message that arrives while a spin result is pending.
		/// When the wheel stops it replaces arrivedBalance.
		/// </summary>
		private double tempDBalance = 0;
		public bool isRefreshChips = false;
		public GameObject RefreshButton;
		/// <summary>
		/// Sum of refreshAmount values received before the refresh button is pressed. For example,
		/// 100 and then 50 give 150.
		/// </summary>
		private double refreshAmt;
		private bool isRefreshTaken=false;
		public GameObject m_gRulesWindow;
		private GameObject AlertBox, AlertLabel;
		public Text alert;
		GameObject[] m_gDisableClick;
		GameObject[] m_gBetRegion;
		GameObject m_gHistory;
		public Text m_lBallPosLabel, m_lPlayLabel, m_lWonLabel, m_lNoLabel, m_lHandIDLabel;
		public string m_sBallPos,m_sWon,m_sHandID;
		/// <summary>
		/// flag adds a blank separator line before every history row after the first. count is the
		/// running row number.
		/// </summary>
		int flag = 0, count = 0;
		/// <summary>
		/// Guards AppendPrevResult so the previous result is recorded only once per round. Each
		/// "MR" reply sets it back to false.
		/// </summary>
		bool clr = false;
		public Text hid;
		/// <summary>
		/// Remembers that the clear and double buttons were visible when a window opened, so
		/// closing the window can show them again.
		/// </summary>
		bool isclearenable = false;
		public bool isWheelRotating=false;
		public Button ButtonHistory,ButtonRules;
		private bool mrflag = false;
		/// <summary>
		/// Set when the wheel stops and cleared on "MR". After second 30 it chooses how a
		/// refreshChips message is treated.
		/// </summary>
		bool refreshatend = false;
		/// <summary>
		/// pr holds previous results with the newest first. handslist holds every hand id received,
		/// and a repeated id forces a relogin.
		/// </summary>
		LinkedList<String> pr = new LinkedList<String>();
		LinkedList<String> handslist = new LinkedList<String>();
		public Transform ChipObj;
		public GameObject m_gUICam,otherScript;

		BingoAtlas bingoAtlas;
		/// <summary>
		/// Stake on each single number. Indexes come from getnos, and a multi-number bet is spread
		/// evenly over the numbers it covers, so a corner of 100 adds 25 to each of four slots.
		/// </summary>
		private double[] doublearrbets = new double[20];
		/// <summary>
		/// Per-number cap checked against doublearrbets before a bet is added or doubled.
		/// </summary>
		double STRAIGHTMAX=3000;
		double OUTSTRAIGHTMAX=18000;
		/// <summary>
		/// Static, so it is shared by every instance. Start stores the newest instance's hash, and
		/// only the instance with that hash acts on "MR" replies.
		/// </summary>
		private static int HashId = -1;
		

		//Payout Canvas Labels
		public Text payoutforstraight;
		public Text payoutforsplit;
		public Text payoutforstreet;
		public Text payoutforcorner;
		public Text payoutforevenodd;
		public Text payoutforsix;
		private bool spinflag = false;
	/// <summary>
	/// Adds one row to the five history column labels. It is called from CheckIfWheelHasStop when
	/// the hand id is not "0", and it empties the ball, win and hand id strings afterwards.
	/// </summary>
	public void HistoryContent()
	{
		count++;
		
		if (flag != 0) {
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		// Ball position 19 is shown as "00". Every other value is shown as received.
		if (double.Parse (m_sBallPos) == 19)
			m_lBallPosLabel.text += "\n00";
		else
			m_lBallPosLabel.text += "\n" + m_sBallPos;
		
		m_lPlayLabel.text += "\n" + totalBet.ToString ();
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString ();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		m_sBallPos="";
		m_sWon = "";
		m_sHandID = "";

		flag = 1;
	}
		
		/// <summary>
		/// Refused while a refresh amount waits to be accepted. An open rules window is closed
		/// first, so only one window is shown at a time.
		/// </summary>
		public void ShowHistory()
		{
			if (isRefreshChips) {
				ShowTweenLabel ("Accept Refresh Amount");
				return;
			}
			if (isWindowopend) {
				HideRules ();
			}
			isWindowopend = true;
			m_gHistory.SetActive (true);
			// During rebet mode only the rebet button is hidden. Otherwise clear and double are
			// hidden and isclearenable records this, so HideHistory can show them again.
			if (bIsRebetNSpinOn == true) {
				rebetButton.SetActive (false);
			} else {
				if (clearButton.active) {
					clearButton.SetActive (false);
					doubleButton.SetActive (false);
					isclearenable = true;
				}
		
			}
		}

		/// <summary>
		/// Reverses ShowHistory. Clear and double come back only if ShowHistory or ShowRules hid
		/// them.
		/// </summary>
		public void HideHistory()
		{
			m_gHistory.SetActive (false);
			if (bIsRebetNSpinOn == true) {
				rebetButton.SetActive (true);
			} else {
				if (isclearenable) {
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
					isclearenable = false;
				}

			}
			isWindowopend = false;
		}

		/// <summary>
		/// Same gating as ShowHistory. The payout labels are recomputed each time the window opens.
		/// </summary>
		public void ShowRules()
		{
			if (isRefreshChips) {
				ShowTweenLabel ("Accept Refresh Amount");
				return;
			}
			if (isWindowopend) {
				HideHistory ();
			}
			updatePayoutsDetails ();
			isWindowopend = true;
			m_gRulesWindow.SetActive (true);
			if (bIsRebetNSpinOn == true) {
				rebetButton.SetActive (false);
			} else {
				if (clearButton.active) {
					clearButton.SetActive (false);
					doubleButton.SetActive (false);
					isclearenable = true;
				}
			}
		}

		public void HideRules()
		{
			m_gRulesWindow.SetActive (false);
			if (bIsRebetNSpinOn == true) {
				rebetButton.SetActive (true);
			} else {
				if (isclearenable == true) {
					clearButton.SetActive (true);
					doubleButton.SetActive (true);
					isclearenable = false;
				}
			}
			isWindowopend = false;
		}

		public double getDBalance ()
		{
			return dBalance;
		}

	/// <summary>
	/// Wiring must happen in this order: the network manager is found before its SFS client, the
	/// response listener is added, and the history object is found while it is still active. It
	/// then stores this instance's hash and starts reading the balance.
	/// </summary>
	protected override void Start ()
	{
		try {
			// Switches to fullscreen at the current screen resolution. Any exception is ignored.
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		} catch (Exception ex) {
			//Do Nothing.
		}
		results = GetComponent<Roulette12TimerShowResults> ();
		bingoAtlas  = otherScript.GetComponent<BingoAtlas> ();
		pinkCircle = GameObject.Find ("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();
		sfxServer = networkManager.SfxServer;
		// Every extension reply from the server reaches OnGameMoveResponse until reset removes
		// this listener.
		sfxServer.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse); //Get Callback from server
		
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		// GameObject.Find does not return inactive objects, so the window is looked up before it
		// is deactivated.
		m_gHistory = GameObject.Find ("HistoryWindow");
		m_gHistory.SetActive (false);
		allBets = new SFSArray ();
		allBetsInfo = new List <betInfo> ();
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<Roulette12TimerBallSpeedManager> ();
		// Table-wide total bet limit used by every add, merge and double check.
		maxTotalBetLimit = 1000000;
		bIsSpRoulette12 = true;
		clearButton.SetActive (false);
			doubleButton.SetActive (false);
		GetComponent<AudioSource> ().clip = clipSound;

		playerIDLabel.text = networkManager.userID;
		
		HashId = this.GetHashCode();
		StartCoroutine (GetBalance ());
		m_gRulesWindow.SetActive (false);
		RefreshButton.SetActive (false);
			rebetButton.SetActive (false);
		try{
		// Both objects must exist before hideAlertBox runs on the next lines.
		AlertBox = GameObject.Find ("AlertBox");	
		AlertLabel = GameObject.Find ("AlertMsg");
		}catch(Exception ex){
			
		}
		hideAlertBox ();
		initmaxbets ();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		}

		/// <summary>
		/// Sets every number's stake back to zero. It runs on Start and whenever the table is
		/// cleared.
		/// </summary>
		private void initmaxbets()
		{

			for (int i = 0; i < doublearrbets.Length; i++) {
				doublearrbets [i] = 0;
			}
		}

		// To hide all the alerts.
		private void hideAlertBox(){
			alert.text="";
			AlertBox.SetActive(false);
			AlertLabel.GetComponent<Text>().text="";
		}
		
		//To show the alerts.
		private void showAlertBox(string msg, int type){
			alert.text="Alert !";
			AlertBox.SetActive(true);
			AlertLabel.GetComponent<Text>().text= msg;
			if(type==1){
			StartCoroutine(HideAlert());
			}
		}
		
		//To hide the Alert Box after 2 seconds.
		private IEnumerator HideAlert()
		{	
			yield return new WaitForSeconds (2);			
			hideAlertBox ();
		}


		/// <summary>
		/// Turns on every Button under the objects tagged "Disable" and activates all bet-region
		/// objects. DisableClick does the reverse.
		/// </summary>
		public void EnableClick(){
			foreach(GameObject go in m_gDisableClick){
				Component[] temp = go.GetComponentsInChildren<Button>();
				foreach(Button tempc in temp){
					tempc.enabled=true;
				}
			}
			foreach(GameObject go in m_gBetRegion){
				go.SetActive(true);
			}
			
		}
		
		public void DisableClick(){
			foreach(GameObject go in m_gDisableClick){
				Component[] temp = go.GetComponentsInChildren<Button>();
				foreach(Button tempc in temp){
					tempc.enabled=false;
				}
			}
			foreach(GameObject go in m_gBetRegion){
				go.SetActive(false);
			}
			
		}

		//To Get the Initial Balance
		IEnumerator GetBalance()
		{
			float time = 0;	
			yield return new WaitForSeconds(0.01f);			
			time += Time.deltaTime;
			double_dBalance=networkManager.DRealChips;
			dBalance=(int) double_dBalance;
			fractdBalance=double_dBalance - dBalance;
			balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
			yield break;
		}
	public bool BetAcceptFlag{
		get{
			return betAcceptFlag;
		}
	}
	/// <summary>
	/// Pressing the D key doubles the bets, but only while the double button is shown.
	/// </summary>
	void Update ()
		{
				if (Input.GetKeyDown (KeyCode.D) && doubleButton.active) {
						DoubleBet ();
				}
		}

		int correction=0;
		/// <summary>
		/// Moves networkManager.timeValue by v minus the sum of the elapsed stopwatch seconds and
		/// getTimeValue. With v = 30, 100 elapsed seconds and a getTimeValue of -72, the correction
		/// is 2. "MR" calls it with 30 when the spin starts.
		/// </summary>
		private void setCorrection(int v){
			this.correction=v-((int)(NetworkManager.st.ElapsedMilliseconds/1000)+networkManager.getTimeValue);
			networkManager.timeValue = networkManager.timeValue + correction;
			correction=0;
		}

		/// <summary>
		/// The round loop runs only while networkManager.waitFlag is set. Each step derives tot,
		/// checks the connection, drives the countdown ring and buttons from tot, and sends the
		/// bets once per round.
		/// </summary>
		void FixedUpdate ()
		{
			if (!networkManager.waitFlag) {
			} else {

				// to correct the time sync between client and server side.
				int temptime = this.correction+(int)(NetworkManager.st.ElapsedMilliseconds/1000);
				networkManager.setTimeValue12(temptime);
				temptime = this.correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
				tot = temptime + networkManager.getTimeValue;
				checkNetWork ();
				if (baseWheel.getFinalRotationFlag ()) {
					baseWheel.setFinalRotationFlag (false);
				}
				if (totInitFlag) {
					totInitFlag = false;
				} else {
					// At second 27 the send is armed once. sentStatusFlag blocks repeats until it
					// is cleared near the round's end.
					if (tot == deltatime && !sentStatusFlag) {
						sendFlag = true;
						sentStatusFlag = true;
						bIsWheelRotating = false;
					}
					if (tot == networkManager.Specialroulette12value) {
						try {
							totInitFlag = true;
						} catch (Exception e) {
						}
					}
				}
				// At second 0 the player is prompted to rebet if old bets are waiting, or else to
				// place a bet.
				if (tot == 0) {
					if (totalBet > 0 && rebetButton.active)
						ShowTweenLabel ("Please click on Rebet button");
					else
						ShowTweenLabel ("Please Place The Bet");
				}
				if (!networkManager.totflag) {
					// In the 30-second window, green means more than 16 seconds are left (tot <
					// 14), yellow means 7 to 16 seconds (tot 14 to 23), and red means the last 6
					// seconds. The ring fills 1 - tot/30, so tot 12 gives 0.6.
					if (tot >= 0 && tot <= 30) {
						if ((30 - tot <= 16) && (30 - tot > 6)) {
							if (ButtonHistory.interactable == false) {
								ButtonHistory.interactable = true;
								ButtonRules.interactable = true;
							}
							betAcceptFlag = true;
							pinkCircle.GetComponent<Image> ().color = Color.yellow;
						} else if (30 - tot <= 6) {
							// betAcceptFlag is still true on the first red frame, so the previous
							// result is recorded and the result display is cleared exactly once.
							if (betAcceptFlag) {
								AppendPrevResult ();
								results.ClearBet ();
							}
							betAcceptFlag = false;
							pinkCircle.GetComponent<Image> ().color = Color.red;
							ButtonHistory.interactable = false;
							ButtonRules.interactable = false;
							if (isWindowopend) {
								HideHistory ();
								HideRules ();
							}
						} else {
							if (ButtonHistory.interactable == false) {
								ButtonHistory.interactable = true;
								ButtonRules.interactable = true;
							}
							betAcceptFlag = true;
							pinkCircle.GetComponent<Image> ().color = Color.green;
						}
						pinkCircle.GetComponent<Image> ().fillAmount = 1 - tot / 30;
						// At second 30 the window closes. totflag moves the loop into the phase
						// after betting.
						if (tot == 30) {
							networkManager.totflag = true;
							betAcceptFlag = false;
						}
						TimerLabel.text = "Time Left: " + (30 - tot);
					}
				} else {
					if (tot > 30 && tot <= networkManager.Specialroulette12value) {
						betAcceptFlag = false;
						pinkCircle.GetComponent<Image> ().color = Color.clear;
						TimerLabel.text = " ";
						pinkCircle.GetComponent<Image> ().fillAmount = 0;
					}
					// One second before Specialroulette12value the round resets. If the balance
					// cannot cover last round's total, the table is cleared; otherwise a rebet is
					// offered for the bets still on the table.
					if (tot >= (networkManager.Specialroulette12value - 1)) {
						sentStatusFlag = false;
						checkNclearReBet ();
						if (totalBet > 0) {
							rebetButton.SetActive (true);
							bIsRebetNSpinOn = true;
						}
			
						pinkCircle.GetComponent<Image> ().fillAmount = 0;
					}
				}
				if (sendSpin) {
					try {
						sendSpin = false;
					} catch (Exception e) {
					}
				}


				// Rebets and fresh bets are sent as they are, or as an empty list when totalBet is
				// 0. Bets carried from the last spin without a rebet are cleared and an empty list
				// is sent. Both send methods clear sendFlag, which stops repeats.
				if (sendFlag) {
					try {
						if (bIsRebet || bIsInitbet) {
							if (bIsRebet)
								bIsRebet = false; 
							else if (totalBet > 0) {
								bIsInitbet = false;
							}
							if (totalBet > 0) {
							
								SendBetDetails ();
							} else {

								SendEmptyBetDetails ();
							}
						} else {

							ClearAllBetOnTable ();
							SendEmptyBetDetails ();
							
						}
					} catch (Exception e) {
					}
				}
				// Pressing the C key clears all bets, but only while the clear button is shown.
				if (Input.GetKeyDown (KeyCode.C) && clearButton.active) {
						ClearAllBet ();
				}
			}
		}

		/// <summary>
		/// Checked on every loop step. A lost connection shows a lasting alert and asks the network
		/// manager to reload the login scene.
		/// </summary>
		private void checkNetWork(){
			if(!sfxServer.IsConnected){
				showAlertBox("Please Wait Network is not Responding",2);
				networkManager.reLoadLoginScreen();
			}
		}
		/// <summary>
		/// Used when a server reply cannot be read or repeats a hand id. It does not check the
		/// connection first.
		/// </summary>
		private void checkNetWork1(){
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
		}

		// To ReLogin.
		private void reLoadLoginScreen(){
			showAlertBox("ReLogin Again",1);
			Application.LoadLevel(0);
		}


		/// <summary>
		/// Runs all four checks without stopping early, so when several fail the alert of the last
		/// one is the one left shown. For example, with minBet 10, nothing yet on the spot and a 5
		/// chip, 0 + 5 &lt; 10 fails with the minimum-bet message if the balance is at least 10.
		/// </summary>
		bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt ){
			bool flag=true;
			if (totalBet >= maxTotalBetLimit) {
						ShowTweenLabel ("Max Bet Limit Reached!");
						flag = false;
				}
			if (dBalance <= 0 || betAmt > dBalance) {
							ShowTweenLabel ("Insufficient Balance To Place Bet");
							flag = false;
				}
			if (getBetAmtOnPos (bettype, betpos) + betAmt < minBet) {
					if (dBalance < minBet)
						ShowTweenLabel ("Insufficient Balance To Place Bet");
					else
						ShowTweenLabel ("Minimum Bet Amount is :" + minBet);
					flag = false;
				}
			if (getBetAmtOnPos (bettype, betpos) >= maxBet) {
						ShowTweenLabel ("Maximum Bet Amount is :" + maxBet);
						flag = false;
				}
			return flag;
		}

	/// <summary>
	/// Adds up betAmount over every stored bet with the same position and type. The answer is 0
	/// when none match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos){
		double retamt=0;
				SFSObject tempBetParam = new SFSObject ();
				for (int i = 0; i < allBets.Size (); i++) {
					tempBetParam = (SFSObject)allBets.GetSFSObject (i);
					if (betPos == tempBetParam.GetUtfString (betPosition) && bettype == tempBetParam.GetInt (betType)) {
						retamt += tempBetParam.GetDouble (betAmount);
					}
				}
			return retamt;
		}


	//Check For Re Bet Or Clear.
	// if Rebet is false it clears the bets else it returns TRUE. 
	private bool checkNclearReBet(){
		bool flag=false;
			if(dBalance < prevBetTotal) {
				ClearAllBetOnTable();
				AppendPrevResult();
			}else{ 
					flag=true;
		}
			return flag; // Rebet true
	}


	// To Add Sfs Bet Object To allbets array.
	public override void AddSFSBetObject (int _betType, string _betPos, 
		                                  Vector3 _betPosition, 
		                                  ref Collider _betCollider, 
		                                  int _minBet, int _maxBet)
		{ 
			if (bIsRebetNSpinOn) {
				ShowTweenLabel ("Please Click on Rebet button"); 
				return;
			}
			// The straight cap is checked first. It parses _betPos as an int to find the covered
			// numbers.
			if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)){
				ShowTweenLabel ("Max straight bet is "+STRAIGHTMAX); 
				return;
			}
			winLabel.text = "";
			// A result animation still showing is cleared before the new bet goes on.
			if (results.isAnim) {
				   results.ClearBet();
				   AppendPrevResult();
			}
		if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt)) {
	
						// First change after a spin. If the balance covers last round's total,
						// those bets are kept and charged now. Otherwise checkNclearReBet has
						// already cleared them and only prevBetTotal is reset.
						if (!bIsnewBet) {
							if (checkNclearReBet() == true) {
								totalBet = prevBetTotal;
								prevBetTotal = 0;
								dBalance = dBalance - totalBet;
								bIsnewBet = true;
								bIsRebetNSpinOn = false;
							} else {
								prevBetTotal = 0;
								bIsnewBet = true;
								bIsRebetNSpinOn = false;
							}

						}
						// The chip is cut down to the spot's maximum, and then to the remaining
						// balance if that still passes the minimum. A 50 chip with balance 30, an
						// empty spot and minBet 10 becomes a bet of 30.
						double tempBetAmt = betAmt;
						if (tempBetAmt > _maxBet) {
								tempBetAmt = _maxBet;
								ShowTweenLabel ("Max Bet Limit Reached!");
						}
						if (tempBetAmt > dBalance) {
								if (getBetAmtOnPos (_betType, _betPos) + dBalance > _minBet) {
				
										tempBetAmt = dBalance;
								} else {
										ShowTweenLabel ("Insufficient balance to play");
										return; // no need to add bet as he has less amount than getbetamtonpos(min bet)
								}
			
						}

						// A true result means the spot already had a bet, which was either topped
						// up or refused. Only a spot with no bet yet gets a new chip.
						if (!CheckForOverrideBet (_betPos, _betType, tempBetAmt, _maxBet)) {
								if (totalBet + tempBetAmt > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
										return;
								}

								totalBet += tempBetAmt;

								if (totalBet > maxTotalBetLimit) {
										tempBetAmt = maxTotalBetLimit - (totalBet - tempBetAmt);
										totalBet = maxTotalBetLimit;
										bIsTableMaxBetLimit = true;
										ShowTweenLabel ("Max Bet Limit Reached!");
								}
				
								GetComponent<AudioSource> ().clip = clipSound;
								GetComponent<AudioSource> ().Play ();
								totalBetLabel.text = "" + totalBet.ToString ();
						
								dBalance -= tempBetAmt ;

						// The stake is spread over the covered numbers, so the straight cap sees
						// it on later bets.
						int[] arr = getnos (_betType, int.Parse (_betPos));
						updateBetamounts (arr, tempBetAmt);
							balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );

								Transform instantiateChip = (Transform)Instantiate (ChipObj);
								instantiateChip.SetParent (GameObject.Find ("BetRegion").transform);
								instantiateChip.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
								instantiateChip.position = _betCollider.bounds.center;
								instantiateChip.localEulerAngles = new Vector3 (0, 0, 0);
								Text betText = instantiateChip.GetComponentInChildren<Text> ();
								betText.text = tempBetAmt.ToString ();
								
								// Both lists grow together, so index i names the same bet in each.
								// CheckForOverrideBet, RemoveBet and DoubleBet depend on this.
								allBetsInfo.Add (new betInfo (instantiateChip, _betCollider, _maxBet));
				
								SFSObject obj = new SFSObject ();
								obj.PutInt (betType, _betType);
								obj.PutUtfString (betPosition, _betPos);
								obj.PutDouble (betAmount, tempBetAmt);
								obj.PutInt (maxbetlimit, _maxBet);
								allBets.AddSFSObject (obj);

								if (!(clearButton.active))
								{
										clearButton.SetActive(true);
										doubleButton.SetActive(true);
								}
						}
				}
		}
	/// <summary>
	/// Returns true when any covered number's stake plus an even share of betamt, each rounded by
	/// Utils.getCustomRoundedNumber to 2 places, goes over STRAIGHTMAX. For example, a split of
	/// 1000 puts 500 on a number that already holds 2600, giving 3100 &gt; 3000, so the bet is
	/// refused.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson, double betamt)
	{
		bool flag=false;
		double va = betson.Length;
		double temp = betamt / va;
	
		for (int i = 0; i < betson.Length && !flag; i++) {
			double test= Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2)+Utils.getCustomRoundedNumber(temp,2);
			double neworold=test-STRAIGHTMAX;
			if(neworold>0){
				flag=true;
			}
		}
	return flag;
	}
/// <summary>
/// Adds an even share of amt to each covered number's stake. A street of 90 adds 30 to each of
/// three numbers.
/// </summary>
private void updateBetamounts(int[] betson, double amt)
{
	double va = amt / betson.Length;

	for (int i = 0; i < betson.Length; i++) {
				doublearrbets [betson [i]] = doublearrbets [betson [i]] + va;
		}
	}

		/// <summary>
		/// Looks for the first stored bet with the same position and type. If it finds one, it
		/// either refuses with an alert or adds amt to it, updating the total, balance, stakes,
		/// chip label and SFS amount. It returns true in both cases and false when no bet exists at
		/// that spot.
		/// </summary>
		bool CheckForOverrideBet(String _betPos , int _betType, double amt, int _maxBet)
		{
				double tempamt=0;
				individualMaxFlag=false;
				totalMaxFlag=false;
				double tempTotalBet = totalBet;
			double tempAmt=0;
				SFSObject tempBetParam = new SFSObject ();
				for (int i = 0; i < allBets.Size (); i++) {
						tempAmt=0;
						tempBetParam = (SFSObject)allBets.GetSFSObject (i);
						if (_betPos == tempBetParam.GetUtfString (betPosition) && _betType == tempBetParam.GetInt (betType)) {
				
								// The spot is refused when it is already at its maximum or the
								// table has hit its overall limit.
								if (tempBetParam.GetDouble (betAmount) == _maxBet || bIsTableMaxBetLimit) {
										ShowTweenLabel ("Max Bet Limit Reached!");	
										return true;
								}
								double tempBetAmt = amt;
								tempAmt=tempBetParam.GetDouble (betAmount);
								// amt now holds the merged amount. With 20 already on the spot and
								// a 10 chip it is 30, which is then checked against the table
								// limit and the spot maximum.
								amt += tempBetParam.GetDouble (betAmount);
								if (amt + tempTotalBet > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");	
										return true;
								}
						if (amt > maxTotalBetLimit) 
						{
							
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								}			
								if (amt > _maxBet) {
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");	
										return true;
								}
								// The new table total adds only the chip value, since the existing
								// part is already counted.
								tempTotalBet += tempBetAmt;
								   if(tempTotalBet > maxTotalBetLimit)
							{

								if(!individualMaxFlag){
									tempamt = _maxBet - totalBet;
									amt = tempamt + tempAmt;
								}
								ShowTweenLabel("amt" +amt +"TempAmt"+tempBetAmt+"totalBet"+totalBet+ "holdAmount"+tempAmt );
									totalBet = maxTotalBetLimit;
										bIsTableMaxBetLimit = true;
									totalMaxFlag=true;
								} else {
										totalBet = tempTotalBet;
						}
						// The balance is charged the chip value, or tempamt when the table limit
						// cut the bet, and the same amount is spread over the covered numbers.
						if(individualMaxFlag){
							dBalance-=tempBetAmt;
							int[] items = getnos (_betType, int.Parse (_betPos));
							updateBetamounts (items,tempBetAmt);
						}
						else if(totalMaxFlag){
							dBalance-=tempamt;
							int[] items = getnos (_betType, int.Parse (_betPos));
							updateBetamounts (items,tempamt);
						}
						else{
							dBalance-=tempBetAmt;
							int[] items = getnos (_betType, int.Parse (_betPos));
							updateBetamounts (items,tempBetAmt);
						}
		balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
						totalBetLabel.text = "" + totalBet.ToString ();

						// The chip at the same index in allBetsInfo shows the merged amount.
						Transform existingChip = allBetsInfo [i].chipsPlaced; 
						Text betText = existingChip.GetComponentInChildren<Text> ();
								betText.text = amt.ToString ();
								
								allBets.GetSFSObject (i).PutDouble (betAmount, amt);
								GetComponent<AudioSource> ().clip = clipSound;
								GetComponent<AudioSource> ().Play ();
								return true;
						}
				}
				return false;
		}

	// When Server responds.
	protected override void OnGameMoveResponse (BaseEvent evt)
		{ //Getting Server Response for Place Bet
				string strCmd = (string)evt.Params ["cmd"];
				ISFSObject responseParam = (SFSObject)evt.Params ["params"];
		if (strCmd == "MR") {
						
			if(Application.loadedLevelName == loadLevelLabel && this.GetHashCode()==HashId ){
			StartWheelRotation ();
			string ball="";
			try{
				ball = responseParam.GetUtfString ("wheelresult");
			}
			catch(Exception e){
				// A missing or unreadable wheel result is treated as a network failure and the
				// player is sent back to the login scene.
				checkNetWork1();
			}
			
			try{
				DestFinalWheelPosition (ball);
			}
			catch(Exception e){
				checkNetWork1();
			}
						
			ball="";
			// Win amount, balance and hand id are stored here and applied later in
			// CheckIfWheelHasStop.
			winAmt = responseParam.GetUtfString ("winamount");
			mrflag = true;
			refreshatend = false;
			arrivedBalance = double.Parse( responseParam.GetUtfString ("realchips"));
			try {
					string tempID = responseParam.GetUtfString("handid").Trim();

					// Hand id "0" means no history row is written when the wheel stops. A hand id
					// seen before shows a disconnect alert and forces a relogin.
					if(tempID !="0".Trim()) {
                        m_sHandID = tempID;
						if(handslist.Contains(m_sHandID.Trim())) {
								ShowTweenLabel("Network Disconnected");
								checkNetWork1();
						} else {
								handslist.AddFirst(m_sHandID.Trim());
							}
					} else {
						m_sHandID="0".Trim();
					}
			} catch(Exception e) {
			}
						// Moves the clock so tot reads 30 when the spin starts.
						setCorrection(30);
						sendSpin = true;
					}
					clr = false;
				} 	else if (strCmd == "refreshChips") {	
			if(Application.loadedLevelName == loadLevelLabel){
							// At second 30 with a spin result pending, realchips is kept as the
							// balance to apply when the wheel stops. From second 24 through 29,
							// refresh messages are ignored.
							if (tot == 30) {
							if(mrflag){
								tempDBalance = responseParam.GetDouble ("realchips");
								isRefreshChips=true;
							}
							} else if (tot < 24 || tot > 30) {

								// After second 30, the refresh amount is added and the refresh
								// button starts blinking if the wheel has already stopped. If a
								// result is still pending, realchips is kept for the wheel stop
								// instead.
								if(tot>30){
									if(refreshatend){
									isRefreshChips=true;
									if(!isRefreshTaken){
										try {
										refreshAmt=responseParam.GetDouble ("refreshAmount");
										strtBlinkRefresh ();
										isRefreshTaken=true;
										}
										catch(Exception e){
										}
									}else{
										double tmp= responseParam.GetDouble ("refreshAmount");
										refreshAmt+=tmp;
										
									}
								}else if(mrflag){ 
									tempDBalance = responseParam.GetDouble ("realchips");
								
									isRefreshChips=true;
								}
								}else{
							// Before second 24 the refresh amount is added to refreshAmt, and the
							// blinking starts on the first message only.
							isRefreshChips=true;
							if(!isRefreshTaken){
								try {
									refreshAmt=responseParam.GetDouble ("refreshAmount");
									strtBlinkRefresh ();
									isRefreshTaken=true;
								}catch(Exception e){
								}
							}else{
								double tmp= responseParam.GetDouble ("refreshAmount");
								refreshAmt+=tmp;
							}
						}
							}
				}
				
		}
}
		//Sending Bet Details to Server
		public override void SendBetDetails (){ //Sendng Bet Details to Server
			sendFlag = false;
			emptyflag = false;
			SFSObject data = new SFSObject ();				
			data.PutSFSArray ("MDOS", allBets);
			sfxServer.Send (new ExtensionRequest ("MD", data, sfxServer.LastJoinedRoom));
		}


	/// <summary>
	/// Sends the same request with an empty list when there is nothing to bet this round.
	/// </summary>
	public void SendEmptyBetDetails (){ //Sendng Bet Details to Server
			sendFlag = false;
				emptyflag = true;
			SFSObject data = new SFSObject ();				
			data.PutSFSArray ("MDOS", new SFSArray());
			sfxServer.Send (new ExtensionRequest ("MD", data, sfxServer.LastJoinedRoom));
		}

	/// <summary>
	/// Only r1Pos is used. It drives the inner wheel and the ball, and is kept as text for the
	/// history row. int.Parse throws on empty or non-numeric input, which the caller treats as a
	/// network failure.
	/// </summary>
	public void DestFinalWheelPosition (string r1Pos, string r2Pos = "", string r3Pos = "")
	{


		nInnerWheel = int.Parse (r1Pos);
		innerWheel.SetResult (int.Parse (r1Pos));
		ballManager.SetPosition (int.Parse (r1Pos));
		m_sBallPos=r1Pos;
		r1Pos = "";
								
	}


	// To show the previous results.

	private void AppendPrevResult(){

		if (clr == false) {
			pr.AddFirst (results.previewsResult);
			previousResultsLabel.text = "";
						int count = 0;
				foreach (string st in pr) {
					if (count < 6)
						previousResultsLabel.text += "" + st;
					count++;
				}
			hid.text = "";
			winLabel.text = "";
			clr = true;
		}
	}

	
	//Wheel StartRotation
	public override void StartWheelRotation ()
		{
				sendSpin = false;
				GetComponent<Roulette12TimerCloseCam> ().m_bGetBallPos = false;
				Roulette12TimerBaseRotation.m_bkeepRotating = false;
				GetComponent<AudioSource> ().clip = SpinSound;
				GetComponent<AudioSource> ().Play ();
				GetComponent<AudioSource> ().loop = true;
				ballPosition.position = baseBallPosition;
				ballPosition.rotation = Quaternion.identity;
				bIsWheelRotating = true;
				isWheelRotating=true;

				ballManager.OnBallAddVelocity ();

				baseWheel.StartRotating ();
				prevBetTotal = totalBet;
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				rebetButton.SetActive(false);
				bIsnewBet=false;

			}
	/// <summary>
	/// Chip buttons are ordered 2, 5, 10, 50, 100, 500, 1000, 3000. lastBetChip is a 1-based index
	/// into betChips, with 0 meaning none is chosen yet. The old choice is shrunk and enabled
	/// again, and the new one is enlarged to 1.3 and disabled.
	/// </summary>
	public void AddChip2(){
		betAmt=2;
	
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			
			this.lastBetChip = 1;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 1;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
		
	}
	
	/// <summary>
	/// Selects the second chip button with a value of 5, in the same way as AddChip2.
	/// </summary>
	public void AddChip5(){
		betAmt=5;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 2;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 2;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	/// <summary>
	/// Selects the third chip button with a value of 10.
	/// </summary>
	public void AddChip10(){
		betAmt=10;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 3;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 3;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	/// <summary>
	/// Selects the fourth chip button with a value of 50.
	/// </summary>
	public void AddChip50(){
		betAmt=50;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 4;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 4;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	/// <summary>
	/// Selects the fifth chip button with a value of 100.
	/// </summary>
	public void AddChip100(){
		betAmt=100;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 5;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 5;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	/// <summary>
	/// Selects the sixth chip button with a value of 500.
	/// </summary>
	public void AddChip500(){
		betAmt=500;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 6;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 6;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
		
	/// <summary>
	/// Selects the seventh chip button with a value of 1000.
	/// </summary>
	public void AddChip1k(){
		betAmt=1000;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 7;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 7;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	/// <summary>
	/// Selects the eighth chip button with a value of 3000.
	/// </summary>
	public void AddChip3k(){
		betAmt=3000;
		if(this.lastBetChip != 0){
			this.betChips[this.lastBetChip-1].interactable=true;
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1f,1f,1f);
			this.lastBetChip = 8;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}else{
			this.lastBetChip = 8;
			
			GameObject.Find(this.betChips[this.lastBetChip-1].name).transform.localScale= new Vector3(1.3f,1.3f,1.3f);
			this.betChips[this.lastBetChip-1].interactable=false;
		}
	}
	
	
	// this method is to clear all the bets on table once he got the bets and evaluated.
	protected override void ClearAllBetOnTable ()
		{
				int j = allBets.Size () - 1;
				while (allBets.Size () != 0) {
						allBets.RemoveElementAt (j);
						j = allBets.Size () - 1;
				}
				foreach (betInfo allBetInfo in allBetsInfo) {
						Destroy (allBetInfo.chipsPlaced.gameObject);
						allBetInfo.betCollider.enabled = true;
				}
		allBetsInfo.Clear ();
			// The stake goes back to dBalance only for bets charged this round. Carried bets from
			// a spin, where bIsnewBet is false, were never taken from dBalance.
			if(bIsnewBet)
				{
				dBalance += totalBet;
			balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
				}
				prevBetTotal = totalBet;
				totalBet = 0; 
				bIsTableMaxBetLimit = false;
				totalBetLabel.text = "";
				paidAmt.text = "";
				winLabel.text="";
				results.ClearBet ();
		bIsRebetNSpinOn = false;
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				rebetButton.SetActive(false);
		bIsnewBet=true;
		bIsInitbet=true;
		bIsRebet=false;
		initmaxbets ();
		}
	
	
		//This method is to Check if the wheel has stop to place the extended winning ball on wheel if the ball moves  away
		//from the position 
		public override void CheckIfWheelHasStop ()
		{
				numWheelStopMoving ++;
				int aboveNValue = 0;
		
				if (numWheelStopMoving >= aboveNValue) {
						if (bIsSpRoulette12) {
								GetComponent<Roulette12TimerCloseCam> ().SetCamPosition ();
						}
			numWheelStopMoving = 0;
		double doubleWinAmt = double.Parse(winAmt);
		// Rounds the win to two decimals, so 3.14159 becomes "3.14".
		winAmt = ""+(System.Math.Round(doubleWinAmt, 2)) + ("");
		m_sWon = winAmt;
		if(!m_sHandID.Equals("0")) {
			winLabel.text = "" +winAmt;
			
			hid.text = "" +m_sHandID;
			HistoryContent();
		} else { 
			winLabel.text = "";
			hid.text="-----";
		}
				// A pending refresh balance replaces the "MR" balance and is used up here.
				if (!isRefreshChips) {
					
					double_dBalance = arrivedBalance;
						dBalance = (int) double_dBalance;
						fractdBalance = double_dBalance - dBalance;

				} else {
					double_dBalance = tempDBalance;
					dBalance = (int) double_dBalance;
					fractdBalance = double_dBalance - dBalance;
					tempDBalance = 0;
					isRefreshChips = false;
				
				}
			balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
			if (allBetsInfo != null) {
						foreach (Roulette12TimerGameManager.betInfo allBetInfo in allBetsInfo) {
								allBetInfo.chipsPlaced.gameObject.SetActive(false);
						}
						totalBetLabel.text = "";
				}
				bIsWheelRotating = false;
				isWheelRotating=false;
				mrflag = false;
				// Marks the round as settled, so later refresh messages after second 30 credit
				// refreshAmt.
				refreshatend = true;
				winAmt="";
				}
		}
		
		
		/// <summary>
		/// Shows an alert that hides itself after two seconds.
		/// </summary>
		public void ShowTweenLabel (string label)
		{
			showAlertBox(label,1);
		}
	public void ShowTweenLabel1 (string label)
	{
		alert.text="Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text= label;
		StartCoroutine(HideAlert());
	}
		/// <summary>
		/// Removes the first bet matching the type and position, takes its stake off the per-number
		/// array and the total, and then destroys its chip and drops it from both lists at the same
		/// index.
		/// </summary>
		public void RemoveBet (int _betType, string _betPos)
		{
				SFSObject tempBetParam = new SFSObject ();
				int indxToBeRemoved = 0;
				bool foundBet = false;

				for (int i = 0; i < allBets.Size (); i++) {
						tempBetParam = (SFSObject)allBets.GetSFSObject (i);
						if (tempBetParam.GetInt (betType) == _betType 
		    		&& tempBetParam.GetUtfString (betPosition) == _betPos) {
								// A bet placed this round is refunded into dBalance.
								if (!bIsRebetNSpinOn) {
										double tempBetAmt = tempBetParam.GetDouble (betAmount);
									int[] removeArr = getnos (_betType, int.Parse (_betPos));
									clearBetamountsArray(removeArr,tempBetAmt);
										totalBet -= tempBetAmt;
										totalBetLabel.text = "" + totalBet;
										dBalance += tempBetAmt;
									balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
				}
								
				else {
										double tempBetAmt=tempBetParam.GetDouble (betAmount);
									int[] removeArr = getnos (_betType, int.Parse (_betPos));
									clearBetamountsArray(removeArr,tempBetAmt);
										totalBet -= tempBetAmt;
										// For carried bets, the first removal after a spin charges
										// the rest of the carried total. For example, carried bets
										// of 10 and 20 with the 10 removed leave a total of 20 and
										// charge 20.
										if (bIsnewBet == false) {
												prevBetTotal = 0;
												dBalance = dBalance - totalBet;
												bIsnewBet = true;
												bIsRebetNSpinOn = false;
										}
										totalBetLabel.text = "" + totalBet;
										prevBetTotal = totalBet;
				}
								balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
						Destroy (allBetsInfo [i].chipsPlaced.gameObject);
								indxToBeRemoved = i;
								foundBet = true;
								break;
						}
				
				}
				if (foundBet) {
						allBets.RemoveElementAt (indxToBeRemoved);
						allBetsInfo.RemoveAt (indxToBeRemoved);

						if (bIsTableMaxBetLimit)
								bIsTableMaxBetLimit = false;
				}
		try
		{
				// Clear and double are hidden once no bets remain.
				if (allBets.Size ()<= 0 || allBets == null) {
						clearButton.SetActive (false);
						doubleButton.SetActive(false);
						
				}
		}
		catch(Exception e)
		{
		
		}
		}
	
		/// <summary>
		/// Refused while the wheel spins, while a refresh waits, or outside the betting window.
		/// Otherwise the stakes are zeroed, the previous result is recorded and the table is
		/// cleared with a refund.
		/// </summary>
		public void ClearAllBet ()
		{
			if (isWheelRotating) {
				ShowTweenLabel("Please wait");
				return;
			}
			if (isRefreshChips) {
				ShowTweenLabel("Accept Refresh Amount");
				return;
						}
			if (!bIsWheelRotating && BetAcceptFlag) {
				initmaxbets();
				AppendPrevResult ();
				ClearAllBetOnTable ();
			} else if (!BetAcceptFlag) {
				ShowTweenLabel ("No More Play Please");
			}
		}
		// Animate the chips on clear.
		private void AnimateChipClear ()
		{
				// Starts WaitAndClear by name. It then calls ClearAllBetOnTable.
				StartCoroutine ("WaitAndClear");
		}
		private void RestorePreviousResults ()
		{
				previousResultsLabel.text = "";
		}
		IEnumerator WaitAndClear ()
		{
				yield return new WaitForSeconds (0);
				ClearAllBetOnTable ();
		}
	// Rebet
	public void Rebet ()
	{
		if (!BetAcceptFlag) {
			ShowTweenLabel ("No More Play Please");
			return;
		}
		if (isRefreshChips) {
				ShowTweenLabel("Accept Refresh Amount");
				return;
			}
			if (!bIsWheelRotating) {
				if (dBalance - totalBet >= 0) { //totalbet  <=dbalance
						dBalance -= totalBet;
					balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
						bIsnewBet = true;
						bIsInitbet = false;
						AppendPrevResult ();
						results.ClearBet ();
						bIsRebetNSpinOn = false;
						rebetButton.SetActive (false);
						clearButton.SetActive (true);
						doubleButton.SetActive (true);

				bIsTableMaxBetLimit = false;
				foreach (Roulette12TimerGameManager.betInfo allBetInfo in allBetsInfo) {
						allBetInfo.chipsPlaced.gameObject.SetActive(true);
				}
				totalBetLabel.text="" + prevBetTotal;
						bIsRebet = true;
						winLabel.text="";
				} else {
					ShowTweenLabel("Insufficient Balance");
					rebetButton.SetActive(false);
					ClearAllBet();
					return;
				}
		}
	}

		/// <summary>
		/// Returns true when doubling any stored bet would exceed its own maxbetlimit. For example,
		/// 30 with a limit of 50 gives 60 &gt; 50.
		/// </summary>
		public bool isAnyBetReachedMaxBet ()
		{
				bool flag = false;
				SFSObject tempBetParam = new SFSObject ();
				for (int i = 0; i < allBets.Size () && !flag; i++) {
						tempBetParam = (SFSObject)allBets.GetSFSObject (i);
						double tempAmt = tempBetParam.GetDouble (betAmount);
						double maxBet = 0 + tempBetParam.GetInt (maxbetlimit);
						if (tempAmt + tempAmt > maxBet) {
								flag = true;
						}
				}
		return flag;
		}
		
	/// <summary>
	/// Returns true, meaning doubling is allowed, when no number's stake would exceed STRAIGHTMAX
	/// once doubled. A stake of 1600 gives 3200 &gt; 3000, so it returns false.
	/// </summary>
	private bool isStriaghtPlayReached()
	{
		bool flag = true;
		for (int i = 0; i < doublearrbets.Length && flag; i++) {
			if(doublearrbets[i] + doublearrbets [i] > STRAIGHTMAX)
				flag=false;
		}
		return flag;
	}
	/// <summary>
	/// Doubles every bet on the table. Each bet that would pass its maximum is raised only to that
	/// maximum, and the per-number stakes are doubled at the end.
	/// </summary>
	public void DoubleBet ()
	{
		if (isWheelRotating) {
			ShowTweenLabel("Please wait");
			return;
		}
		if (!BetAcceptFlag) {
			ShowTweenLabel ("No More Play Please");
			return;
		}
		if (isRefreshChips) {
				ShowTweenLabel("Accept Refresh Amount");
				return;
			}
		if (isAnyBetReachedMaxBet ()) {
			ShowTweenLabel ("Some Bets Will Reach MaxBet Limit, While Doing Double");
			return;
		}
		
			if (!isStriaghtPlayReached ()) {
				ShowTweenLabel ("Max Straight Bet Reached ");
				return;
			}
		// Bets from this round are already paid, so doubling needs totalBet more. Carried bets
		// also need their own stake, so twice totalBet is needed.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
			ShowTweenLabel ("Insufficient Balance!");
			return; // No need to double as he cannot. So if he adds for the first time it should say insufficient balance.
		}
				if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag) {
			if (dBalance - totalBet >= 0 && bIsnewBet == false) {
											
											dBalance -= totalBet; //no rebet reduce bet
										}
										bIsnewBet = true;
										results.ClearBet ();
										AppendPrevResult ();
										bIsRebetNSpinOn = false;
										SFSObject tempBetParam = new SFSObject ();
										for (int i = 0; i < allBets.Size (); i++) {
												tempBetParam = (SFSObject)allBets.GetSFSObject (i);
												double tempAmt = tempBetParam.GetDouble (betAmount);
												if (totalBet >= maxTotalBetLimit) {
														return;
												}
												if (tempAmt == allBetsInfo [i].maxBet) {
														ShowTweenLabel ("Max Bet Limit Reached!");
												} else {
												 		double tempdba=tempAmt;
														// A bet that would reach its maximum is raised only
														// to it. 30 with a maximum of 50 costs 20 and
														// becomes 50. Otherwise the bet's own amount is
														// charged and it doubles.
														if (tempAmt + tempAmt >= allBetsInfo [i].maxBet) {
																tempdba = allBetsInfo [i].maxBet - tempAmt;
																
																totalBet += tempdba;
																tempAmt = allBetsInfo [i].maxBet;
															dBalance-=tempdba;
															if(dBalance<0){
																return;
															}
    balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
														} else {														
																totalBet += tempAmt;
															dBalance-=tempAmt;
															if(dBalance<0){
																return;
															}
    balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
															tempAmt += tempAmt;
														}
												
												       if (totalBet > maxTotalBetLimit) {
														tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
														totalBet = maxTotalBetLimit;
														bIsTableMaxBetLimit = true;
													   
												}
 
												totalBetLabel.text = "" + totalBet.ToString ();
												allBetsInfo [i].chipsPlaced.GetComponentInChildren<Text> ().text = tempAmt.ToString ();
												
												allBets.GetSFSObject (i).PutDouble (betAmount, tempAmt);
												
									}
								}
								doubleStriaghtBets();
		} else if (!BetAcceptFlag) {
		ShowTweenLabel ("No More Play Please");
		}
	}
	private void doubleStriaghtBets()
	{
		for (int i = 0; i < doublearrbets.Length; i++) {
			doublearrbets[i]=doublearrbets[i]*2;
			
		}
	}
		/// <summary>
		/// Handler for the refresh button. It credits the waiting refresh amount.
		/// </summary>
		public void RefreshChips ()
		{
				stopBlinkRefresh ();
		}
		private void strtBlinkRefresh ()
		{
				RefreshButton.SetActive (true);
				StartCoroutine ("blinkButton");
		}
		/// <summary>
		/// Stops the blinking, adds refreshAmt to the balance and splits it again. For example, 100
		/// + 0.5 with a refresh of 20.25 gives 120.75, which becomes 120 and 0.75.
		/// </summary>
		private void stopBlinkRefresh ()
		{
				StopCoroutine ("blinkButton");
				isRefreshChips = false;
				RefreshButton.SetActive (false);
				dBalance += refreshAmt;
				refreshAmt=0;
				double_dBalance=dBalance + fractdBalance;
				dBalance=(int)double_dBalance;
				fractdBalance=double_dBalance-dBalance;
				balanceLabel.text = "" +string.Format("{0:00.00}", (dBalance+fractdBalance) );
				isRefreshTaken=false;

		}
		/// <summary>
		/// Swaps the refresh button between two atlas sprites every 0.4 seconds. It credits the
		/// amount itself once tot falls in seconds 24 to 29.
		/// </summary>
		IEnumerator blinkButton ()
		{
				float timer = 0;	
				timer += Time.deltaTime;
				while (timer > 0) {
						RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh");
						yield return new WaitForSeconds (0.4f);
						RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh2");
						
						yield return new WaitForSeconds (0.4f);
						if (tot >= 24 && tot < 30) {
								stopBlinkRefresh ();
						}
			
						
				}
		}
	
		/// <summary>
		/// Leaves the room, asks the server for chips, and removes the response listener so this
		/// object stops handling replies.
		/// </summary>
		public void LevelSelect ()
	{
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send (new ExtensionRequest ("getchips", new SFSObject ()));
		reset ();

	}
	private void reset(){
		sfxServer.RemoveEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse); //Get Callback from server	
	}
	

	/// <summary>
	/// Subtracts an even share of betamt from each covered number, but only where the rounded stake
	/// is at least the rounded share.
	/// </summary>
	private void clearBetamountsArray(int[] clearson, double betamt)
	{
		double temp = betamt / clearson.Length;
		for (int i = 0; i < clearson.Length; i++) {
			if(System.Math.Round(doublearrbets[clearson[i]])>= System.Math.Round(temp)){
			doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - temp;
			}
		}
		
		
	}
	/// <summary>
	/// Shows each payout from WheelGamesPayoutDetails multiplied by 10.
	/// </summary>
	private void updatePayoutsDetails(){
		int MULTIPLIER = 10;
		payoutforstraight.text = "" + (WheelGamesPayoutDetails.getStraightBet () * MULTIPLIER);
		payoutforsplit.text = "" + (WheelGamesPayoutDetails.getSplitBet () * MULTIPLIER);
		payoutforstreet.text = "" + (WheelGamesPayoutDetails.getStreetBet () * MULTIPLIER);
		payoutforcorner.text = "" + (WheelGamesPayoutDetails.getCarnorBet () * MULTIPLIER);
		payoutforevenodd.text = "" + (WheelGamesPayoutDetails.getEvenoddBet () * MULTIPLIER);
		payoutforsix.text = "" + (WheelGamesPayoutDetails.getDozenBet () * MULTIPLIER);
		
	}

		/// <summary>
		/// Maps a bet type and spot to the numbers it covers, which are used as indexes into
		/// doublearrbets. Examples: STRAIGHT 7 gives [7], STREET 2 gives [4,5,6], SPLIT 2 gives
		/// [4,7], SPLIT 10 gives [1,2], CORNER 1 gives [1,2,4,5], CORNER 4 gives [2,3,5,6], DOZEN 2
		/// gives 4 to 9, COLUMN 1 gives [1,4,7,10], and FIVE 9 gives [0,1,2,3]. It returns null
		/// when no case matches.
		/// </summary>
		public int[] getnos (int bettype, int betpos)
	{
		switch (bettype) {
		case OTHERBETS:
			switch(betpos)
			{
			// Spots 1 and 4 cover the odd numbers 1 to 11. Spots 2 and 3 cover the even numbers 2
			// to 12.
			case 1:				
			case 4:
				int []arrayofInsieX = new int[6];
				for (int i = 0; i < 6; i++) {
					arrayofInsieX [i] = 2 * i + 1;
				}
				return arrayofInsieX;
			case 2:
			case 3:
				int []arrayofInsie = new int[6];
				for (int i = 0; i < 6; i++) {
					arrayofInsie [i] = 2 * (i + 1);
				}
				return arrayofInsie;
				default:
						break;
			}
				break;
			case STRAIGHT:
				int[] arrayofStr = new int[1];
				arrayofStr[0]=betpos;
				return arrayofStr;
		case SPLIT:
				int[]arrayofSplit= new int[2];
				// Split spots are grouped by (betpos - 1) / 3. Spot 5 falls in group 1 and gives
				// [5,8]. Spot 14 falls in group 4 and gives [2,3].
				switch((betpos-1)/3)
				{
				case 0:
					arrayofSplit [0] = 3 * betpos - 2;
					arrayofSplit [1] = 3 * betpos+1;
					return arrayofSplit;
				case 1:
					arrayofSplit [0] = 3 * (betpos - 3) - 1;
					arrayofSplit [1] = 3 * (betpos-3) + 2;
					return arrayofSplit;
				case 2:
					arrayofSplit [0] = 3 * (betpos - 5) - 3;
					arrayofSplit [1] = 3 * (betpos - 5);
					return arrayofSplit;
				case 3:
				case 4:
				case 5:
					arrayofSplit [0] = (3 * ((betpos - 10) % 4)) + 1 + (betpos - 10) / 4;
					arrayofSplit [1] = 3 * ((betpos - 10) % 4) + 2 + (betpos - 10) / 4;
					return arrayofSplit;
				}
				return arrayofSplit;

				case STREET:
				int []streetarr = new int[3];
						streetarr [0] = 3 * betpos - 2;
						streetarr [1] = 3 * betpos - 1;
						streetarr [2] = 3 * betpos;
						return streetarr;
				case CORNER:
				int[] arrayofCorner = new int[4];
				if (betpos < 4) {
					arrayofCorner [0] = 3 * betpos - 2;
					arrayofCorner [1] = 3 * betpos - 1;
					arrayofCorner [2] = 3 * betpos + 1;
					arrayofCorner [3] = 3 * betpos + 2;
				} else {
					arrayofCorner [0] = 3 * ((betpos + 1) % 4) - 1;
					arrayofCorner [1] = 3 * ((betpos + 1) % 4);
					arrayofCorner [2] = 3 * ((betpos + 1) % 4) + 2;
					arrayofCorner [3] = 3 * ((betpos + 1) % 4) + 3;
				}
				return arrayofCorner;
				case FIVE:
				switch(betpos)
				{
				case 2:
					int[] arrayofST = new int[2];
					arrayofST[0]=0;
					arrayofST[1]=1;
					return arrayofST;
				case 3:
					int[] arrayofSTt = new int[2];
					arrayofSTt[0]=0;
					arrayofSTt[1]=2;
					return arrayofSTt;
				case 5:
					int[] arrayofSTT = new int[2];
					arrayofSTT[0]=3;
					arrayofSTT[1]=0;
					return arrayofSTT;
				case 6:
					int[] arrayofCorT = new int[3];
					arrayofCorT[0]=0;
					arrayofCorT[1]=1;
					arrayofCorT[2]=2;
					return arrayofCorT;
				case 8:
					int[] arrayofCorTh = new int[3];
					arrayofCorTh[0]=2;
					arrayofCorTh[1]=0;
					arrayofCorTh[2]=3;
					return arrayofCorTh;
				case 9:
					int[] arrayofCorFr = new int[4];
					arrayofCorFr[0]=0;
					arrayofCorFr[1]=1;
					arrayofCorFr[2]=2;
					arrayofCorFr[3]=3;
					return arrayofCorFr;
				default:
					break;
				}
				break;
				case DOZEN:	
						switch (betpos) {
						case 1:
								int[] arrayofDoz = new int[6];
								for (int i = 0; i < 6; i++) {
										arrayofDoz [i] = 0 + (i + 1);
								}
								return arrayofDoz;
						case 2:
								int[] arrayofTh = new int[6];
								for (int i = 0; i < 6; i++) {
										arrayofTh [i] = 3 + (i + 1);
								}
								return arrayofTh;
						case 3:
								int[] arrayofTT = new int[6];
								for (int i = 0; i < 6; i++) {
										arrayofTT [i] = 6 + (i + 1);
								}
								return arrayofTT;
						default:
								break;
						}
						break;
				case COLUMN:
				switch(betpos)
				{
				case 1:
				int[] arrayofCC = new int[4];
				for (int i = 0; i < 4; i++) {
					arrayofCC [i] = 3 * i + 1;
				}
				return arrayofCC;
				case 2:
				int[] arrayofC = new int[4];
				for (int i = 0; i < 4; i++) {
					arrayofC [i] = 3 * i + 2;
				}
				return arrayofC;
				case 3:
				int[] arrayofCco = new int[4];
				for (int i = 0; i < 4; i++) {
					arrayofCco [i] = 3 * i + 3;
				}
				return arrayofCco;
				default:
						break;
				}
		break;
	
	default:break;
	}
		return null;
	}

		/// <summary>
		/// These overrides expose the chosen chip value, the table-limit flag and the spin flag to
		/// the base class.
		/// </summary>
		public override double BetAmt ()
		{
				return betAmt;
		}
	
		public override bool BIsTableMaxBetLimit ()
		{
				return bIsTableMaxBetLimit;
		}
	
		public override bool BIsWheelRotating ()
		{
				return bIsWheelRotating;
		}

}
