/*
 * Runs the client side of a timed roulette table with numbers 0 to 36 plus 00, which is held as
 * 37. It takes chip placements, checks them against per-spot, per-number and table limits, keeps a
 * local balance, and exchanges bets and results with a SmartFoxServer extension. FixedUpdate
 * derives a round clock, tot, from elapsed seconds and the network manager's time value. It uses
 * that clock to colour and fill the countdown circle, open and close betting, and send the bets
 * once tot reaches deltatime. The "MR" reply starts the wheel, fixes the result and realigns the
 * clock, and CheckIfWheelHasStop then shows the win, writes history and loads the returned
 * balance. Slips for the server (allBets) and chips on screen (allBetsInfo) are parallel lists
 * that every add, remove, double and clear keeps at the same length and order.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class SpAmGameLogicTimer : SpAmGameManagerTimer {
	public string num="0";
	string winAmt="0";
	/// <summary>
	/// Value of tot at which FixedUpdate sends this round's bets, at most once per round thanks to
	/// sentStatusFlag.
	/// </summary>
	int deltatime=54;
	/// <summary>
	/// Stays true until a round is sent with chips on the table; while it holds, FixedUpdate
	/// submits the current slips instead of clearing the table first.
	/// </summary>
	bool bIsInitbet=true;
	/// <summary>
	/// False from StartWheelRotation until the player acts again. While false, the previous round's
	/// stake has not been taken from dBalance again, so ClearAllBetOnTable refunds nothing, and
	/// adding, removing or doubling first settles that stake.
	/// </summary>
	bool bIsnewBet=true;
	bool emptyflag=true;
	double minBetAmount=2;
	string loadLevelLabel = "SpecialAmRouletteTimer";
    private const int OTHERBETS=0;
    private const int STRAIGHT=1;
    private const int SPLIT=2;
    private const int STREET=3;
    private const int CORNER=4;
    private const int FIVE=5;
    private const int LINE=6;
    private const int DOZEN=7;
    private const int COLUMN=8;
    /// <summary>
    /// The balance is kept split: double_dBalance is the full value, dBalance its whole-number part
    /// less stakes on the table, and fractdBalance the fraction. Labels show dBalance +
    /// fractdBalance; for example, 123.45 becomes 123 and 0.45.
    /// </summary>
    private double double_dBalance;
	private double dBalance;
	private double fractdBalance;
	/// <summary>
	/// Stake on each single number, with indexes 0 to 36 plus 37 for 00. Every bet's amount is
	/// spread evenly over the numbers getnos returns for it.
	/// </summary>
	double[] doublearrbets = new double[38];
	/// <summary>
	/// Per-number cap, checked by checkMaxBetForStraightBets when a chip is placed and by
	/// isStriaghtPlayReached before doubling.
	/// </summary>
	double STRAIGHTMAX=5000;
	double OUTSTRAIGHTMAX=50000;
	public SpAmBaseRotationTimer innerWheel;
	public SpAmBaseRotationTimer baseWheel;
	 /// <summary>
	 /// pr holds result strings newest first, and AppendPrevResult shows six of them. handslist
	 /// holds hand ids already received, so a repeated "MR" hand id can be detected.
	 /// </summary>
	 LinkedList<string> pr=new LinkedList<string>();
	 LinkedList<string> handslist=new LinkedList<string>();	
	SpAmShowResultsTimer results;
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
	/// Balance read from the last "MR" message, applied in CheckIfWheelHasStop after the win is
	/// shown unless a refresh balance replaces it.
	/// </summary>
	double arrivedBalance;
	public Transform ballPosition;
	bool individualMaxFlag=false;
	bool totalMaxFlag=false;
	protected Vector3 baseBallPosition;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	private SpAmBallSpeedManagerTimer ballManager;
	protected int numWheelStopMoving=0;
	private int nInnerWheel=0;
	/// <summary>
	/// Set by Rebet so the next send submits the kept slips; FixedUpdate clears it when sending.
	/// </summary>
	private bool bIsRebet=false;
	public bool bIsSpAmRoulette;
	private GameObject pinkCircle;
	private System.Threading.Timer t;
	private float tot=0;
	private bool sendSpin=false;
	private bool sendFlag=false;
	/// <summary>
	/// tot holds the same value for several FixedUpdate steps, so this flag keeps the send at
	/// deltatime to one per round; it is reset in the last second of the round.
	/// </summary>
	private bool sentStatusFlag=false;
	public Text TimerLabel;
	private bool finalRotationFlag;
	private bool totInitFlag=false;
	/// <summary>
	/// True while more than 10 seconds of the countdown remain; Rebet, DoubleBet and ClearAllBet
	/// read it through BetAcceptFlag.
	/// </summary>
	private bool betAcceptFlag = false;
	/// <summary>
	/// True after a finished round whose chips are still held. New chips are refused until Rebet is
	/// pressed, and the windows hide the Rebet button instead of Clear and Double.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos="";
	public string m_sWon="";
	public string m_sHandID="";

	/// <summary>
	/// count numbers the history rows; flag records that a row exists, so later rows get a
	/// separating line.
	/// </summary>
	int flag=0;
	int count=0;
	bool clr = false;
	bool isWindowopend;	
	/// <summary>
	/// Balance taken from a "refreshChips" message that arrives while a spin result is pending; it
	/// replaces arrivedBalance when the wheel stops.
	/// </summary>
	double tempDBalance = 0.0;
	/// <summary>
	/// While true, history, rules, clear, rebet and double all refuse with "Accept Refresh Amount"
	/// until RefreshChips or the wheel stop consumes it.
	/// </summary>
	public bool isRefreshChips;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refresh amounts awaiting the player. isRefreshTaken tells whether the Refresh button
	/// is already blinking, so further amounts only add to the sum.
	/// </summary>
	double refreshAmt;
	bool isRefreshTaken;

	public GameObject m_gRulesWindow;
	GameObject AlertBox;
	GameObject AlertLabel;
	public Text alert;
	GameObject[] m_gDisableClick;
	GameObject[] m_gBetRegion;
	GameObject m_gHistory;
	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	/// <summary>
	/// Records that a window hid Clear and Double, so closing the window shows them again.
	/// </summary>
	bool isclearenable;
	/// <summary>
	/// True from an "MR" message until the wheel stops; a refresh arriving at tot 60 or later is
	/// stored in tempDBalance only within this span.
	/// </summary>
	bool mrflag;
	public Button ButtonHistory;
	public Button ButtonRules;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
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
	/// <summary>
	/// Set once the wheel has stopped; a refresh after tot 60 then goes to the blinking button
	/// instead of tempDBalance.
	/// </summary>
	bool refreshatend;
	public GameObject m_gUICam;

    private static Dictionary<string, int> lq;
    /// <summary>
    /// Hash of the instance whose Start ran last; only that instance handles "MR".
    /// </summary>
    private static int HashId = -1;
    /// <summary>
    /// Appends one row to the five history columns from m_sBallPos, totalBet, m_sWon, count and
    /// m_sHandID. It then empties the three strings so the next hand starts blank. A ball position
    /// of 37 is written as 00.
    /// </summary>
    public void HistoryContent(){
		count++;
		// Every row after the first adds one extra line to each of the five columns, so they
		// advance together.
		if(flag!=0){
			m_lBallPosLabel.text+="\n";
			m_lPlayLabel.text+="\n";
			m_lWonLabel.text+="\n";
			m_lNoLabel.text+="\n";
			m_lHandIDLabel.text+="\n";
		}
		if(double.Parse(m_sBallPos)==37){
			m_lBallPosLabel.text+="\n00";
		}else{
		m_lBallPosLabel.text+="\n"+m_sBallPos;
		}
		m_lPlayLabel.text+="\n"+totalBet.ToString();
		m_lWonLabel.text+="\n"+m_sWon;
		m_lNoLabel.text+="\n"+count.ToString();
		m_lHandIDLabel.text+="\n"+m_sHandID;
		flag=1;
		m_sBallPos="";
		m_sWon="";
		m_sHandID="";
	}


    /// <summary>
    /// Opens the history window and closes the rules window first, so only one window is open.
    /// Depth 2 draws the UI camera above the table, and HideHistory sets it back to 1.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // During the rebet prompt only Rebet is visible, so that is hidden; otherwise Clear and
        // Double are hidden and isclearenable records this for the hide methods.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }
    public void HideHistory()
    {
        m_gHistory.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
        {
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                isclearenable = false;
            }
        }
        isWindowopend = false;
        m_CUICamera.GetComponent<Camera>().depth = 1;
    }
    /// <summary>
    /// Works like ShowHistory for the rules window, and fills the payout labels before showing it.
    /// </summary>
    public void ShowRules()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend)
        {
            HideHistory();
        }
        isWindowopend = true;

        updatePayoutsDetails();
        m_gRulesWindow.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }
    				/// <summary>
    				/// Mirror of HideHistory for the rules window: restores Rebet, or Clear and
    				/// Double if a window hid them, and lowers the camera again.
    				/// </summary>
    				public void HideRules()
				{
					m_gRulesWindow.SetActive(false);
					m_CUICamera.GetComponent<Camera>().depth = 1;
					if (bIsRebetNSpinOn) {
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
	/// Returns the whole-number balance less stakes on the table, without fractdBalance.
	/// </summary>
	public double getDBalance(){
		return dBalance;
	}
	/// <summary>
	/// Finds the scene objects, registers OnGameMoveResponse for extension replies, records HashId,
	/// and starts loading the balance. The alert objects must be found before hideAlertBox runs,
	/// and allBets and allBetsInfo must exist before any chip is placed.
	/// </summary>
	protected override void Start () {
		try{
			// A failure to set the resolution is ignored, so setup continues.
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		}catch(Exception e){
		
		}
		results = (SpAmShowResultsTimer)FindObjectOfType(typeof(SpAmShowResultsTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
		
		networkManager = 
		GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		m_gHistory = GameObject.Find ("HistoryWindow");
		m_gHistory.SetActive (false);
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<SpAmBallSpeedManagerTimer>();
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette=true;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;	
		playerIDLabel.text = networkManager.userID;
		// Compared against GetHashCode when "MR" arrives.
		HashId = GetHashCode();
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);
		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);
		try{
			AlertBox = GameObject.Find ("AlertBox");
			AlertLabel = GameObject.Find ("AlertMsg");
		}catch(Exception e){
		
		}
		hideAlertBox();
		initmaxbets();
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
    }
	private void initmaxbets(){
		for(int i=0;i<doublearrbets.Length;i++){
			doublearrbets[i]=0.0;
		}
	}
	private void hideAlertBox(){
		alert.text="";
		AlertBox.SetActive (false);
		AlertLabel.GetComponent<Text> ().text = "";
	}

	/// <summary>
	/// Type 1 hides the alert after two seconds through HideAlert; any other type leaves it open,
	/// as the network alerts do.
	/// </summary>
	private void showAlertBox(string msg,int type){
		alert.text="Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text> ().text = msg;
		if (type == 1) {
			StartCoroutine (HideAlert ());
		}
	}
	private IEnumerator HideAlert(){
		yield return new WaitForSeconds(2);
		hideAlertBox ();
	}

	/// <summary>
	/// Enables every Button under objects tagged Disable and shows every object tagged BetRegion;
	/// DisableClick does the exact opposite.
	/// </summary>
	public void EnableClick(){
		foreach (GameObject g in m_gDisableClick) {
			Button[] btn = g.GetComponentsInChildren<Button>();
			foreach(Button b in btn){
				b.enabled = true;
			}
		}
		foreach (GameObject g in m_gBetRegion) {
			g.SetActive(true);
		}
	}
	public void DisableClick(){
		foreach (GameObject g in m_gDisableClick) {
			Button[] btn = g.GetComponentsInChildren<Button>();
			foreach(Button b in btn){
				b.enabled = false;
			}
		}
		foreach (GameObject g in m_gBetRegion) {
			g.SetActive(false);
		}
	}
	/// <summary>
	/// Waits a hundredth of a second, then reads the real chips from the network manager and splits
	/// them into whole and fractional parts. The format keeps at least two integer digits, so 5.5
	/// shows as 05.50.
	/// </summary>
	private IEnumerator GetBalance ()
	{
		float time = 0f;
		yield return new WaitForSeconds(0.01f);
		time += Time.deltaTime;
		double_dBalance=networkManager.DRealChips;
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance-dBalance;
        balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance+fractdBalance));
    }
	
	public bool BetAcceptFlag{
		get{
			return betAcceptFlag;
		}
	}
    /// <summary>
    /// The D key acts like the Double button, but only while that button is visible.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
            if (doubleButton.active)
                DoubleBet();
    }
	private int correction;
	/// <summary>
	/// Adds to networkManager.timeValue the gap between v and the sum of the elapsed whole seconds
	/// and getTimeValue. For example, 100 seconds, getTimeValue 5 and v 60 give a correction of
	/// -45. correction is then zeroed, because FixedUpdate adds it to the seconds.
	/// </summary>
	private void setCorrection(int v){
		correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
		networkManager.timeValue=networkManager.timeValue + correction;
		correction = 0;
	}
	/// <summary>
	/// Runs only while networkManager.waitFlag is set. Each step rebuilds tot, drives the countdown
	/// and bet window from it, and performs the send when due. Because tot stays the same for
	/// several steps, the equality tests on it are guarded by flags.
	/// </summary>
	void FixedUpdate () {
		if (networkManager.waitFlag) {
			int v = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setTimeValue (v);
			v = (correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000));
			tot = v + networkManager.getTimeValue;
            checkNetWork();
            if (baseWheel.getFinalRotationFlag ()) {
				baseWheel.setFinalRotationFlag (false);
			}
			if (totInitFlag){
				totInitFlag=false;
			}else{

				// At tot == deltatime betting is over, and sendFlag triggers the send further
				// down.
				if(tot==deltatime&&!sentStatusFlag){
					sendFlag=true;
					sentStatusFlag=true;
					bIsWheelRotating = false;
				}
				if (tot == networkManager.Amtimervalue) {


					try{
					totInitFlag=true;
					}catch(System.Exception e){
						
					}
				}
			}

			// At tot 0 the player is prompted, and pointed to Rebet when last round's chips are
			// still held.
			if(tot==0){
				if(totalBet>0&&rebetButton.active){
					ShowTweenLabel("Please click on Rebet button");
				}else{				
				ShowTweenLabel("Please Place The Bet");
				}
			}
		
			// Before tot reaches 60, the seconds left (60 - tot) set the phase: over 25 is green,
			// 11 to 25 yellow, and 10 or fewer red with betting closed. For example, tot 40 leaves
			// 20, which is yellow; tot 52 leaves 8, which is red.
			if (!networkManager.totflag) {
				if ((tot >= 0) && (tot <= 60)) {
					if ((60 - tot <= 25) && 60 - tot > 10) {
						if(!ButtonHistory.interactable){
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.yellow;
					}else if(60 - tot <= 10){
						// betAcceptFlag is still true only on the first red step, so the result
						// display is cleared and the previous result pushed just once.
						if(betAcceptFlag){
							AppendPrevResult();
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
						if(!ButtonHistory.interactable){
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
						pinkCircle.GetComponent<Image> ().color = Color.green;
					}
					// The circle empties as the round runs; tot 30 gives a fill of 0.5.
					pinkCircle.GetComponent<Image> ().fillAmount = 1f - (tot / 60f);
					// totflag moves FixedUpdate to the spin phase in the else branch below.
					if(tot==60)
					{
						networkManager.totflag=true;
						betAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: " + (60 - tot);
				}
			}else{
				// Between 60 and Amtimervalue the wheel is spinning, so betting stays closed and
				// the countdown is hidden.
				if((tot>60)&&(tot<=networkManager.Amtimervalue)){
					betAcceptFlag = false;
					pinkCircle.GetComponent<Image> ().color = Color.clear;
					TimerLabel.text=" ";
					pinkCircle.GetComponent<Image> ().fillAmount = 0f;
				}
				// In the last second of the round, the send guard is reset for the next round.
				// Held slips are dropped if the balance cannot cover them, and Rebet is offered if
				// any remain.
				if (tot >= networkManager.Amtimervalue-1) {
					sentStatusFlag=false;
					checkNclearReBet();
					if(totalBet>0){
						rebetButton.SetActive(true);
						bIsRebetNSpinOn=true;
					}
					pinkCircle.GetComponent<Image> ().fillAmount = 0f;
				}
			}
			if(sendSpin){
						try{
						sendSpin=false;
						}catch(System.Exception e){
						
						}
			}
			// After Rebet, or while bIsInitbet holds, the current slips are sent, or an empty
			// array if there are none. Otherwise the table is cleared and an empty array is sent,
			// so chips kept from a spin without Rebet are not played again.
			if (sendFlag) {
				try{
				if (bIsRebet||bIsInitbet) {
					if(bIsRebet){
						// bIsInitbet is cleared only when a round goes out with chips, so rounds
						// sent empty keep it set.
						bIsRebet=false;
					}else{
						if(totalBet>0){
						bIsInitbet=false;
						}
					}
                    if(totalBet>0){
					SendBetDetails ();
                    }else{
					SendEmptyBetDetails ();
                    }
				} else {
					ClearAllBetOnTable ();
					SendEmptyBetDetails ();
					}
				}catch(System.Exception e){
				}
			}
			// The C key acts like the Clear button while that button is visible.
			if (Input.GetKeyDown (KeyCode.C)) {
				if(clearButton.active)
                    ClearAllBet();
			}
		}
	}
	/// <summary>
	/// If the SmartFox connection is down, shows a persistent alert and hands over to the network
	/// manager's return to login. FixedUpdate calls this every step while waitFlag holds.
	/// </summary>
	void checkNetWork(){
		if(!sfxServer.IsConnected){
            showAlertBox("Please Wait Network is not Responding", 2);
            networkManager.reLoadLoginScreen();
        }
	}
	/// <summary>
	/// Same alert and relogin without the connection test; it is used for unreadable "MR" data and
	/// repeated hand ids.
	/// </summary>
	void checkNetWork1(){
		showAlertBox("Please Wait Network is not Responding",2);
        networkManager.reLoadLoginScreen();
    }
	void reLoadLoginScreen(){
		showAlertBox("ReLogin Again",1);
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Runs every check and shows each failing message in turn, so the last failure is the one left
	/// on screen; it returns false if any check fails. The minimum test uses the spot's current
	/// stake plus the chip: 3 on the spot plus a 2 chip passes a minBet of 5.
	/// </summary>
	private bool checkValidness(int bettype,string betpos,int minBet,int maxBet,double betAmt){
		bool bFlag = true;
		if (totalBet >= maxTotalBetLimit) {
			ShowTweenLabel ("Max Bet Limit Reached!");
			bFlag = false;
		}	
		if (dBalance<=0||betAmt>dBalance) {
			ShowTweenLabel("Insufficient Balance To Place Bet");
			bFlag=false;
		}
		
		if ((getBetAmtOnPos(bettype,betpos)+betAmt) < minBet) {
			if(dBalance<minBet){
				ShowTweenLabel("Insufficient Balance To Place Bet");
			}else{
				ShowTweenLabel("Minimum Bet Amount is :"+(int)minBet);
			}
			bFlag = false;
		}
		if (getBetAmtOnPos(bettype,betpos) >= maxBet) {
			ShowTweenLabel ("Maximum Bet Amount is :"+maxBet);
			bFlag = false;
		}
		return bFlag;
	}
	/// <summary>
	/// Sums betAmount over slips with this type and position. Since new chips on an occupied spot
	/// raise the existing slip, this is that slip's amount, or 0.
	/// </summary>
	private double getBetAmtOnPos(int bettype,string betPos){
		double amt=0.0;
		SFSObject tempObj=new SFSObject();
		for (int i=0; i<allBets.Size(); i++) {
						tempObj = (SFSObject)allBets.GetSFSObject (i);
						if (betPos == tempObj.GetUtfString (betPosition) && bettype == tempObj.GetInt (betType)) {
								amt = amt + tempObj.GetDouble (betAmount);
						}
				}
				return amt;

	}
	/// <summary>
	/// Keeps the previous round's slips when dBalance covers prevBetTotal and returns true;
	/// otherwise clears them and returns false. When called from AddSFSBetObject, bIsnewBet is
	/// false, so the clear refunds nothing.
	/// </summary>
	private bool checkNclearReBet(){
		bool isNotRebet=false;
		if (dBalance < prevBetTotal) {
			ClearAllBetOnTable();
			AppendPrevResult();

		} else {
			isNotRebet=true;
		}
		return isNotRebet;
	}	
	/// <summary>
	/// Places one chip of betAmt on a spot. It refuses during the rebet prompt, checks the
	/// per-number cap, clears a result still on show, validates, and settles the previous round's
	/// stake. It then caps the amount and either raises the existing slip or creates a new slip and
	/// chip; _betPos must parse as an int for getnos.
	/// </summary>
	public override void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider,int _minBet,int _maxBet)
	{	
		if (bIsRebetNSpinOn) {
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		// The chip is shared evenly over the covered numbers; for example, a 10 chip on a split
		// adds 5 to each of its two numbers.
		if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),(double)betAmt)){
					ShowTweenLabel("Max straight bet is "+STRAIGHTMAX);
		}else{
		if (results.isAnim) {
			results.ClearBet();
			AppendPrevResult();
		}
		winLabel.text="";
		if (checkValidness (_betType, _betPos, _minBet, _maxBet,(double)betAmt)) {

			// First chip after a spin: if the balance covers the kept slips, they stay and their
			// total is taken now; otherwise they were just cleared and the table starts empty.
			if(!bIsnewBet){
				if(checkNclearReBet()){
					totalBet=prevBetTotal;
					prevBetTotal=0.0;
					dBalance = dBalance - totalBet;
					bIsnewBet=true;
					bIsRebetNSpinOn=false;
				}else{
					prevBetTotal=0.0;
					bIsnewBet=true;
					bIsRebetNSpinOn=false;
				}
			}
			
			// The amount is capped at the spot maximum, then at the remaining balance if that plus
			// the spot's stake still exceeds the minimum. For example, balance 3, chip 10, empty
			// spot and minBet 2 give an amount of 3.
			double amt = betAmt;
			if (amt > _maxBet) {
				amt = _maxBet;
				ShowTweenLabel ("Max Bet Limit Reached!");
			}
			if (amt > dBalance) {
				if (((getBetAmtOnPos (_betType,_betPos)) + dBalance) > (_minBet)) {
					amt = dBalance;
				} else {
					ShowTweenLabel ("Insufficient balance to play");
					return;
				}
			}
			if (CheckForOverrideBet(_betPos,_betType,amt,_maxBet)) {
				//Do nothing
			} else {
			
				//New Bet
				//Check_MaximumBetLimit.
				if((totalBet + amt) > maxTotalBetLimit) {
					ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
					return;
				}
				totalBet += amt;
				if (totalBet > maxTotalBetLimit) {
					amt = maxTotalBetLimit - (totalBet - amt);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit=true;

					ShowTweenLabel ("Max Bet Limit Reached!");
				}
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				totalBetLabel.text = "" + totalBet.ToString ();
				// The stake leaves the balance as soon as it is on the table; ClearAllBetOnTable
				// and RemoveBet put it back.
				dBalance -= amt;
				int[] temp=getnos(_betType,int.Parse(_betPos));
				updateBetamounts(temp,(double)amt);
				balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
				// The chip is placed at the centre of the clicked collider under BetRegion. Its
				// allBetsInfo entry and allBets slip are appended at the same index, which
				// RemoveBet, DoubleBet and CheckForOverrideBet rely on.
				Transform chipsPlaced = Instantiate(ChipObj);
                chipsPlaced.parent = GameObject.Find("BetRegion").transform;
                chipsPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                chipsPlaced.position = _betCollider.bounds.center;
                chipsPlaced.localEulerAngles = new Vector3(0, 0, 0);
                Text txtA = chipsPlaced.GetComponentInChildren<Text>();
                txtA.text = amt.ToString();
                allBetsInfo.Add(new betInfo(chipsPlaced, _betCollider, _maxBet));
                //Add data to SFSOBj
                SFSObject obj = new SFSObject();
                obj.PutInt(betType, _betType);
                obj.PutUtfString(betPosition, _betPos);
                obj.PutDouble(betAmount, amt);
                obj.PutInt(maxbetlimit, _maxBet);
                //Add obj to SFSArry		
                allBets.AddSFSObject(obj);
                if (!clearButton.active) {
						clearButton.SetActive (true);
						doubleButton.SetActive(true);
					}
			}
		}
		}
	}
	/// <summary>
	/// Returns true if adding betamt, shared evenly over betson, would push any number past
	/// STRAIGHTMAX, using values passed through Utils.getCustomRoundedNumber with 2. For example, a
	/// number holding 4996 plus 5 from a 10 split gives 4996 + 5 - 5000 = 1 &gt; 0, so the chip is
	/// refused.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson,double betamt){
		bool isReach=false;
		double len=(double)betson.Length;
		double amt=betamt/len;
		for (int i=0; i<betson.Length && !isReach; i++) {
			
			double val=Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2)+
				Utils.getCustomRoundedNumber(amt,2)-STRAIGHTMAX;
			if(val>0){
				isReach=true;
			}
		}
		return isReach;
	}
	/// <summary>
	/// Adds an even share of amt to each covered number; clearBetamountsArray subtracts the same
	/// share.
	/// </summary>
	private void updateBetamounts(int[] betson,double amt){
		double betamt = amt / betson.Length;
		for (int i=0; i<betson.Length; i++) {
			doublearrbets[betson[i]]=doublearrbets[betson[i]]+betamt;
		}
	}
	/// <summary>
	/// Looks for a slip with the same position and type and returns false if there is none, so the
	/// caller creates one. On a match it either refuses, when the slip is at its maximum or a limit
	/// would be passed, or adds the chip to the slip, its label, the totals, the balance and the
	/// number stakes. It returns true in both cases; for example, slip 10, chip 5 and maxBet 100
	/// raise the slip to 15.
	/// </summary>
	private bool CheckForOverrideBet (string _betPos,int _betType, double amt,int _maxBet) {
		double tempAmt=0.0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double copyTotal = totalBet;
		double holdAmount =0.0;
				SFSObject tempObj = new SFSObject ();
				for (int i = 0; i < allBets.Size (); i++) {
						holdAmount = 0;
						// Check_For_BetSlipAlready_Exist.
						tempObj = (SFSObject)allBets.GetSFSObject (i);
						
						if ((_betPos == tempObj.GetUtfString (betPosition)) && (_betType == tempObj.GetInt (betType))) {
								// Check_MaxBetlimit. 
								if ((tempObj.GetDouble (betAmount) == _maxBet) || bIsTableMaxBetLimit) {
										ShowTweenLabel ("Max Bet Limit Reached!");
										return true;
								}
								double tempAmt1 = amt;
								holdAmount = tempObj.GetDouble (betAmount);
								amt += tempObj.GetDouble (betAmount);
								// amt is now the slip's new total, and the table check adds that
								// whole total, not just the chip, to copyTotal.
								if ((amt + copyTotal) > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								} else if (amt > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								} else if (amt > _maxBet) {
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								}
								// copyTotal becomes totalBet plus the chip; past the table limit,
								// totalBet is pinned to maxTotalBetLimit and the flags are set.
								copyTotal += tempAmt1;
								if (copyTotal > maxTotalBetLimit) {
										if (!individualMaxFlag) {
												tempAmt = _maxBet - totalBet;
												amt = (tempAmt + holdAmount);
										}
										
										ShowTweenLabel("amt"+amt+"TempAmt"+tempAmt1+"totalBet"+totalBet+"holdAmount"+holdAmount);
										totalBet = maxTotalBetLimit;
										bIsTableMaxBetLimit=true;
										totalMaxFlag = true;
								}else{
									totalBet = copyTotal;
								}
								
								// The balance and number stakes take the chip amount, or tempAmt
								// when the table limit was hit.
								if (individualMaxFlag) {
										dBalance -= tempAmt1;
										int[] temp=getnos(_betType,int.Parse(_betPos));
										updateBetamounts(temp,(double)tempAmt1);
								} else if (totalMaxFlag) {
										dBalance -= tempAmt;
										int[] temp=getnos(_betType,int.Parse(_betPos));
										updateBetamounts(temp,(double)tempAmt);
								} else {
										dBalance -= tempAmt1;
										int[] temp=getnos(_betType,int.Parse(_betPos));
										updateBetamounts(temp,(double)tempAmt1);
								}
								balanceLabel.text = "" + string.Format("{0:00.00}", (dBalance + fractdBalance));
								totalBetLabel.text = "" + totalBet.ToString ();
								
								// allBetsInfo[i] is the chip for allBets[i], so the shared index
								// updates the right label.
								Transform chipsplaced = allBetsInfo [i].chipsPlaced;
								Text txtA = chipsplaced.GetComponentInChildren<Text> ();
								txtA.text = amt.ToString ();
								allBets.GetSFSObject (i).PutDouble(betAmount, amt);
								GetComponent<AudioSource>().clip = clipSound;
								GetComponent<AudioSource>().Play();
								return true;
						}
				}
				return false;
				
		}
	
	// Raises the game move response event.
	// <param name="evt">Evt.</param>
	protected override void OnGameMoveResponse(BaseEvent evt) {
				// Only "MR" (spin result) and "refreshChips" are handled; any other command falls
				// through with no effect.
				string cmd = (string)evt.Params["cmd"];
		ISFSObject SFSMsgObj = (SFSObject)evt.Params["params"];
		switch (cmd)
				{
						
				
				case "MR":
				// Only the instance whose hash Start recorded reacts, and only while this scene is
				// loaded.
				if(Application.loadedLevelName == loadLevelLabel&&GetHashCode()==HashId){
					// put wheel rotation here
					StartWheelRotation();

					// The spin starts before the result is read; a missing or unreadable result
					// shows the network alert and returns to login.
					string m_num="";
					try{
						m_num = SFSMsgObj.GetUtfString ("result");
					}catch(Exception s){
						checkNetWork1();
					}
					try{
						DestFinalWheelPosition(m_num);
					}catch(Exception d){
						checkNetWork1();
					}

					m_num="";
					winAmt = SFSMsgObj.GetUtfString ("winamount");
					
					refreshatend=false;
					mrflag=true;
					// Parsed with InvariantCulture so the decimal point reads the same under every
					// device locale; it is applied when the wheel stops.
					arrivedBalance = double.Parse(SFSMsgObj.GetUtfString("realchips"), CultureInfo.InvariantCulture);
					try{
						// A hand id of "0" marks a round without a play. Any other id already in
						// handslist counts as a repeat and triggers the network alert and relogin.
						string tempid=SFSMsgObj.GetUtfString("handid").Trim();
					if(tempid!="0".Trim()){
						m_sHandID=tempid;

						if(handslist.Contains(m_sHandID.Trim())){
							ShowTweenLabel("Network Disconnected");
							checkNetWork1();
						}else{
							handslist.AddFirst(m_sHandID.Trim());
						}
					}else{
						m_sHandID="0".Trim();
					}
					}catch(Exception e){
					}
					// setCorrection(60) realigns the clock around the value at which the countdown
					// ends.
					setCorrection(60);
					
					sendSpin=true;
				}
                        clr=false;
						break;
				// Where a refresh lands depends on tot. At 60, or past 60 with a result pending,
				// realchips go to tempDBalance for the wheel stop; values from 51 to below 60 are
				// ignored. Past 60 after the stop, or below 51, refreshAmount adds to refreshAmt
				// and the button blinks.
				case "refreshChips":
				if(Application.loadedLevelName == loadLevelLabel){
						if (tot == 60) {
							if(mrflag){
								tempDBalance=SFSMsgObj.GetDouble("realchips");
								isRefreshChips = true;
							}
						} else if ((tot >= 51) && (tot <= 60)) {

						} else {
							
							if ((tot > 60)) {
								if (refreshatend) {
									
									isRefreshChips = true;
									if (!isRefreshTaken) {
										try {
											refreshAmt = SFSMsgObj.GetDouble ("refreshAmount");
											
											
											strtBlinkRefresh ();
											isRefreshTaken = true;
										} catch (Exception e) {
										}
									} else {
										double v=SFSMsgObj.GetDouble ("refreshAmount");
										refreshAmt+=v;
									}
								}else{
								if(mrflag){
								tempDBalance=SFSMsgObj.GetDouble("realchips");
								isRefreshChips = true;
								}
							}
							} else {
								isRefreshChips = true;
								if (!isRefreshTaken) {
									try {
										refreshAmt = SFSMsgObj.GetDouble ("refreshAmount");
										
										
										strtBlinkRefresh ();
										isRefreshTaken = true;
									} catch (Exception e) {
									}
								} else {
									double v=SFSMsgObj.GetDouble ("refreshAmount");
									refreshAmt+=v;
								}
							}
						}
				}

						break;
			
				}
	}
    /// <summary>
    /// Sends every slip, each with type, position, amount and maxbetlimit, as "MDOS" in an "MD"
    /// request to the last joined room. Clearing sendFlag stops FixedUpdate from sending again.
    /// </summary>
    public override void SendBetDetails()
    {
		sendFlag = false;
		emptyflag = false;
		SFSObject obj = new SFSObject ();
		obj.PutSFSArray ("MDOS", allBets);
       		sfxServer.Send(new ExtensionRequest("MD" ,obj, sfxServer.LastJoinedRoom));
	}
	/// <summary>
	/// Same "MD" request with an empty "MDOS" array, sent when there is nothing to play this round.
	/// </summary>
	public void SendEmptyBetDetails(){
		sendFlag = false;
		emptyflag = true;
		SFSObject obj = new SFSObject ();
		SFSArray temp = new SFSArray();
		obj.PutSFSArray ("MDOS", temp);
		sfxServer.Send(new ExtensionRequest("MD" ,obj, sfxServer.LastJoinedRoom));
	}
    /// <summary>
    /// Passes the parsed result to the inner wheel and ball manager and keeps the text for the
    /// history row; only r1Pos is used.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos,string r2Pos="",string r3Pos="")
    {
		nInnerWheel = int.Parse (r1Pos);
		innerWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos=r1Pos;
		r1Pos="";
		}
	/// <summary>
	/// Pushes the result view's previous result to the front of pr and rebuilds the label from the
	/// first six entries. clr limits this to once until the "MR" handler resets it.
	/// </summary>
	void AppendPrevResult(){
		if(!clr){
			pr.AddFirst(results.previewsResult);
			previousResultsLabel.text = "";
			int number=0;
			foreach (string s in pr) {
				if(number<6){
					previousResultsLabel.text+=s;
				}
				number++;
		}		
		hid.text="";
		winLabel.text="";
		clr=true;
		}
	}
		
	/// <summary>
	/// Starts the looping spin sound, puts the ball back at its start, adds ball velocity and spins
	/// the base wheel. prevBetTotal keeps this round's stake for Rebet, and bIsnewBet false marks
	/// that stake as not yet taken again.
	/// </summary>
	public override void StartWheelRotation(){
		sendSpin=false;
		GetComponent<SpAmCloseCamTimer>().m_bGetBallPos=false;
		SpAmBaseRotationTimer.m_bkeepRotating=false;
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop=true;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		bIsWheelRotating=true;
		isWheelRotating=true;
		ballManager.OnBallAddVelocity();
		baseWheel.StartRotating();
		prevBetTotal = totalBet;
		
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
		
		bIsnewBet=false;
    }
	/// <summary>
	/// Selects the 2 chip. It restores the previously chosen chip button to scale 1 and makes it
	/// clickable, then enlarges and disables button index 0. lastBetChip is 1-based, with 0 meaning
	/// no chip was chosen yet.
	/// </summary>
	public void AddChip2() {
		betAmt = 2;
		if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 1;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 1;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}

		
	}
	/// <summary>
	/// Same selection for the 5 chip at lastBetChip 2; the following AddChip methods continue this
	/// up to the 3000 chip at lastBetChip 8.
	/// </summary>
	public void AddChip5() {
		betAmt = 5;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 2;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 2;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip10()
    {
		betAmt = 10;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 3;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 3;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip50()
    {
       betAmt = 50;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 4;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 4;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip100()
    {
        betAmt = 100;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 5;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 5;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip500()
    {
        betAmt = 500;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 6;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 6;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip1k()
    {
		betAmt = 1000;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 7;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 7;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
    public void AddChip3k()
    {
        betAmt = 3000;
				if (lastBetChip != 0) {
												((Button)betChips [lastBetChip - 1]).interactable = true;
												GameObject imgObj = GameObject.Find (betChips [lastBetChip - 1].name);
												imgObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
												lastBetChip = 8;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										} else {
												lastBetChip = 8;
												GameObject betCube = GameObject.Find (betChips [lastBetChip - 1].name);
												betCube.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
												((Button)betChips [lastBetChip - 1]).interactable = false;
										}
	}
	/// <summary>
	/// Removes all slips from the end of allBets, destroys each chip and re-enables its collider.
	/// It refunds totalBet only when bIsnewBet shows it was taken this round, and stores the old
	/// total in prevBetTotal. It then resets totals, labels, flags and number stakes so the next
	/// chip starts a fresh round.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		int i = (allBets.Size() - 1);
				while (allBets.Size() != 0) {
						allBets.RemoveElementAt (i);
						i = allBets.Size () - 1;
				}
				foreach(betInfo eachInfo in allBetsInfo)
				{
						Destroy(eachInfo.chipsPlaced.gameObject);
						eachInfo.betCollider.enabled = true;
				}
				allBetsInfo.Clear ();
				if(bIsnewBet){
					dBalance += totalBet;
					balanceLabel.text = ""+string.Format ("{0:00.00}", (dBalance+fractdBalance));
				}
				prevBetTotal = totalBet;
				totalBet =0;
				bIsTableMaxBetLimit = false;
				totalBetLabel.text = "";
				paidAmt.text="";
				winLabel.text="";
				results.ClearBet();
				bIsRebetNSpinOn=false;
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				bIsnewBet=true;bIsInitbet=true;bIsRebet=false;
				rebetButton.SetActive(false);
				initmaxbets();
		}
	/// <summary>
	/// Called when a wheel stops. It moves the close camera, rounds the win, records real hands in
	/// history, and loads the returned balance or the refresh balance kept during the spin. It then
	/// hides the chips without removing their slips, so Rebet can show them again, and ends the
	/// spin state.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
        numWheelStopMoving ++;
		int numberOfWheel = 0;
		if (numWheelStopMoving >= numberOfWheel)
		{
	
			if(bIsSpAmRoulette){
					GetComponent<SpAmCloseCamTimer>().SetCamPosition();
			}
						numWheelStopMoving = 0;
						
			// Parsed with InvariantCulture and rounded to two places; for example, 3.456 shows as
			// 3.46.
			double winAmount=double.Parse(winAmt, CultureInfo.InvariantCulture);
			winAmt=System.Math.Round(winAmount,2).ToString()+"";
			m_sWon=winAmt;
						// Hand id "0" means no play this round, so no win or history row is
						// recorded.
						if (!m_sHandID.Equals ("0")) {
								winLabel.text = "" + winAmt;
								hid.text = "" + m_sHandID;
								
								HistoryContent ();
						} else {
								winLabel.text = "";
								hid.text= "-----";
						}
		
		
				if (!isRefreshChips) {
						double_dBalance = arrivedBalance;
						dBalance = (int)double_dBalance;
						fractdBalance = double_dBalance - dBalance;
						
				} else {
						double_dBalance = tempDBalance;
						dBalance = (int)double_dBalance;
						fractdBalance = double_dBalance - dBalance;
						tempDBalance = 0.0;
						isRefreshChips = false;
				}
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				if (allBetsInfo != null) {
						///RESET THE BET CHIPS..
						foreach (SpAmGameManagerTimer.betInfo infoChcips in allBetsInfo) {
								infoChcips.chipsPlaced.gameObject.SetActive (false);
						}
						totalBetLabel.text = "";
				}
				bIsWheelRotating=false;
				isWheelRotating=false;
				mrflag=false;
				refreshatend=true;
				winAmt="";
		}
	}

    /// <summary>
    /// Shows the alert and hides it after two seconds.
    /// </summary>
    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
	}
    /// <summary>
    /// Same as ShowTweenLabel, written out inline.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }
    /// <summary>
    /// Removes the first slip matching the type and position and takes its share off each covered
    /// number. It then drops the slip and chip at the same index in both lists. In normal play the
    /// stake is refunded. During the rebet prompt the kept stake was never taken, so the remaining
    /// total is taken from the balance instead and the prompt ends.
    /// </summary>
    public void RemoveBet (int _betType, string _betPos)
    {
		SFSObject tempObj=new SFSObject();
		int k = 0;
		bool exit = false;
		for (int i=0; i<allBets.Size() ; i++){
						tempObj = (SFSObject)allBets.GetSFSObject (i);
						if (tempObj.GetInt (betType) == _betType && tempObj.GetUtfString (betPosition) == _betPos) {
								if(!bIsRebetNSpinOn){
										double amt=tempObj.GetDouble(betAmount);
										clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),amt);
										totalBet=totalBet-amt;
										totalBetLabel.text=""+totalBet;
										dBalance += amt;
										balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
								}else{
										double amt=tempObj.GetDouble(betAmount);
										clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),amt);
										totalBet=totalBet-amt;
										if(!bIsnewBet){
											prevBetTotal=0.0;
											dBalance = dBalance - totalBet;
											bIsnewBet=true;
											bIsRebetNSpinOn=false;
										}
										totalBetLabel.text=""+totalBet;
										prevBetTotal=totalBet;
								}
							
								balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
								Destroy(allBetsInfo[i].chipsPlaced.gameObject);
								k = i;
                                exit = true;
								break;
						}
				}
                if (exit)
                {
                    allBets.RemoveElementAt(k);
                    allBetsInfo.RemoveAt(k);
			if(bIsTableMaxBetLimit){
				bIsTableMaxBetLimit=false;
			}
                }
            // Clear and Double are hidden once no slip is left.
            try
            {
                if (allBets.Size() <= 0 || allBets == null)
                {
                    clearButton.SetActive(false);
                    doubleButton.SetActive(false);
                }
            }catch(Exception e){
            
            }
    }

    /// <summary>
    /// Clear button: refused while spinning, while a refresh waits, or after betting closes;
    /// otherwise it pushes the last result and clears the table with a refund.
    /// </summary>
    public void ClearAllBet ()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!bIsWheelRotating &&BetAcceptFlag)
        {         
			initmaxbets();
			AppendPrevResult();
			ClearAllBetOnTable();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }

    }

    /// <summary>
    /// Starts WaitAndClear by name, which clears the table after a zero-second wait.
    /// </summary>
    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    void RestorePreviousResults()
    {
        previousResultsLabel.text = "";
    }

    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
	ClearAllBetOnTable ();
    }

    /// <summary>
    /// Plays last round's slips again. It needs an open bet window and no pending refresh, and
    /// takes totalBet from the balance if it fits. It shows the hidden chips and sets bIsRebet so
    /// FixedUpdate sends them. If the balance is short, the table is cleared instead.
    /// </summary>
    public void Rebet ()
    {
		if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!bIsWheelRotating)
        {
			if (dBalance - totalBet >= 0){
				dBalance -= totalBet;
				balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
				bIsnewBet=true;bIsInitbet=false;
				AppendPrevResult();
				results.ClearBet();
				bIsRebetNSpinOn=false;
				rebetButton.SetActive(false);
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				foreach (SpAmGameManagerTimer.betInfo infoChcips in allBetsInfo) {
										
                    		infoChcips.chipsPlaced.gameObject.SetActive(true);
                		}
				totalBetLabel.text=""+prevBetTotal;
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
		/// True if doubling any slip would pass its own maxbetlimit; for example, 30 with a limit
		/// of 50 gives 60 &gt; 50.
		/// </summary>
		public bool isAnyBetReachedMaxBet(){
				bool reached=false;
				SFSObject temObj=new SFSObject();
				for(int i=0;i<allBets.Size()&&!reached;i++){
						temObj = (SFSObject)allBets.GetSFSObject (i);
						double amt=temObj.GetDouble(betAmount);
						double maxBet=0+temObj.GetInt(maxbetlimit);
						if(amt+amt>maxBet){
								reached=true;
						}
				}
				return reached;
		}
		/// <summary>
		/// Returns true while doubling keeps every number within STRAIGHTMAX, and false as soon as
		/// one number would pass it.
		/// </summary>
		private bool isStriaghtPlayReached(){
				bool straincorrect=true;
				for (int i=0; i<doublearrbets.Length&&straincorrect; i++) {
						if(doublearrbets[i]+doublearrbets[i] > STRAIGHTMAX) {
								straincorrect=false;
						}	
				}
				return straincorrect;
		}	
    /// <summary>
    /// Doubles every slip after checks on spin, bet window, refresh, slip limits, the per-number
    /// cap, the table limit and the balance. Each slip adds its own amount to totalBet and the
    /// balance, capped at its maxBet; for example, 30 with a limit of 50 adds 20 and becomes 50.
    /// </summary>
    public void DoubleBet ()
    {  
				if (isWheelRotating) {
						ShowTweenLabel ("Please wait");
						return;
				}if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        if (isRefreshChips)
        {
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
		if ((totalBet+totalBet) > maxTotalBetLimit){
			ShowTweenLabel ("Spot play Reached MaxBet ");
			return;
		}
		if(totalBet >dBalance) {
			ShowTweenLabel ("Insufficient Balance!");
			return;
		}
		if (!bIsWheelRotating && (dBalance - totalBet) >= 0 && BetAcceptFlag)
		{
			// If a finished round's kept stake was not yet taken (bIsnewBet false), it is taken
			// here before the doubling adds its own amounts.
			if (dBalance - totalBet >= 0 && (!bIsnewBet)) {
				dBalance-=totalBet;
			}
			bIsnewBet=true;
			results.ClearBet();
			AppendPrevResult();
			bIsRebetNSpinOn=false;
			SFSObject tempObj = new SFSObject();
			for (int i=0; i<allBets.Size(); i++) {
				tempObj = (SFSObject)allBets.GetSFSObject (i);
				double amt=(double)tempObj.GetDouble(betAmount);
				// Once totalBet reaches the table limit the loop returns, leaving later slips as
				// they were and the number stakes undoubled.
				if (totalBet >= maxTotalBetLimit) {
					return;
				}
				if (amt== allBetsInfo[i].maxBet) {
					ShowTweenLabel ("Max Bet Limit Reached!");
				} else {
					double amt1=amt;
					if (amt + amt >= allBetsInfo [i].maxBet) {
						amt1=allBetsInfo [i].maxBet-amt;
						totalBet+=amt1;
						amt=allBetsInfo [i].maxBet;
						dBalance -= amt1;
						if(dBalance<0){return;}
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
					} else {
						totalBet+=amt;
						dBalance -= amt;
						if(dBalance<0){return;}
						balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
						amt+=amt;
					}
					if (totalBet > maxTotalBetLimit) {
						amt = maxTotalBetLimit -(totalBet-amt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit=true;
					}
					totalBetLabel.text = "" + totalBet.ToString ();
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text=amt.ToString();	
					allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				}
			}
			// Number stakes are doubled all at once after the loop, not slip by slip.
			doubleStriaghtBets();
		}
		else if (!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
    }
    /// <summary>
    /// Doubles every entry of doublearrbets, including numbers that hold no stake.
    /// </summary>
    private void doubleStriaghtBets()
    {
		for (int i=0; i<doublearrbets.Length; i++) {
			doublearrbets[i]=doublearrbets[i]*2;
		}
    }
    /// <summary>
    /// Refresh button: adds the pending refresh to the balance through stopBlinkRefresh.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    /// <summary>
    /// Shows the Refresh button and starts blinkButton by name, so stopBlinkRefresh can stop it by
    /// the same name.
    /// </summary>
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }
    /// <summary>
    /// Stops the blinking, hides the button, adds refreshAmt to the balance and splits it again
    /// into whole and fractional parts. For example, dBalance 100, fraction 0.5 and a refresh of
    /// 20.25 give 120.75, which becomes 120 and 0.75.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = "" + string.Format ("{0:00.00}", (dBalance + fractdBalance));
        isRefreshTaken = false;


    }
    /// <summary>
    /// Swaps the Refresh sprite every 0.4 seconds until stopped by name. A refresh still waiting
    /// when tot is from 50 to below 60 is applied without a click.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;
        while (timer > 0.0f) {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
                yield return new WaitForSeconds(0.4f);
                RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
                yield return new WaitForSeconds(0.4f);
			if((tot>=50)&&(tot<60)){
				stopBlinkRefresh();
			}
            }
    }

	/// <summary>
	/// Leaves the room, sends a "getchips" request, and stops listening for extension replies, so
	/// this table no longer handles them.
	/// </summary>
	public void LevelSelect(){
                sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send (new ExtensionRequest ("getchips", new SFSObject ()));
		reset ();
				}

    private void reset()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
	/// <summary>
	/// Takes an even share of betamt off each covered number, skipping any number whose rounded
	/// stake is below the rounded share.
	/// </summary>
	private void clearBetamountsArray(int[] clearson,double betamt){
		double amt= betamt/clearson.Length;
		for (int i=0; i<clearson.Length; i++) {
			if(Math.Round(doublearrbets[clearson[i]])>=Math.Round(amt)){
				doublearrbets[clearson[i]]=doublearrbets[clearson[i]]-amt;
				}
		}
	}
	/// <summary>
	/// Shows what a 10 chip returns for each bet kind, using the WheelGamesPayoutDetails
	/// multipliers.
	/// </summary>
	private void updatePayoutsDetails(){
        int chipVal = 10;
        payoutforstraight.text = "" + (WheelGamesPayoutDetails.getStraightBet() * chipVal);
        payoutforsplit.text = "" + (WheelGamesPayoutDetails.getSplitBet() * chipVal);
        payoutforstreet.text =  "" + (WheelGamesPayoutDetails.getStreetBet() * chipVal); ;
        payoutforcorner.text = "" +  (WheelGamesPayoutDetails.getCarnorBet() * chipVal); ;
        payoutfordozen.text = "" +  (WheelGamesPayoutDetails.getDozenBet() * chipVal); ;
        payoutforevenodd.text = "" +  (WheelGamesPayoutDetails.getEvenoddBet() * chipVal);
        payoutforsix.text = "" + (WheelGamesPayoutDetails.getSixBet() * chipVal);
        payoutforzerofivebets.text = "" +  (WheelGamesPayoutDetails.getDoublezeroonerowBet() * chipVal);
    }
    /// <summary>
    /// Maps a bet type and position to the numbers it covers (0 to 36, with 37 for 00), used to
    /// share stakes over doublearrbets. STRAIGHT returns betpos itself. An unknown position returns
    /// null for OTHERBETS, FIVE, DOZEN and COLUMN, and a zeroed pair for SPLIT.
    /// </summary>
    public int[] getnos(int bettype,int betpos)
	{
		switch (bettype) {
				case OTHERBETS:
					switch(betpos){
					// Reds: i 0 to 4 and 9 to 13 give odd numbers 2i+1, the rest even 2(i+1). This
					// yields 1, 3, 5, 7, 9, then 12, 14, 16, 18, then 19 to 27 odd, then 30 to 36
					// even.
					case 1:
						int[] reds=new int[18];
						for(int i=0;i<18;i++){
							if(i<5||(i>8&&i<14)){
								reds[i]=2*i+1;
							}else{
								reds[i]=2*(i+1);
							}
						}
						return reds;
					// Blacks swap the two formulas, giving the other eighteen numbers from 1 to
					// 36.
					case 2:
						int[] blacks=new int[18];
						for(int i=0;i<18;i++){
							if(i<5||(i>8&&i<14)){
								blacks[i]=2*(i+1);
							}else{
								blacks[i]=2*i+1;
							}
						}
						return blacks;
					case 3:
						int[] evens=new int[18];
						for(int i=0;i<18;i++){
							evens[i]=2*(i+1);
						}
						return evens;
					case 4:
						int[] odds=new int[18];
						for(int i=0;i<18;i++){
							odds[i]=2*i+1;
						}
						return odds;
					case 5:
						int[] lows=new int[18];
						for(int i=0;i<18;i++){
							lows[i]=i+1;
						}
						return lows;
					case 6:
						int[] highs=new int[18];
						for(int i=0;i<18;i++){
							highs[i]=i+19;
						}
						return highs;
					default: break;
					}
					break;
				case STRAIGHT:
					int[] tempo=new int[1];
					tempo[0]=betpos;
					return tempo;
				case SPLIT:
					int[] tempoo=new int[2];
					// Positions are grouped by (betpos-1)/11. Positions 1 to 11 pair 3b-2 with
					// 3b+1, so 1 gives 1 and 4. Positions 12 to 22 use b-11, so 12 gives 2 and 5.
					// Positions 23 to 33 use b-22, so 23 gives 3 and 6.
					int row=(int)(betpos-1)/11;
					switch(row){
					case 0: tempoo[0]=3*betpos-2;
						tempoo[1]=3*betpos+1;
					return tempoo;
					case 1:tempoo[0]=3*((betpos-11))-1;
						tempoo[1]=3*((betpos-11))+2;
					return tempoo;
					case 2:tempoo[0]=3*((betpos-22));
						tempoo[1]=3*((betpos-22))+3;
					return tempoo;
					case 3:
					case 4:
					// Positions 34 and up pair neighbours within a street, shifted by one per
					// twelve positions. 34 gives 1 and 2; 46 gives 2 and 3.
					case 5:tempoo[0]=3*((betpos-34)%12)+1+(int)(betpos-34)/12;
						tempoo[1]=3*((betpos-34)%12)+2+(int)(betpos-34)/12;
					return tempoo;
					default: return tempoo;
					}
				case STREET:
				int[] tempooo=new int[3];
					// Street b covers 3b-2 to 3b, so 1 gives 1, 2, 3.
					tempooo[0]=3*betpos-2;
			tempooo[1]=3*betpos-1;
			tempooo[2]=3*betpos;
					return tempooo;
				case CORNER:
				int[] tempos=new int[4];
					
				// Below 12, b=1 gives 1, 2, 4, 5. From 12 up, (b+1)%12 starts at the middle
				// column, so 12 gives 2, 3, 5, 6 and 22 gives 32, 33, 35, 36.
				if(betpos<12){
					tempos[0]=3*betpos-2;
					tempos[1]=3*betpos-1;
					tempos[2]=3*betpos+1;
					tempos[3]=3*betpos+2; 
				}else{
					tempos[0]=3*((betpos+1)%12)-1; 
					tempos[1]=3*((betpos+1)%12);
					tempos[2]=3*((betpos+1)%12)+2; 
					tempos[3]=3*((betpos+1)%12)+3; 
				}
				return tempos;
				case FIVE:
					// Positions 1 to 9 are fixed sets of two, three or five numbers, each
					// including 0, 37 (00), or both.
					switch(betpos){
						case 1:
						int[] temp=new int[2]{0,37};
						return temp;
						case 2:
						int[] temp1=new int[2];
			temp1[0]=0;
						temp1[1]=1;
						return temp1;
						case 3:
						int[] temp2=new int[2];
						temp2[0]=0;
						temp2[1]=2;
						return temp2;
						case 4:
						int[] temp3=new int[2];
						temp3[0]=2;
						temp3[1]=37;
						return temp3;
						case 5:
						int[] temp4=new int[2];
						temp4[0]=3;
						temp4[1]=37;
						return temp4;
						case 6:
						int[] temp5=new int[3];
						temp5[0]=0;
						temp5[1]=1;
						temp5[2]=2;
						return temp5;
						case 7:
						int[] temp6=new int[3];
						temp6[0]=0;
						temp6[1]=37;
						temp6[2]=2;
						return temp6;
						case 8:
						int[] temp7=new int[3];
						temp7[0]=2;
						temp7[1]=37;
						temp7[2]=3;
						return temp7;
						case 9:
						int[] temp8=new int[5];
						temp8[0]=0;
						temp8[1]=37;
						temp8[2]=1;
						temp8[3]=2;
						temp8[4]=3;
						return temp8;
						default:break;
			}
					break;
				case LINE:
				int[] lowos=new int[6];
				// Line b covers two streets, 3b-2 to 3b+3, so 1 gives 1 to 6.
				lowos[0]=3*betpos-2;
				lowos[1]=3*betpos-1;
				lowos[2]=3*betpos;
				lowos[3]=3*betpos+1;
				lowos[4]=3*betpos+2;
				lowos[5]=3*betpos+3;
				return lowos;
				// Dozen 1 gives 1 to 12, 2 gives 13 to 24, and 3 gives 25 to 36.
				case DOZEN:
				switch(betpos){
			case 1:
				int[] h=new int[12];
				for(int i=0;i<12;i++){
					h[i]=i+1;
				}
				return h;
			case 2:
				int[] p=new int[12];
				for(int i=0;i<12;i++){
					p[i]=12+(i+1);
				}
				return p;
			case 3:
				int[] q=new int[12];
				for(int i=0;i<12;i++){
					q[i]=24+(i+1);
				}
				return q;
			default: break;
			}
			break;
			case COLUMN:
			// Column c gives 3i+c for i from 0 to 11, so column 1 is 1, 4, …, 34.
			switch(betpos){
			case 1:
				int[] h=new int[12];
				for(int i=0;i<12;i++){
					h[i]=(3*i)+1;
				}
				return h;
			case 2:
				int[] p=new int[12];
				for(int i=0;i<12;i++){
					p[i]=(3*i)+2;
				}
				return p;
			case 3:
				int[] q=new int[12];
				for(int i=0;i<12;i++){
					q[i]=(3*i)+3;
				}
				return q;
			default: break;
			}
					break;
				default:break;
				}
				return null;
	}

	/// <summary>
	/// These overrides expose betAmt, the table-limit flag and the spin flag through the base
	/// class's methods.
	/// </summary>
	public  override double BetAmt(){
            return betAmt;
	}
	public override bool BIsTableMaxBetLimit(){
		return bIsTableMaxBetLimit;
	}
	public override bool BIsWheelRotating(){
		return bIsWheelRotating;
	}
	
}//class end
