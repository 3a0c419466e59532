/*
 * Runs the client side of a timed mini roulette whose numbers are 0, 00 (stored as 19) and 1 to
 * 18. It places chips, charges them to a local balance, sends the bet list on a server-aligned
 * clock, spins the wheel and settles. FixedUpdate drives the round clock: it opens betting, closes
 * it and sends the bets, and OnGameMoveResponse handles the spin result and chip refreshes. Each
 * bet is held twice at the same index: in allBets for the server and in allBetsInfo for the chip
 * on screen. doublearrbets holds per-number shares for the straight-bet cap. The balance is split
 * into whole and fractional parts, and bets are deducted only from the whole part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Util;
using Sfs2X.Requests;
using Sfs2X.Logging;
/// <summary>
/// Inherited state used throughout includes totalBet, prevBetTotal, betAmt, allBets, allBetsInfo,
/// maxTotalBetLimit and bIsTableMaxBetLimit. The strings betType, betPosition, betAmount and
/// maxbetlimit are the keys of each bet's SFSObject.
/// </summary>
public class SpAm18MiniTimerGameLogic : SpAm18MiniTimerGameManager
{
    //Payout recordkeeping
		
		private const int OTHERBETS = 0;  //for odd/even, red/black, and low/high bets
		private const int STRAIGHT = 1;  //for a simple no. bet
		private const int SPLIT = 2;  //two no.s, next to one another
		private const int STREET = 3;  //three no.s, also a line
		private const int CORNER = 4; //four no.s
		private const int FIVE = 5;  //bets on the zero and the double zero together with other no.s
		private const int LINE = 6;  //six nos.
		private const int DOZEN = 7;  //a third of the no.s
		private const int COLUMN = 8;  //the long lines
		/// <summary>
		/// Full balance as last received. dBalance and fractdBalance are cut from it by truncation:
		/// 1234.56 gives 1234 and about 0.56. Every balance label shows their sum in the "00.00"
		/// format.
		/// </summary>
		private double double_dBalance = 0;	
		private double dBalance = 0; //whole part of your balance
		private double fractdBalance = 0; //fractional part of your balance

		public SpAm18MiniTimerBaseRotation innerWheel;
		public SpAm18MiniTimerBaseRotation baseWheel;
		private SpAm18MiniTimerShowResults results;
		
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
		/// The "realchips" value from the spin result. It is applied to the balance only when the
		/// wheel stops, and it is replaced by tempDBalance if a chip refresh arrived during the
		/// spin.
		/// </summary>
		private double arrivedBalance;
		public Transform ballPosition;
		private bool individualMaxFlag = false;
		private bool totalMaxFlag = false;
		public AudioClip clipSound;
		public AudioClip SpinSound;
		
		protected Vector3 baseBallPosition;
		private SpAm18MiniTimerBallSpeedManager ballManager;

		/// <summary>
		/// Counts CheckIfWheelHasStop calls; it is reset to zero once the stop handling runs.
		/// </summary>
		protected int numWheelStopMoving = 0;
		
		private int nInnerWheel = 0;	// N-Number In Inner Wheel
		
		/// <summary>
		/// Round flags read by the send step in FixedUpdate. bIsInitbet marks a table that was
		/// cleared or just entered, and bIsRebet marks chips re-armed by Rebet. bIsnewBet means the
		/// chips on the table were already charged to dBalance this round. StartWheelRotation sets
		/// bIsnewBet to false, so the next action decides whether last round's chips are charged
		/// again.
		/// </summary>
		private bool bIsInitbet = true;
		private bool bIsRebet = false;
		private bool bIsnewBet = true;
		private bool emptyflag = true;
		
		public bool bIsSpAm18TimerRoulette;
		private GameObject pinkCircle;
		private Timer t;
		/// <summary>
		/// Seconds into the round cycle, recomputed on each FixedUpdate. Values 0 to 40 are the
		/// betting countdown. Values above 40, up to networkManager.Rouletteminitimervalue, are the
		/// spin phase.
		/// </summary>
		private float tot = 0;
		private bool sendSpin = false;
		private bool sendFlag = false;
		private bool sentStatusFlag = false;
		/// <summary>
		/// The tot value at which the bet list is sent, once per round. It falls inside the closed
		/// part of the countdown, tot 30 to 40, so no chip can change after sending.
		/// </summary>
		private int deltatime = 33;
		private double minBetAmount = 2;
		private string loadLevelLabel = "SpecialAmRoulette18MiniTimer";
		public Text TimerLabel;
		private bool finalRotationFlag = false;
		private bool totInitFlag = false;
		private bool betAcceptFlag = false;
		/// <summary>
		/// Set when a finished round leaves chips on the table and the Rebet button is shown.
		/// AddSFSBetObject refuses new chips while it is set, and the window handlers hide or show
		/// Rebet instead of Clear and Double.
		/// </summary>
		private bool bIsRebetNSpinOn = false;
		public String num="0";
		private bool isWindowopend = false;
		private double tempDBalance = 0;
		public bool isRefreshChips = false;
		public GameObject RefreshButton;
		private string winAmt = "0";
		/// <summary>
		/// Refresh amounts accumulated from "refreshChips" messages. They are added to dBalance
		/// only when stopBlinkRefresh runs.
		/// </summary>
		private double refreshAmt = 0;
		private bool isRefreshTaken = false;
		
		public GameObject m_gRulesWindow;
		private GameObject AlertBox;
		private GameObject AlertLabel;
		public Text alert;
		private GameObject[] m_gDisableClick;
		private GameObject[] m_gBetRegion;
		private GameObject m_gHistory;
		public Text m_lBallPosLabel;
		public Text m_lPlayLabel;
		public Text m_lWonLabel;
		public Text m_lNoLabel;
		public Text m_lHandIDLabel;
		/// <summary>
		/// This round's ball position, win and hand id. They are held here until HistoryContent
		/// writes them as a history row, and are then emptied.
		/// </summary>
		public string m_sBallPos;
		public string m_sWon;
		public string m_sHandID;
		/// <summary>
		/// Zero until the first history row is written; after that, each row gets an extra line
		/// break in front.
		/// </summary>
		private int flag = 0;
		private int count = 0;
		private bool clr = false;
		public GameObject m_gBalanceBet;
		public Transform ChipbetPos;
		
		private bool isclearenable = false;
		/// <summary>
		/// Stake share per wheel number, indices 0 to 19 with 19 as 00. A bet's amount is divided
		/// evenly over the numbers it covers, and the sums are checked against STRAIGHTMAX.
		/// </summary>
		private double[] doublearrbets = new double[20];
		
		private bool mrflag = false;
		
		private double STRAIGHTMAX = 5000;
		private double OUTSTRAIGHTMAX = 45000;
		
		public Button ButtonHistory;
		public Button ButtonRules;
		public bool isWheelRotating = false;
		
		
		public GameObject m_CUICamera;
		
		/// <summary>
		/// Previous results, newest first. Only the first five are shown.
		/// </summary>
		private LinkedList<string> pr = new LinkedList<string> ();
		
		public Text hid;
		public Transform ChipObj;
		public GameObject otherScript;
		private BingoAtlas bingoAtlas;
		
		public Text payoutforstraight;
		public Text payoutforsplit;
		public Text payoutforstreet;
		public Text payoutforcorner;
		public Text payoutfordozen;
		public Text payoutforevenodd;
		public Text payoutforsix;
		public Text payoutforzerofivebets;
		private bool refreshatend=false;
		public GameObject m_gUICam;
		/// <summary>
		/// Hand ids already settled. A repeat id in a spin result is treated as a network fault.
		/// </summary>
		private LinkedList<string> handslist = new LinkedList<string> ();
		
	
		/// <summary>
		/// Seconds added to the stopwatch reading. setCorrection folds it into
		/// networkManager.timeValue and returns it to zero, so it is usually zero.
		/// </summary>
		private int correction = 0;
		private static Dictionary<string, int> ln;
		/// <summary>
		/// Hash of the instance that ran Start last. It is static, so only that instance acts on
		/// spin results if an older one still listens.
		/// </summary>
		private static int HashId = -1;
		
/// <summary>
/// Appends one row to the five history columns from m_sBallPos, totalBet, m_sWon, a running row
/// count and m_sHandID. A ball value of 19 is written as "00". The source strings are emptied
/// afterward, so the next round must fill them again.
/// </summary>
public void HistoryContent ()
	{

					count += 1;
					if (flag != 0) {
							m_lBallPosLabel.text += "\n";
							m_lPlayLabel.text += "\n";
							m_lWonLabel.text += "\n";
							m_lNoLabel.text += "\n";
							m_lHandIDLabel.text += "\n";
					}

					if ((double.Parse (m_sBallPos)) == 19) {
							m_lBallPosLabel.text += "\n00";
					} else {
							m_lBallPosLabel.text = m_lBallPosLabel.text + "\n" + m_sBallPos;
					}
					
					m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet;
					m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
					m_lNoLabel.text = m_lNoLabel.text + "\n" + count;
					m_lHandIDLabel.text = m_lHandIDLabel.text + "\n" + m_sHandID;
					m_sBallPos = string.Empty;
					m_sWon = string.Empty;
					m_sHandID = string.Empty;
					flag = 1;
			

	}

/// <summary>
/// Opens the history window. It is refused while a chip refresh awaits acceptance, and it closes
/// the rules window first so only one is open. Clear and Double are hidden while it is open, and
/// isclearenable remembers to restore them; in the rebet state, Rebet is hidden instead.
/// </summary>
public void ShowHistory ()
	{
		
					if (isRefreshChips==true) {
							ShowTweenLabel ("Accept Refresh Amount");
							return;
					}
					if (isWindowopend == true) {
							HideRules ();
					}
					isWindowopend = true;
					m_gHistory.SetActive (true);			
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
/// Reverses ShowHistory. Clear and Double return only if ShowHistory hid them.
/// </summary>
public void HideHistory ()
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
/// Same pattern as ShowHistory for the rules window. It also refreshes the payout labels each time
/// it opens.
/// </summary>
public void ShowRules ()
	{
		
				if (isRefreshChips==true) {
							ShowTweenLabel ("Accept Refresh Amount");
							return;
					}
					if (isWindowopend == true) {
							HideHistory ();
					}
					isWindowopend = true;
					updatePayoutsDetails ();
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

public void HideRules ()
	{
		
					m_gRulesWindow.SetActive (false);			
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
/// Returns the whole part only; the fractional part in fractdBalance is not included.
/// </summary>
public double getDBalance ()
	{
				return dBalance;
	}
	/// <summary>
	/// Finds scene objects and the network manager, and registers OnGameMoveResponse for extension
	/// responses. It then resets the bet lists and hides the windows and buttons that start hidden.
	/// A resolution change that throws is ignored.
	/// </summary>
	protected override void Start()
	{
		try {
						Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
				} catch (Exception e) {
				}
		results = (SpAm18MiniTimerShowResults)FindObjectOfType (typeof(SpAm18MiniTimerShowResults));
		pinkCircle = GameObject.Find ("pink_circle");
		bingoAtlas=otherScript.GetComponent<BingoAtlas>();
		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		sfxServer.AddEventListener (Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		// GameObject.Find only returns active objects, so the history window is looked up before
		// it is deactivated. AlertBox and AlertMsg are found the same way before hideAlertBox
		// hides them.
		m_gHistory = GameObject.Find ("HistoryWindow");		
		m_gHistory.SetActive (false); 		
         allBets = new SFSArray();
         allBetsInfo = new List<betInfo>();	
		baseBallPosition = ballPosition.position;	
		ballManager = ballPosition.parent.GetComponent<SpAm18MiniTimerBallSpeedManager>();
		maxTotalBetLimit = 1000000;
		
		bIsSpAm18TimerRoulette=true;
		clearButton.SetActive (false);
		doubleButton.SetActive (false);
		GetComponent<AudioSource> ().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		
        // Records this instance so OnGameMoveResponse can ignore spin results reaching any other
        // instance.
        HashId = this.GetHashCode ();
        
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive (false);
		RefreshButton.SetActive (false);
		rebetButton.SetActive (false);
		try {
			AlertBox = GameObject.Find ("AlertBox");
			AlertLabel = GameObject.Find ("AlertMsg");
		} catch (Exception e) {
		}
		hideAlertBox ();
		initmaxbets ();
		ButtonHistory.interactable = true;
		ButtonRules.interactable=true;

	}
	/// <summary>
	/// Zeroes every per-number stake share. It is called at start and whenever the table is
	/// cleared.
	/// </summary>
	void initmaxbets()
	{

		for(int i=0;i<doublearrbets.Length;i++)
		{
			doublearrbets [i] = 0;
		}
	}
	private void hideAlertBox ()
	{
		alert.text = string.Empty;
				AlertBox.SetActive (false);
				AlertLabel.GetComponent<Text> ().text = string.Empty;
	}
	
	/// <summary>
	/// Shows msg in the alert box. Type 1 hides it after two seconds through HideAlert; any other
	/// type leaves it up.
	/// </summary>
	private void showAlertBox (string msg, int type)
	{
		alert.text = "Alert !";
			AlertBox.SetActive (true);
			AlertLabel.GetComponent<Text> ().text = msg;		
			if (type == 1) {			
				StartCoroutine (HideAlert ());
			}

	}

	IEnumerator HideAlert ()
	{
		yield return new WaitForSeconds (2f);
		hideAlertBox ();
	}
	/// <summary>
	/// Enables every Button under objects tagged "Disable" and activates every object tagged
	/// "BetRegion". DisableClick reverses both.
	/// </summary>
	public void EnableClick ()
	{
		
		foreach (GameObject m_gButtonContainer in m_gDisableClick) {
			
			Button[] ButtonList = m_gButtonContainer.GetComponentsInChildren<Button> ();
			foreach (Button ButtonElement in ButtonList) {
				ButtonElement.enabled = true;
			}
		}
		foreach (GameObject m_gButtonContainer in m_gBetRegion) {
			
			m_gButtonContainer.SetActive (true);
		}

	}

	public void DisableClick ()
	{
		
		foreach (GameObject m_gButtonContainer in m_gDisableClick) {
			
			Button[] ButtonList = m_gButtonContainer.GetComponentsInChildren<Button> ();
			foreach (Button ButtonElement in ButtonList) {
				ButtonElement.enabled = false;
			}
		}		
		
		foreach (GameObject m_gButtonContainer in m_gBetRegion) {
			m_gButtonContainer.SetActive (false);
			
			
		}
		
	}
	/// <summary>
	/// Waits 0.01 seconds, then copies the network manager's DRealChips into the split balance and
	/// updates the label.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time = 0;
		yield return new WaitForSeconds (0.01f);
		time+=Time.deltaTime;
		
			
			
			
					double_dBalance = networkManager.DRealChips;
					dBalance = (int)double_dBalance;
					fractdBalance = double_dBalance - dBalance;
					balanceLabel.text = "" + string.Format ("{0:00.00}", dBalance + fractdBalance);
		

	}


	
	public bool BetAcceptFlag {
		get{ return betAcceptFlag; }
	}

	/// <summary>
	/// The D key doubles the bets, but only while the Double button is shown.
	/// </summary>
	void Update()
	{
		#region Keyboardinterpretation
		if (Input.GetKeyDown (KeyCode.D) && doubleButton.active) {
				DoubleBet();
		}
		#endregion
	}
	
	/// <summary>
	/// Shifts networkManager.timeValue so that tot equals v right now. Example: 120 stopwatch
	/// seconds and a timeValue of -82 give a tot of 38; the correction is 40 - 38 = 2, timeValue
	/// becomes -80, and tot reads 40.
	/// </summary>
	private void setCorrection(int v) {
	
		this.correction = (v-(int)(NetworkManager.st.ElapsedMilliseconds/1000 + this.networkManager.getTimeValue ));
		this.networkManager.timeValue = (this.networkManager.timeValue+this.correction);
		correction = 0;
	}
	
	/// <summary>
	/// Drives the round clock, but only while networkManager.waitFlag is set. tot is the stopwatch
	/// seconds plus correction plus the network manager's time value. Each tick also checks the
	/// connection, updates the countdown ring and label, and sends the bets when tot reaches
	/// deltatime.
	/// </summary>
	void FixedUpdate()
	{
			
		if (networkManager.waitFlag == true) {
			int temp = this.correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setMiniTimerValue (temp);		
			temp = this.correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);			
			tot = temp + networkManager.getTimeValue;
			checkNetWork ();
			if (baseWheel.getFinalRotationFlag () == true) {
				baseWheel.setFinalRotationFlag (false);
			}
			// Once tot reaches Rouletteminitimervalue, the following tick skips the send and
			// end-of-cycle checks a single time.
			if (totInitFlag == true) {
				totInitFlag = false;
			} else { 
				// sentStatusFlag keeps the send to one per round; it is cleared again near the end
				// of the spin phase.
				if (tot == deltatime && sentStatusFlag == false) {
					sendFlag = true;
					sentStatusFlag = true;	
					bIsWheelRotating = false;	
					
				}
			
				if (tot == networkManager.Rouletteminitimervalue) {
					try {
						totInitFlag = true;
					} catch (Exception e) {
					}
				}
			}

			if (tot == 0) {
				if ((totalBet > 0) && rebetButton.active) {
					ShowTweenLabel ("Please click on Rebet button");
				} else {
					ShowTweenLabel ("Please Place The Bet");
				}

			}
			if (networkManager.totflag == false) {
				// Countdown phase, using 40 - tot seconds left. More than 15 left is green and 11
				// to 15 left is yellow; both accept bets. Ten or fewer left is red and closed.
				// Example: tot 27 leaves 13, so yellow and open; tot 31 leaves 9, so red and
				// closed.
				if (tot >= 0 && tot <= 40) {
					
					if ((40 - tot <= 15 && 40 - tot > 10)) {
						if (!ButtonHistory.interactable) {
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.yellow;
					} else if ((40 - tot <= 10)) {
						// On the first closed tick, the last result moves into the
						// previous-results list and the result display is cleared. History and
						// rules windows are closed because their buttons are disabled.
						if (betAcceptFlag == true) {
							AppendPrevResult ();
							results.ClearBet();
						} 
						betAcceptFlag = false;
						pinkCircle.GetComponent<Image> ().color = Color.red;
						ButtonHistory.interactable = false;
						ButtonRules.interactable = false;
						if (isWindowopend == true) {
							HideHistory ();
							HideRules ();
						}

					} else {
						if (!ButtonHistory.interactable) {
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.green;
					}
					// The ring empties as tot rises: tot 10 gives fillAmount 0.75.
					pinkCircle.GetComponent<Image> ().fillAmount = 1 - tot / 40;
					// At tot 40 the clock switches to the spin phase through
					// networkManager.totflag and betting stays closed.
					if (tot == 40) {
						networkManager.totflag = true;
						betAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: " + (40 - tot);
				}
			} else {
				// Spin phase: the ring and countdown label are hidden until the cycle ends.
				if (tot > 40 && tot <= networkManager.Rouletteminitimervalue) {	
					betAcceptFlag = false;
					pinkCircle.GetComponent<Image> ().color = Color.clear;
					TimerLabel.text = " ";
					pinkCircle.GetComponent<Image> ().fillAmount = 0;		
				}
				// End of cycle. The send guard is re-armed, chips the balance cannot cover are
				// cleared, and any remaining chips are offered through Rebet.
				if (tot >= networkManager.Rouletteminitimervalue - 1) {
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
			// Sends once per round. A re-armed or freshly placed table sends its bets, or an empty
			// list if it holds none. A table left over from the last spin without Rebet is
			// cleared, then an empty list is sent. Exceptions here are swallowed.
			if (sendFlag) {
				try {
					if (bIsRebet || bIsInitbet) {
						if (bIsRebet) {
							bIsRebet = false;
						} else {
							if (totalBet > 0) {
								bIsInitbet = false;
							}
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

			// The C key clears bets, but only while the Clear button is shown and the clock is
			// running.
			if (Input.GetKeyDown (KeyCode.C)&& clearButton.active) {
			ClearAllBet ();
			}
		}
		


	}

	/// <summary>
	/// On a lost connection it shows a persistent alert and asks the network manager to return to
	/// login.
	/// </summary>
	private void checkNetWork ()
	{
				if (!sfxServer.IsConnected) {
						showAlertBox ("Please Wait Network is not Responding", 2);
						networkManager.reLoadLoginScreen ();
		
				}

	}

	/// <summary>
	/// Same as checkNetWork but without testing the connection. It is used when a spin result
	/// cannot be read or repeats a hand id.
	/// </summary>
	private void checkNetWork1 ()
	{
		
	
						showAlertBox ("Please Wait Network is not Responding", 2);
						networkManager.reLoadLoginScreen ();
		

	}

	private void reLoadLoginScreen ()
	{
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel (0);
	}
	
	/// <summary>
	/// Runs four tests and shows a message for each failure. Since each message replaces the alert
	/// text, the last failing test is what the player sees. It fails when the table total is at
	/// maxTotalBetLimit, the whole balance is zero or below the chip, the spot stays under minBet,
	/// or the spot already holds maxBet. Example: an empty spot, a chip of 2 and a minBet of 5 fail
	/// with the minimum message.
	/// </summary>
	bool checkValidness (int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		
		
		bool canBet = true;
        if (totalBet >= maxTotalBetLimit)
        {
				ShowTweenLabel("Max Bet Limit Reached!");
            canBet = false;
        }
        
        if (dBalance <= 0 || betAmt > dBalance)
        {
        	ShowTweenLabel("Insufficient Balance To Place Bet");
            canBet = false;
        }
        
        
        if ((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet)
        {
			if (dBalance < minBet) {
			ShowTweenLabel("Insufficient Balance To Place Bet");
			} else {
        	ShowTweenLabel("Minimum Bet Amount is :" + minBet);
        	}
			canBet = false;
            
        }
        
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
        	ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            canBet = false;
            
        }
       
     
        return canBet;
	}
	
	/// <summary>
	/// Sums the amounts of every bet entry with this type and position. This is normally zero or
	/// one entry, since CheckForOverrideBet merges chips on the same spot.
	/// </summary>
	double getBetAmtOnPos (int bettype, string betPos)
	{
		
		double amt = 0; 
		SFSObject __obj = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			__obj =(SFSObject)allBets.GetSFSObject(i);

			
			if (betPos == __obj.GetUtfString(betPosition) && 
				bettype == __obj.GetInt(betType))
			{
				amt += __obj.GetDouble(betAmount);
			}
			
		}
		return amt;
	}
	

	/// <summary>
	/// Keeps last round's chips only if the whole balance still covers prevBetTotal. Otherwise it
	/// clears the table and files the last result. It returns true when the chips are kept.
	/// </summary>
	private bool checkNclearReBet ()
	{
	
				bool isReBetsuccess = false;
		
				if (dBalance < prevBetTotal) {
						ClearAllBetOnTable ();
						AppendPrevResult ();
	
				} else {
						isReBetsuccess = true;
				}
				return isReBetsuccess;

	}
	
	/// <summary>
	/// Places a chip of betAmt on a spot. A chip on an existing spot is merged into it; a new spot
	/// gets a new chip object and bet entry. _betPos must parse as an integer, since getnos uses it
	/// to find the covered numbers.
	/// </summary>
	public override void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
		
			
			
				if (bIsRebetNSpinOn) {
						ShowTweenLabel ("Please Click on Rebet button");
						return;
				}
		
				// Refuses the chip if any covered number's share would pass STRAIGHTMAX.
				if (checkMaxBetForStraightBets (getnos (_betType, int.Parse (_betPos)), betAmt)) {
						
							ShowTweenLabel ("Max sraight bet is " + STRAIGHTMAX);
					

						return;
				}
				if (results.isAnim) {
						results.ClearBet ();
						AppendPrevResult ();
				}
		
				winLabel.text = string.Empty;
				if (checkValidness (_betType, _betPos, _minBet, _maxBet, betAmt)) {	
		
						// First chip after a spin. If the balance covers last round's chips, they
						// are kept and charged again as this round's stake: prevBetTotal 40 and
						// dBalance 100 leave totalBet 40 and dBalance 60. Otherwise
						// checkNclearReBet has already emptied the table.
						if (!bIsnewBet) {
				
							if (checkNclearReBet () == true)
							{
								totalBet = prevBetTotal;
								prevBetTotal = 0;
								dBalance = dBalance - totalBet;
								bIsnewBet = true;
								bIsRebetNSpinOn = false;
						}else
						{
							prevBetTotal = 0;
							bIsnewBet = true;
							bIsRebetNSpinOn = false;
						}

				
				
					}
				

					
						// The chip is capped at the spot maximum, then at the whole balance.
						// Example: a 500 chip with _maxBet 200 becomes 200; with only 150 left it
						// becomes 150. The balance cap is used only if the spot would still pass
						// _minBet, otherwise the chip is refused.
						double finalBetAmt = betAmt;
						if (finalBetAmt > _maxBet) {
								finalBetAmt = _maxBet;
								ShowTweenLabel ("Max Bet Limit Reached!");
						}
						if (finalBetAmt > dBalance) {
				
							if ((getBetAmtOnPos (_betType, _betPos) + dBalance) > _minBet) {
									finalBetAmt = dBalance;
									
							}else {
								
							 		ShowTweenLabel ("Insufficient balance to play");	
									return;
								}

						}
					
		
						// A true result means an existing entry for this spot was updated or
						// refused, so no new chip is created.
						bool butReachedMaxTableBet = CheckForOverrideBet (_betPos, _betType, finalBetAmt, _maxBet);

						if (!butReachedMaxTableBet) {//if table max bet reached, final output would be not() i.e, false. i.e, skip below lines
						
								if ((totalBet + finalBetAmt) > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
										return;
						
								}
								// totalBet, dBalance, the per-number shares and both labels are
								// updated before the chip object is created.
								totalBet += finalBetAmt;
								if (totalBet > maxTotalBetLimit) {
						
										finalBetAmt = maxTotalBetLimit - (totalBet - finalBetAmt);
								
										totalBet = maxTotalBetLimit;
										bIsTableMaxBetLimit = true;
							ShowTweenLabel("Max Bet Limit Reached!");
						
								}
				
								GetComponent<AudioSource> ().clip = clipSound;
								GetComponent<AudioSource> ().Play ();			
								totalBetLabel.text = "" + totalBet;
				
				
								dBalance -= finalBetAmt;
								int[] cl= getnos (_betType, int.Parse (_betPos));
							
								updateBetamounts(cl,finalBetAmt);       
								balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
								Transform chipsPlaced1 = (Transform)Instantiate (ChipObj);
								chipsPlaced1.parent = GameObject.Find ("BetRegion").transform;
								chipsPlaced1.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
								chipsPlaced1.position = _betCollider.bounds.center;
								chipsPlaced1.localEulerAngles = new Vector3 (0, 0, 0);
								Text intxt = chipsPlaced1.GetComponentInChildren<Text> ();
								intxt.text = finalBetAmt.ToString ();
				
								// allBetsInfo and allBets are appended together so index i refers
								// to the same bet in both. CheckForOverrideBet, RemoveBet and
								// DoubleBet rely on that pairing.
								allBetsInfo.Add (new betInfo (chipsPlaced1, _betCollider, _maxBet));
								SFSObject __obj = new SFSObject();
								__obj.PutInt(betType, _betType);
								__obj.PutUtfString(betPosition, _betPos);
								__obj.PutDouble(betAmount, finalBetAmt);
								
								__obj.PutInt(maxbetlimit, _maxBet);
								


								allBets.AddSFSObject(__obj);
								if (!clearButton.active) {
										clearButton.SetActive (true);
										doubleButton.SetActive (true);
								}
						}
				}

	}

/// <summary>
/// Returns true if adding betamt would push any covered number's share over STRAIGHTMAX. The amount
/// is split evenly: a 1000 split bet puts 500 on each number, so a number already at 4600 reaches
/// 5100 and is refused. Both terms pass through Utils.getCustomRoundedNumber with 2 before the
/// comparison.
/// </summary>
private bool checkMaxBetForStraightBets (int[] betson, double betamt)
	{
				bool bIsParticularBetReachedMaxBet = false;
				double betcount = betson.Length;
				double indbetamt = ((betamt) / (double)(betcount));
				for (int i = 0; i < betson.Length && bIsParticularBetReachedMaxBet == false; i++) {
						double xx = (Utils.getCustomRoundedNumber (doublearrbets [betson [i]], 2) + Utils.getCustomRoundedNumber (indbetamt, 2)) - STRAIGHTMAX;
						if (xx > 0) {
								bIsParticularBetReachedMaxBet = true;
						}
				}
				return bIsParticularBetReachedMaxBet;

		}

/// <summary>
/// Adds an equal share of amt to each listed number; a 30 street bet adds 10 to each of its three
/// numbers.
/// </summary>
private void updateBetamounts (int[] betson, double amt)
	{
				double indbetamt = ((amt) / (double)(betson.Length));
				for (int i = 0; i < betson.Length; i++) {
						doublearrbets [betson [i]] += indbetamt;
				}

		}
	
	/// <summary>
	/// Merges a chip into an existing bet on the same spot and type, and returns true when such a
	/// bet exists, whether merged or refused. It returns false when the spot is empty so the caller
	/// creates a new bet. Example: 20 already on the spot, a chip of 10, _maxBet 100 and totalBet
	/// 50. The spot becomes 30, totalBet 60 and dBalance drops by 10.
	/// </summary>
	private bool CheckForOverrideBet (string _betPos, int _betType, double amt, int _maxBet)
	{
		
		double tempAmt = 0;
		double valToBeSubtracted = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double ttemp = totalBet;
		double holdAmount = 0;
		SFSObject __obj = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			holdAmount = 0;
			__obj =(SFSObject)allBets.GetSFSObject(i);
			if (_betPos == __obj.GetUtfString(betPosition) && 
				_betType == __obj.GetInt(betType))
			{
				
				// A spot already at its own maximum, or a table flagged at its limit, takes
				// nothing more.
				if (__obj.GetDouble(betAmount) == _maxBet ||	bIsTableMaxBetLimit) {
					
                   ShowTweenLabel("Max Bet Limit Reached!");
				
                   return true;
                   
				}
				
				tempAmt = amt;
				holdAmount = __obj.GetDouble(betAmount);
				amt += __obj.GetDouble(betAmount);
				// These three refusals run before any state changes, so a refused chip leaves
				// balance, totals and chip labels untouched.
				if (amt + ttemp > maxTotalBetLimit) {

						ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
				}
				if (amt > maxTotalBetLimit) {
						
						ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
				}
				if (amt > _maxBet) {
						
						ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
				}

				// The table total with the added chip decides the path. Past maxTotalBetLimit,
				// totalBet is pinned to the limit and the table is flagged. Otherwise totalBet
				// takes the new total.
				ttemp += tempAmt;
				
				if (ttemp > maxTotalBetLimit) {
					if (individualMaxFlag == false) {

							valToBeSubtracted = _maxBet - totalBet;
							amt = valToBeSubtracted + holdAmount;
						

					}
					ShowTweenLabel("amt"+amt+"TempAmt"+tempAmt+ "totalBet"+totalBet+"holdAmount"+holdAmount);
					totalBet = maxTotalBetLimit;
					
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
					
				} else {
					
					
					totalBet = ttemp;
					
				}
				
				// The amount taken from dBalance is also spread over the spot's numbers in
				// doublearrbets, keeping the straight-bet cap in step with the balance.
				if (individualMaxFlag) {
					dBalance -= tempAmt;
					int[] clr= getnos (_betType, int.Parse (_betPos));
				
			        updateBetamounts(clr,tempAmt);
				} else if (totalMaxFlag) {
					dBalance -= valToBeSubtracted;
					int[] clr= getnos (_betType, int.Parse (_betPos));
					updateBetamounts(clr,valToBeSubtracted);
					amt = valToBeSubtracted + holdAmount;
				} else {
					dBalance -= tempAmt;
					int[] clr= getnos (_betType, int.Parse (_betPos));
					updateBetamounts(clr,tempAmt);
				}
				
				
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				totalBetLabel.text = "" + totalBet;
				
				// Index i in allBets addresses the same bet's chip in allBetsInfo, so the chip
				// label and the server entry both show the merged amount.
				Transform tr = allBetsInfo [i].chipsPlaced;
				Text intxt = tr.GetComponentInChildren<Text> ();
				intxt.text = amt.ToString ();
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				
				GetComponent<AudioSource> ().clip = clipSound;
				GetComponent<AudioSource> ().Play ();
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Handles two server commands. "MR" carries the spin result, winnings, new balance and hand
	/// id. "refreshChips" carries a balance or a refresh amount whose handling depends on where the
	/// clock is.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
		ISFSObject Obj = (SFSObject)evt.Params["params"];
		switch (cmd)
		{

            case "MR":
					// Acts only in this scene and only in the instance recorded in HashId.
					if (Application.loadedLevelName == loadLevelLabel && this.GetHashCode () == HashId) {

							StartWheelRotation ();
							string r1Pos = string.Empty;
							try {
									r1Pos = Obj.GetUtfString ("result");

							} catch (Exception v7) {
									checkNetWork1 ();
							}
							try {
									DestFinalWheelPosition (r1Pos, string.Empty, string.Empty);

							} catch (Exception v8) {
									checkNetWork1 ();
							}
							r1Pos = string.Empty;
							// The win amount and the server balance are kept until
							// CheckIfWheelHasStop applies them.
							winAmt = Obj.GetUtfString ("winamount");
							mrflag = true;
							refreshatend=false;
							arrivedBalance = double.Parse (Obj.GetUtfString ("realchips"));

							try {
								// A hand id of "0" means no hand was recorded, and no history row
								// is written. A non-zero id already in handslist is treated as a
								// network fault; a new one is stored at the front.
								string recHandid=Obj.GetUtfString ("handid").Trim ();
							if (recHandid != ("0").Trim ()) {
							m_sHandID = recHandid; 
						if (handslist.Contains (m_sHandID.Trim ())) {
								ShowTweenLabel ("Network Disconnected");
								checkNetWork1 ();
						} else {

							handslist.AddFirst (m_sHandID.Trim ());
						}
						
					} else {
							m_sHandID = ("0").Trim ();
					}
							}catch(Exception e){}
							// Pins the clock to tot 40, the start of the spin phase, whatever the
							// local stopwatch drifted to.
							setCorrection (40);
					sendSpin = true;
					
					

			}
				// Lets AppendPrevResult file this new result once.
				clr = false;
		break;
		case"refreshChips":

			if ((Application.loadedLevelName == loadLevelLabel)) {
				// At tot 40 during a spin, the new balance is held in tempDBalance and applied
				// when the wheel stops. Between tot 31 and 39 the message is ignored.
				if (tot == 40) {
					if (mrflag == true) {
						tempDBalance = Obj.GetDouble ("realchips");
						isRefreshChips = true;
						
					}
				} else if (tot >= 31 && tot <= 40) {
				} else {
					if (tot > 40) {
						// After the wheel stopped, or before tot 31, the refresh amount is stored
						// and the blinking Refresh button shown. Later messages add to the amount
						// until the player accepts it. Mid-spin, a balance is held for the wheel
						// stop instead.
						if(refreshatend)
						{
							isRefreshChips = true;
							if (isRefreshTaken == false) {
								try {
									refreshAmt = Obj.GetDouble ("refreshAmount");
									strtBlinkRefresh ();
									isRefreshTaken = true;
								} catch (Exception e) {
								}
							} else {
								double temp=Obj.GetDouble ("refreshAmount");
								refreshAmt += temp;
								
							}
						}else if(mrflag == true) {
							tempDBalance = Obj.GetDouble ("realchips");
							isRefreshChips = true;
						}
					}else{
						isRefreshChips = true;
						if (isRefreshTaken == false) {
							try {
								refreshAmt = Obj.GetDouble ("refreshAmount");
								strtBlinkRefresh ();
								isRefreshTaken = true;
							} catch (Exception e) {
							}
						} else {
							double temp=Obj.GetDouble ("refreshAmount");
							refreshAmt += temp;
							
						}
					}
				}
			}
			break;
		}
	
	}
	
	
	/// <summary>
	/// Sends the whole bet list as "MDOS" in an "MD" request to the last joined room. emptyflag
	/// records whether the last send carried bets.
	/// </summary>
	public override void SendBetDetails()
	{
		
		sendFlag = false;
		emptyflag = false;                   
         SFSObject obj = new SFSObject();
         
         obj.PutSFSArray("MDOS", allBets);
         
         sfxServer.Send(new ExtensionRequest("MD", obj, sfxServer.LastJoinedRoom));
		
	}
	
	/// <summary>
	/// Sends an empty "MDOS" list, so the server still receives a bet message for a round with no
	/// chips.
	/// </summary>
	public void SendEmptyBetDetails ()
	{
		
		sendFlag = false;
		emptyflag = true;
		SFSObject obj = new SFSObject();
		obj.PutSFSArray("MDOS", new SFSArray());
		sfxServer.Send(new ExtensionRequest("MD", obj, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Parses the result number and hands it to the inner wheel and the ball, and keeps it for
	/// history. Only r1Pos is used.
	/// </summary>
	public void DestFinalWheelPosition (string r1Pos, string r2Pos = "", string r3Pos = "")
	{

			nInnerWheel = int.Parse (r1Pos);
			innerWheel.SetResult (int.Parse (r1Pos));
			ballManager.SetPosition (int.Parse (r1Pos));
					     m_sBallPos = r1Pos;
						r1Pos = "";
	}
	
	
	/// <summary>
	/// Files results.previewsResult once per round; clr blocks repeats until the next "MR" message
	/// resets it. The label then shows the five newest entries joined together.
	/// </summary>
	private void AppendPrevResult ()
	{

		if (!clr) {
			pr.AddFirst (results.previewsResult);
			previousResultsLabel.text = string.Empty;
			
			int ctr = 0;
			foreach (String m_sButtonContainer in pr) {
				if (ctr < 5) {
					previousResultsLabel.text = previousResultsLabel.text + m_sButtonContainer;
				}
				ctr++;
			}
			hid.text = "";
			winLabel.text="";
			clr = true;
				}
	}
    
    
	
    
    /// <summary>
    /// Starts the spin: the sound loops, the ball is reset to its start pose and given velocity,
    /// and the base wheel turns. prevBetTotal keeps the stake for Rebet. Clearing bIsnewBet marks
    /// the table's chips as belonging to the spun round.
    /// </summary>
    public override void StartWheelRotation ()
	{
			sendSpin = false;
			GetComponent<SpAm18MiniTimerCloseCam> ().m_bGetBallPos = false;
			SpAm18MiniTimerBaseRotation.m_bkeepRotating = false;
			GetComponent<AudioSource> ().clip = SpinSound;
			GetComponent<AudioSource> ().Play();
			GetComponent<AudioSource> ().loop = true;
			ballPosition.position = baseBallPosition;
			ballPosition.rotation = Quaternion.identity;
			bIsWheelRotating = true;
			isWheelRotating=true;
			
			ballManager.OnBallAddVelocity ();
			baseWheel.StartRotating ();
			prevBetTotal = totalBet;
			clearButton.SetActive (false);
			doubleButton.SetActive (false);
			rebetButton.SetActive (false);
			bIsnewBet = false;	
	}
	
	/// <summary>
	/// Selects the chip value. lastBetChip is a one-based index into betChips: 2 is 1, 5 is 2, 10
	/// is 3, 50 is 4, 100 is 5, 500 is 6, 1000 is 7 and 3000 is 8. The previous chip is restored
	/// and re-enabled. The chosen one is scaled and made non-interactable so it cannot be pressed
	/// again. The other AddChip methods follow this pattern.
	/// </summary>
	public void AddChip2()
	{
		betAmt =2;

if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1,1,1);
            lastBetChip = 1;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else 
        {
        	lastBetChip = 1;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f); 
            betChips[lastBetChip-1].interactable = false;
           
        }
	}
	public void AddChip5()
	{
		betAmt =5;

if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 2;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else 
        {
        	lastBetChip = 2;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip-1].interactable = false;
        }
	}
	public void AddChip10()
	{
		betAmt =10;
	
if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 3;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1, 1, 1);
            betChips[lastBetChip - 1].interactable = false;
        }
        else 
        {
        	lastBetChip = 3;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1, 1, 1);
            betChips[lastBetChip-1].interactable = false;
        }
	}
	
	
	public void AddChip50()
	{
		betAmt =50;


if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 4;
           GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else 
        {
        	lastBetChip = 4;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip-1].interactable = false;
        }
	}
	public void AddChip100()
	{
		betAmt =100;
	
		
if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 5;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else 
        {
        	lastBetChip = 5;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
           betChips[lastBetChip-1].interactable = false;
        }
	}
	public void AddChip500()
	{
		betAmt =500;

if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
            g.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 6;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
           betChips[lastBetChip-1].interactable = false;
        }
        else 
        {
        	lastBetChip = 6;
            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip-1].interactable = false;
        }
	
	}
	public void AddChip1k()
	{
		betAmt = 1000;


			if (lastBetChip != 0)
					{
			            betChips[lastBetChip - 1].interactable = true;
			            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
			            g.transform.localScale = new Vector3(1, 1, 1);
			            lastBetChip = 7;
			            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
			            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			            betChips[lastBetChip - 1].interactable = false;
			        }
			        else 
			        {
			        	lastBetChip = 7;
			            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
			            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			            betChips[lastBetChip-1].interactable = false;
			        }
}
    public void AddChip3k()
	{
		betAmt =3000;
	
			if (lastBetChip != 0)
					{
			            betChips[lastBetChip - 1].interactable = true;
			            GameObject g = GameObject.Find(betChips[lastBetChip - 1].name);
			            g.transform.localScale = new Vector3(1, 1, 1);
			            lastBetChip = 8;
			            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
			            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			            betChips[lastBetChip - 1].interactable = false;
			        }
			        else 
			        {
			        	lastBetChip = 8;
			            GameObject gg = GameObject.Find(betChips[lastBetChip - 1].name);
			            gg.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			          betChips[lastBetChip-1].interactable = false;
			        }
}
	
	
	
	/// <summary>
	/// Removes every bet entry from the last index down, destroys the chip objects and re-enables
	/// their colliders. It then resets totals, flags, buttons and per-number shares. prevBetTotal
	/// keeps the cleared amount.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		
		 int tsize=(allBets.Size());
		 int j=allBets.Size()-1;
		 while(allBets.Size()!=0)
		 {
		 
		 allBets.RemoveElementAt(j);
		 j=allBets.Size()-1;
		 }
                        
            foreach (betInfo x in allBetsInfo)
			{
				Destroy(x.chipsPlaced.gameObject);
				x.betCollider.enabled = true;
			}
			allBetsInfo.Clear();
			
			
			// The stake returns to the balance only if it was charged this round. Chips left from
			// a spun round were settled by the server, so they are not refunded.
			if (bIsnewBet) {
				dBalance += totalBet;
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
			}
			
			prevBetTotal = totalBet;
			totalBet = 0;
			bIsTableMaxBetLimit = false;
			totalBetLabel.text = string.Empty;
			paidAmt.text = string.Empty;
			winLabel.text=string.Empty;
			results.ClearBet();
			bIsRebetNSpinOn = false;
			clearButton.SetActive (false);
			doubleButton.SetActive (false);
			bIsnewBet = true;
			bIsInitbet = true;
			bIsRebet = false;
			rebetButton.SetActive (false);
			initmaxbets ();
	}
	

	
	/// <summary>
	/// Handles the wheel stopping. With the threshold at zero, the block runs on each call. It
	/// applies the win, history row and balance, and hides the chips, keeping them for Rebet.
	/// </summary>
	public override void CheckIfWheelHasStop ()			// 휠 도는 거 멈췄는지 확인한다.
	{
		
					numWheelStopMoving++;
					
					int __numWheelReadyToStop = 0;		// 마지막에 멈추는 휠 숫자.
					if (numWheelStopMoving >= __numWheelReadyToStop)	// 작동하는 마지막 휠이 멈추면...여기서 적용되는 휠 숫자는 하나.
					{
						if(bIsSpAm18TimerRoulette)
						{
	            			GetComponent<SpAm18MiniTimerCloseCam>().SetCamPosition();
						}
									numWheelStopMoving = 0;	// 다시 0으로 만들어 줌.
									// The win is rounded to two places for display and history:
									// 12.345 becomes 12.35 or 12.34 under Math.Round's default
									// rounding, and 12.3 stays 12.3.
									double w1 = double.Parse(winAmt);
									winAmt=(System.Math.Round(w1,2))+(string.Empty);
									m_sWon = winAmt;
									if (!m_sHandID.Equals ("0")) {
											winLabel.text = winAmt;
											hid.text = m_sHandID;
											HistoryContent ();
									} else {
											winLabel.text = string.Empty;
											hid.text = "-----";
									}
									// The server balance from the spin is used, unless a refresh
									// arrived mid-spin; then the held tempDBalance replaces it and
									// the refresh flag is cleared.
									if(!isRefreshChips){
									double_dBalance = arrivedBalance;
									dBalance = (int)double_dBalance;
									fractdBalance = double_dBalance - dBalance;
									}else{
									double_dBalance = tempDBalance;
									dBalance = (int)double_dBalance;
									fractdBalance = double_dBalance - dBalance;
									tempDBalance=0;
									isRefreshChips = false;}

									balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
					// Chips are hidden, not destroyed, so Rebet can show them again; totalBet is
					// left as it was.
					if (allBetsInfo != null) {
							foreach (betInfo x in allBetsInfo) {
									x.chipsPlaced.gameObject.SetActive (false); }
									totalBetLabel.text = string.Empty;
							}
					
					
									bIsWheelRotating = false;
									isWheelRotating = false;
									mrflag = false;
									// From now until the next spin, refresh messages are treated
									// as separate amounts to accept.
									refreshatend=true;
									winAmt = string.Empty;
								
					
						
					}
	}
	
	/// <summary>
	/// Shows label in the alert box and hides it after two seconds.
	/// </summary>
	public void ShowTweenLabel (string label)
	{
			showAlertBox (label, 1);
	}
public void ShowTweenLabel1 (string label)
	{
						alert.text = "Alert !";
						AlertBox.SetActive (true);
						AlertLabel.GetComponent<Text> ().text = label;
						StartCoroutine (HideAlert ());
	}
	

	/// <summary>
	/// Removes the first bet matching type and position, destroys its chip and drops the same index
	/// from both lists. Normally the stake is refunded. In the rebet state, any remaining chips
	/// from the last spin are charged as this round's stake instead, and the removed one is not
	/// refunded.
	/// </summary>
	public void RemoveBet (int _betType, string _betPos)
	{
				
						
				SFSObject __obj =new SFSObject();
				int i=0;
				bool found=false;
				for (int j = 0; j < allBets.Size(); j++)
				{
					__obj =(SFSObject)allBets.GetSFSObject(j);
					if (__obj.GetInt(betType)==_betType &&
					    __obj.GetUtfString(betPosition)==_betPos)
					{
						if(!bIsRebetNSpinOn)
						{
						double amt=__obj.GetDouble(betAmount);
						clearBetamountsArray(getnos (_betType, int.Parse (_betPos)),amt);
						totalBet-=amt;
						totalBetLabel.text=string.Empty+totalBet;
						dBalance+=amt;
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
						}else
						{
					    double amt=__obj.GetDouble(betAmount);
						clearBetamountsArray(getnos (_betType, int.Parse (_betPos)),amt);
						totalBet-=amt;
						if (!bIsnewBet) {
							
							prevBetTotal = 0;
							dBalance = dBalance - totalBet;
							bIsnewBet = true;
							bIsRebetNSpinOn = false;

						}

						totalBetLabel.text=string.Empty+totalBet;
						prevBetTotal =totalBet;



					}
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));

						
						Destroy(allBetsInfo[j].chipsPlaced.gameObject);
						i = j;
						found=true;
					break;
						
					}
				}
		// Removing any bet lifts the table-limit flag, because the total is now below the limit.
		if (found) {
						allBets.RemoveElementAt (i);
						allBetsInfo.RemoveAt (i);
						
						if (bIsTableMaxBetLimit) {
								bIsTableMaxBetLimit = false;

						}
				}
				try {
						if (allBets.Size () <= 0 || allBets == null) {
								clearButton.SetActive (false);
								doubleButton.SetActive (false);
						}
				} catch (Exception e) {
				}
	}
	
	/// <summary>
	/// Clears the table, but only when the wheel is idle, no refresh awaits acceptance and betting
	/// is open.
	/// </summary>
	public void ClearAllBet ()
	{
		if(isWheelRotating)
		{
			ShowTweenLabel ("Please wait");
			return;
			}
		if (isRefreshChips) {
				ShowTweenLabel ("Accept Refresh Amount");
				return;
		}
		if (!bIsWheelRotating && BetAcceptFlag) {
				initmaxbets ();
				AppendPrevResult ();
				ClearAllBetOnTable ();
        	
				
		}else if(!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
			}

	}
	
	/// <summary>
	/// Starts WaitAndClear by name, which clears the table after a zero-second wait.
	/// </summary>
	void AnimateChipClear ()
	{
		StartCoroutine ("WaitAndClear");		// This is run on the object it's attached to!
	}
	
	/// <summary>
	/// Fills the rules window with each payout from WheelGamesPayoutDetails multiplied by 10.
	/// </summary>
	void updatePayoutsDetails ()
	{
		int value = 10;
		payoutforstraight.text = string.Empty + WheelGamesPayoutDetails.getStraightBet () * value;
		payoutforsplit.text = string.Empty + WheelGamesPayoutDetails.getSplitBet () * value;
		payoutforstreet.text = string.Empty + WheelGamesPayoutDetails.getStreetBet () * value;
		payoutforcorner.text = string.Empty + WheelGamesPayoutDetails.getCarnorBet () * value;
		payoutfordozen.text = string.Empty + WheelGamesPayoutDetails.getDozenBet () * value;
		payoutforevenodd.text = string.Empty + WheelGamesPayoutDetails.getEvenoddBet () * value;
		payoutforsix.text = string.Empty + WheelGamesPayoutDetails.getSixBet () * value;
		payoutforzerofivebets.text =string.Empty + WheelGamesPayoutDetails.getDoublezeroonerowBet () * value;
}
	
	void RestorePreviousResults ()
	{
		previousResultsLabel.text = string.Empty;
	}
	
	
	private IEnumerator WaitAndClear ()
	{
		yield return new WaitForSeconds (0f);
		ClearAllBetOnTable ();
	}
	
	/// <summary>
	/// Brings back last round's chips when betting is open and no refresh is pending. The balance
	/// is charged totalBet, the chips are shown, and bIsRebet makes the send step transmit them. If
	/// the whole balance is short, the table is cleared instead.
	/// </summary>
	public void Rebet ()
	{
		if (!BetAcceptFlag) {
				ShowTweenLabel ("No More Play Please");
				return;
		}
		if (isRefreshChips) {
				ShowTweenLabel ("Accept Refresh Amount");
				return;
		}
		if (!bIsWheelRotating) {
				if (dBalance - totalBet >= 0) {
						dBalance -= totalBet;
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
						bIsnewBet = true;
				bIsInitbet = false;
						AppendPrevResult ();
						results.ClearBet ();
				
						bIsRebetNSpinOn = false;
				
						
				rebetButton.SetActive (false);
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				foreach (betInfo x in allBetsInfo) {
				    x.chipsPlaced.gameObject.SetActive (true);
					}
					totalBetLabel.text = string.Empty+prevBetTotal;
			bIsRebet=true;
				winLabel.text = string.Empty;
				} else {
						ShowTweenLabel ("Insufficient Balance");
						rebetButton.SetActive (false);
						ClearAllBet ();
						return;
				}
		}
	}
	
	/// <summary>
	/// True if doubling any bet would exceed that bet's own limit: 30 on a spot with limit 50 gives
	/// 60 &gt; 50.
	/// </summary>
	public bool	isAnyBetReachedMaxBet()
	{
		bool isAnyBetReachedMaxBet=false;
		SFSObject __obj = new SFSObject();
		for (int j = 0; j < allBets.Size() && (isAnyBetReachedMaxBet == false); j++)
		{
			__obj =(SFSObject)allBets.GetSFSObject(j);
			double tempAmt = __obj.GetDouble(betAmount);
			double betMaxLimit = 0 + __obj.GetInt(maxbetlimit);		
			if (tempAmt + tempAmt > betMaxLimit)
			{
				isAnyBetReachedMaxBet = true;
			}
		}
		return isAnyBetReachedMaxBet;
	}

	/// <summary>
	/// Despite its name, it returns true when doubling keeps every number's share within
	/// STRAIGHTMAX. It returns false as soon as one share would pass: 2600 doubles to 5200, which
	/// is over 5000.
	/// </summary>
	bool isStriaghtPlayReached ()
	{
				bool isParticularBetReachedMaxBet = true;
				for (int i = 0; i < doublearrbets.Length && isParticularBetReachedMaxBet == true; i++) {
						if ((doublearrbets [i] + doublearrbets [i]) > STRAIGHTMAX) {
								isParticularBetReachedMaxBet = false;
								break;
						} 
				}
				return isParticularBetReachedMaxBet;

		}
	
	/// <summary>
	/// Doubles every bet after guard checks. A bet is topped up to its limit when doubling would
	/// reach it: 25 with limit 50 adds 25. The loop stops early if the table total reaches
	/// maxTotalBetLimit or the balance goes negative.
	/// </summary>
	public void DoubleBet ()
	{	

		if(isWheelRotating)
		{
			ShowTweenLabel ("Please wait");
			return;
			}
		if (!BetAcceptFlag) {
				ShowTweenLabel ("No More Play Please");
				return;
		}
		if (isRefreshChips) {
				ShowTweenLabel ("Accept Refresh Amount");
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
		// Chips from a spun round are not charged yet, so doubling them costs twice totalBet;
		// chips charged this round cost totalBet more.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
				ShowTweenLabel ("Insufficient Balance!");
				return;
		}
		
		if (!bIsWheelRotating && (dBalance - totalBet >= 0) && BetAcceptFlag) {	
			// Charges last round's chips as this round's stake before doubling.
			if(dBalance - totalBet >= 0&&bIsnewBet==false){
				dBalance-=totalBet;
			}
				bIsnewBet = true;
				results.ClearBet ();
				AppendPrevResult ();
				bIsRebetNSpinOn = false;
				for (int j = 0; j < allBets.Size(); j++)
				{
					
					SFSObject __obj =(SFSObject)allBets.GetSFSObject(j);
					double tempAmt = __obj.GetDouble(betAmount);
					if (totalBet >= maxTotalBetLimit) {
						return;
				}
					if (tempAmt == allBetsInfo [j].maxBet) {
						ShowTweenLabel ("Max Bet Limit Reached!");
						continue;
					}
						
						double finalAmt = tempAmt;
					
						
					// When doubling reaches the bet's limit, only the gap up to the limit is
					// added, and the spot ends exactly at its limit.
					if ((tempAmt + tempAmt) >= allBetsInfo [j].maxBet) {
										finalAmt = allBetsInfo [j].maxBet - tempAmt;

										totalBet += finalAmt;
										
										tempAmt = allBetsInfo [j].maxBet;
										
										dBalance -= finalAmt;
										if (dBalance < 0) {
												return;
										}
				
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));

					} else {

						totalBet += tempAmt;
					
						dBalance -= tempAmt;
						if (dBalance < 0) {
								return;
						}
			balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
						tempAmt += tempAmt;
					}
					
					if (totalBet > maxTotalBetLimit) {
						
						tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
						
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}
					
					totalBetLabel.text = "" + totalBet.ToString();
					
					
					allBetsInfo [j].chipsPlaced.GetComponentInChildren<Text> ().text = tempAmt.ToString();
					allBets.GetSFSObject(j).PutDouble(betAmount, tempAmt);
				}
				
			
				
				// Doubles each per-number share after the bets are doubled, keeping the
				// straight-bet cap in step.
				doubleStriaghtBets ();
		} else if (!BetAcceptFlag) {
				ShowTweenLabel ("No More Play Please");
		}
	}
	private void doubleStriaghtBets ()
	{
				for (int i = 0; i < doublearrbets.Length; i++) {
						doublearrbets [i] = doublearrbets [i] * 2;
				}

		}
	/// <summary>
	/// Accepts a pending chip refresh and credits it to the balance.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh ();
	}
	void strtBlinkRefresh()
	{
			RefreshButton.SetActive (true);
			StartCoroutine ("blinkButton");
	}
	/// <summary>
	/// Stops the blinking, hides Refresh and adds refreshAmt to the whole balance, then splits it
	/// again. Example: dBalance 100, fraction 0.25 and refresh 50.5 make 150.75, so 150 and 0.75.
	/// </summary>
	void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
				isRefreshChips = false;
				RefreshButton.SetActive (false);
				dBalance+=(refreshAmt);
				refreshAmt = 0;
				double_dBalance = dBalance + fractdBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				isRefreshTaken = false;
	}
	/// <summary>
	/// Switches the Refresh sprite every 0.4 seconds. timer is not changed inside the loop, so it
	/// repeats until StopCoroutine. When tot is between 30 and 39, the refresh is accepted on its
	/// own, since betting has closed.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer = 0;
		timer += Time.deltaTime;
		while (timer > 0)
		{	
			RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds (0.4f);
			if(tot>=30&&tot<40)
			{
			stopBlinkRefresh();
			}
			
		}
	}
	
    /// <summary>
    /// Leaves the room, asks the server for chips and stops listening for extension responses.
    /// </summary>
    public void LevelSelect()
	{
        sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));										   
		reset ();

			}
	
	private void reset()
	{
		sfxServer.RemoveEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);   
	}
	
	/// <summary>
	/// Takes an equal share of betamt off each listed number. A number whose rounded share is below
	/// the rounded amount to remove is left unchanged.
	/// </summary>
	private void clearBetamountsArray (int[] clearson, double betamt)
	{
						double indbetamt = ((betamt) / (double)(clearson.Length));
						for (int i = 0; i < clearson.Length; i++) {
								if (System.Math.Round (doublearrbets [clearson [i]]) >= System.Math.Round (indbetamt)) {
								doublearrbets [clearson [i]] -= indbetamt;
						}
						}

		}

	/// <summary>
	/// Maps a bet type and integer position to the wheel numbers it covers, with 0, 00 as 19, and 1
	/// to 18. Unmatched positions give null, except that an unmatched split gives a two-element
	/// array of zeros.
	/// </summary>
	public int[] getnos (int bettype, int betpos)
	{
		switch (bettype) {
		case 0://outside bets
			switch (betpos) {
			// Positions 1 and 2 cover {1,3,5,7,9,12,14,16,18} and {2,4,6,8,10,11,13,15,17}.
			// Positions 3 to 6 are the even numbers, the odd numbers, 1 to 9 and 10 to 18.
			case 1:
				int[] val01 = new int[9];
				for (int i = 0; i < 9; i++) {
						if (i < 5) {
								val01 [i] = 2 * i + 1;
						} else {
								val01 [i] = 2 * (i + 1);
						}
				}
				return val01;
			case 2:
				int[] val02 = new int[9];
				for (int i = 0; i < 9; i++) {
						if (i < 5) {
								val02 [i] = 2 * (i + 1);
						} else {
								val02 [i] = 2 * i + 1;
						}
				}
				return val02;
			case 3:
				int[] val03 = new int[9];
				for (int i = 0; i < 9; i++) {
						val03 [i] = 2 * (i + 1);
				}
				return val03;
			case 4:
				int[] val04 = new int[9];
				for (int i = 0; i < 9; i++) {
						val04 [i] = 2 * i + 1;
				}
				return val04;
			case 5:
				int[] val05 = new int[9];
				for (int i = 0; i < 9; i++) {
						val05 [i] = i + 1;
				}
				return val05;
			case 6:
				int[] val06 = new int[9];
				for (int i = 0; i < 9; i++) {
						val06 [i] = i + 10;
				}
				return val06;
			}
			return null;
		case 1://straight bets
						int[] zero = new int[1];
						zero [0] = (betpos);
						return zero;
		case 2://split bets
					// Splits 1 to 5 pair a number with the one three above it (position 1 gives 1
					// and 4). Splits 6 to 10 start at 2 and 11 to 15 start at 3. From 16 on,
					// neighbours are paired: 16 gives 1 and 2, and 22 gives 2 and 3.
					switch ((betpos-1)/5)
					{
					case 0:
						int[] val0=new int[2];
						val0[0]=3*betpos-2;val0[1]=3*betpos+1;
						return val0;
					case 1:
						int[] val1=new int[2];
						val1[0]=3*(betpos-5)-1;val1[1]=3*(betpos-5)+2;
						return val1;
					case 2:
						int[] val2=new int[2];
						val2[0]=3*(betpos-10);val2[1]=3*(betpos-10)+3;
						return val2;
					case 3:
					case 4:
					case 5:
						int[] val3=new int[2];
						val3[0]=3*((betpos-16)%6)+1+(betpos-16)/6;val3[1]=3*((betpos-16)%6)+2+(betpos-16)/6;
						return val3;
					
						
					}
				
			return new int[2];
		case 3://street bets
						{int[] val=new int[3];
						// Street p covers 3p-2 to 3p, so street 6 is 16, 17 and 18.
						val[0]=3*betpos-2;
						val[1]=3*betpos-1;
						val[2]=3*betpos;
						return val;}
		case 4://corner bets
						{int[] val=new int[4];
						// Corners below 6 start on the left number: position 1 gives 1, 2, 4, 5.
						// From 6 on, q is (p+1) mod 6 and the corner starts at 3q-1: position 6
						// gives 2, 3, 5, 6 and position 10 gives 14, 15, 17, 18.
						if(betpos<6)
						{
						val[0]=3*betpos-2;
						val[1]=3*betpos-1;
						val[2]=3*betpos+1;
						val[3]=3*betpos+2;
						}else
						{
						val[0]=3*((betpos+1)%6)-1;
						val[1]=3*((betpos+1)%6);
						val[2]=3*((betpos+1)%6)+2;
								val[3]=3*((betpos+1)%6)+3;
						}
						return val;}
		case 5://zero and double zero bets
						
						switch(betpos)
						{
						case 1:
			
							int[] val15 = new int[2];
							val15[0]=0;val15[1]=19;
							return val15;//00-0
						case 2:
			
							int[] val25 = new int[2];
							val25[0]=0;val25[1]=1;
							return val25;//0-1
						case 3:
			
							int[] val35 = new int[2];
							val35[0]=0;val35[1]=2;
							return val35;//0-2
						case 4:
			
							int[] val45 = new int[2];
							val45[0]=2;val45[1]=19;
							return val45;//00-2
						case 5:
	

							int[] val55 = new int[2];
							val55[0]=3;val55[1]=19;return val55;//00-3
						case 6:
			
							int[] val65 = new int[3];
							val65[0]=0;val65[1]=1;val65[2]=2;
							return val65;//0-1-2
						case 7:
			
							int[] val75 = new int[3];
							val75[0]=0;val75[1]=19;val75[2]=2;
							return val75;//0-00-2
						case 8:
			
							int[] val85 = new int[3];
							val85[0]=2;val85[1]=19;val85[2]=3;
							return val85;//00-2-3
						case 9:
			
							int[] val95 = new int[5];
							val95[0]=0;val95[1]=19;val95[2]=1;val95[3]=2;val95[4]=3;return val95;//00-0-1-2-3

						}
						return null;
		case 6://six lines bets
						{int[] val6 = new int[6];
						val6[0]=3*betpos-2;
						val6[1]=3*betpos-1;
						val6[2]=3*betpos;
						val6[3]=3*betpos+1;
						val6[4]=3*betpos+2;
						val6[5]=3*betpos+3;
						return val6;}
		case 7://dozen bets
			// Dozens here hold six numbers each: 1 to 6, 7 to 12 and 13 to 18.
			switch (betpos) {
			case 1:
				int[] val7 = new int[6];
				for (int i = 0; i < 6; i++) {
						val7 [i] = ((i + 1));
				}
						return val7;
			case 2:
				int[] val72 = new int[6];
				for (int i = 0; i < 6; i++) {
						val72 [i] = (6 + (i + 1));
				}
						return val72;
			case 3:
				int[] val73 = new int[6];
				for (int i = 0; i < 6; i++) {
						val73 [i] = (12 + (i + 1));
				}
						return val73;
			}
			return null;
		case 8://column bets
				
			// Columns step by three from 1, 2 or 3: column 1 is 1, 4, 7, 10, 13 and 16.
			switch(betpos)
				{
				case 1:
					int[] vall8 = new int[6];
					for (int i = 0; i < 6; i++) {
					vall8[i]=((i*3)+1);
					}
							return vall8;
				case 2:
					int[] valb8 = new int[6];
					for (int i = 0; i < 6; i++) {
						valb8 [i] = ((i * 3) + 2);
					}
					return valb8;
				case 3:
					int[] valc8 = new int[6];
					for (int i = 0; i < 6; i++) {
						valc8 [i] = ((i * 3) + 3);
					}
					return valc8;
				default:
					return null;
				}

			}
		return null; 
	}

	
	/// <summary>
	/// These overrides give the chip value, the table-limit flag and the spin flag from this
	/// class's state.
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
