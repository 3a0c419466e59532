/*
 * Runs one client seat of a timed roulette round. The player drops chips on bet regions while a
 * countdown runs, the bets go out as an "MD" SmartFox extension request, and an "MR" response
 * spins the wheel and later settles the balance. FixedUpdate drives the round: it derives the
 * clock tot from NetworkManager, colours the countdown ring, closes betting in the last ten
 * seconds and fires the send at tot == deltatime. Chip placement keeps allBets (the server
 * payload) and allBetsInfo (the chip objects) index-aligned, and keeps doublearrbets, the
 * per-number stake used for the straight cap, in step with both. After a spin the chips stay
 * hidden so Rebet, DoubleBet or RemoveBet can reuse them, and balances are held as a whole part in
 * dBalance plus a fraction in fractdBalance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using System.Collections.Generic;

public class ERGameLogicTimer : ERGameManagerTimer {
	/// <summary>
	/// Bet-type codes sent in each bet's betType field; getnos switches on the same values to find
	/// the numbers a bet covers.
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
	public string num = "0";
	private string winAmt = "0";
	/// <summary>
	/// Value of tot at which FixedUpdate fires the round's single send; betting closes at tot 40
	/// when totalTimer is 50, so the send follows three seconds later.
	/// </summary>
	private int deltatime = 43; // Due to ball relocate problem
	/// <summary>
	/// Length of the betting countdown in whole seconds of tot. Reaching it sets
	/// networkManager.totflag, and each "MR" realigns the clock to this value through
	/// setCorrection.
	/// </summary>
	private int totalTimer = 50;
	/// <summary>
	/// refreshChips messages arriving with tot up to this value are queued at once, and a blinking
	/// refresh button auto-accepts once tot reaches it; with totalTimer at 50 this is also where
	/// the ring turns red.
	/// </summary>
	private int redZone = 40;
	/// <summary>
	/// Holds while the table has fresh bets from this round or none at all; the send step transmits
	/// allBets only when this or bIsRebet is set, otherwise it clears the table and sends an empty
	/// list.
	/// </summary>
	private bool bIsInitbet = true;
	/// <summary>
	/// True when the chips on the table are already charged to dBalance for the coming spin.
	/// StartWheelRotation sets it false; AddSFSBetObject, RemoveBet, Rebet and DoubleBet charge
	/// totalBet again when reusing old chips. ClearAllBetOnTable refunds only while it is true.
	/// </summary>
	private bool bIsnewBet = true;
	private bool emptyflag=true;
	private double minBetAmount = 2;
	
	private string loadLevelLabel = "ERouletteTimer";
	
	/// <summary>
	/// Full balance as last read, split so dBalance holds the truncated whole part and
	/// fractdBalance the rest; 123.45 gives 123 and 0.45, and labels show their sum.
	/// </summary>
	private double double_dBalance = 0;
	private double dBalance = 0;
	private double fractdBalance = 0;
    /// <summary>
    /// Stake per wheel number: indices 0–36 plus 37, which HistoryContent shows as "00". A bet
    /// covering n numbers adds amount/n to each slot.
    /// </summary>
    double[] doublearrbets = new double[38];
    /// <summary>
    /// Cap on any single number's accumulated stake in doublearrbets, checked before a chip is
    /// placed and before a double.
    /// </summary>
    double STRAIGHTMAX = 10000;
    double OUTSTRAIGHTMAX = 50000;
	
	public ERBaseRotationTimer innerWheel;
	public ERBaseRotationTimer baseWheel;
	
	private ERShowResultsTimer results;
	public GameObject clearButton,rebetButton,doubleButton;
	public Text paidAmt,winLabel,previousResultsLabel,balanceLabel,playerIDLabel;
	public Text ReloginLabel;
	private double arrivedBalance = 0;

	//// History window ////
	LinkedList<string> pr=new LinkedList <string>();
	/// <summary>
	/// Hand ids already received in "MR", newest first; a repeated id sends the player back to
	/// login instead of settling again.
	/// </summary>
	LinkedList<string> handslist = new LinkedList<string>();

	/////////////////////////
	
	public Transform ballPosition;
	
	/// <summary>
	/// Both flags are reset at the start of each CheckForOverrideBet call and choose which amount
	/// it charges to the balance.
	/// </summary>
	private bool individualMaxFlag = false;
	private bool totalMaxFlag = false;
	// sounds
	public AudioClip clipSound;
	public AudioClip SpinSounds;

	protected	Vector3 baseBallPosition;
	private ERBallSpeedManagerTimer ballManager;
	
	/// <summary>
	/// Counts wheel-stop calls; CheckIfWheelHasStop resets it to zero each time it settles.
	/// </summary>
	protected int numWheelStopMoving;
	
	private int nInnerWheel;
	
	/// <summary>
	/// Set by Rebet so the next send retransmits the previous round's allBets; the send step clears
	/// it.
	/// </summary>
	private bool bIsRebet;
	public bool bIsSpAmRoulette = false;
	
	private GameObject pinkCircle;
	private System.Threading.Timer t;
	
	private float  tot;
	
	private bool	sendSpin = false;
	
	private bool sendFlag = false;
	
	private bool sentStatusFlag = false;
	
	public Text TimerLabel;
	private bool 	finalRotationFlag = false;

	private bool totInitFlag = false;
	
	private bool betAcceptFlag = false;
	 
	/// <summary>
	/// Set when a round ends with bets still on the table. While it is set, AddSFSBetObject refuses
	/// chips and the windows hide the rebet button instead of clear and double. Rebet, DoubleBet,
	/// RemoveBet, AddSFSBetObject's recharge or ClearAllBetOnTable end it.
	/// </summary>
	private bool	bIsRebetNSpinOn = false;

	private bool	isWindowopend=false;

	/// <summary>
	/// Static hash of the instance whose Start ran last; only that instance reacts to "MR".
	/// </summary>
	private static int HashId = -1;

	// REFRESH CHIPS //
	double tempDBalance = 0;
	/// <summary>
	/// A refresh is pending. History, rules, clear, rebet and double refuse with "Accept Refresh
	/// Amount" until RefreshChips or the wheel-stop settlement clears it.
	/// </summary>
	public bool isRefreshChips = false;
	public GameObject RefreshButton;
	/// <summary>
	/// Refresh amounts received before acceptance, summed and then added to dBalance by
	/// stopBlinkRefresh.
	/// </summary>
	double refreshAmt = 0;
	/// <summary>
	/// Marks that the first refresh amount has already started the blinking button; later amounts
	/// only add to refreshAmt.
	/// </summary>
	bool isRefreshTaken = false;
	/// <summary>
	/// Lets AppendPrevResult run once per round; that method sets it true and each "MR" sets it
	/// back to false.
	/// </summary>
	private bool clr=false;
	// END //
	
	public GameObject m_gRulesWindow;
	private GameObject AlertBox,AlertLabel;
    public Text alert;
    private GameObject[] m_gDisableClick;
	private GameObject[] m_gBetRegion;
	private GameObject m_gHistory;
	public Text 	m_lBallPosLabel;
	public Text 	m_lPlayLabel;
	public Text		m_lWonLabel;
	public Text		m_lNoLabel;
	public Text		m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	/// <summary>
	/// Becomes 1 after the first history row so later rows get an extra separating newline; count
	/// numbers the rows.
	/// </summary>
	private int flag = 0;
	private int count = 0;

	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	/// <summary>
	/// Remembers that a history or rules window hid the clear and double buttons, so the matching
	/// Hide restores exactly those.
	/// </summary>
	private bool	isclearenable = false;
	/// <summary>
	/// A result has arrived and the wheel has not stopped yet; refreshChips messages in that span
	/// store a replacement balance in tempDBalance.
	/// </summary>
	private bool	mrflag=false;

	public Button ButtonHistory,ButtonRules;
	public bool isWheelRotating = false;
	public GameObject m_CUICamera;
	public Text hid;

	public Transform ChipObj;
	private bool isdisable=false;

	public GameObject otherScript;
	BingoAtlas bingoAtlas;

	public Text payoutforstraight,payoutforsplit,payoutforstreet,payoutforcorner;
	public Text payoutfordozen,payoutforevenodd,payoutforsix;
	
	/// <summary>
	/// Set when the wheel stops and cleared on the next "MR". After the countdown ends,
	/// refreshChips messages use refreshAmount only while it is set.
	/// </summary>
	bool refreshatend=false;

    public GameObject m_gUICam;
    
    /// <summary>
    /// Offset applied once inside setCorrection and reset to zero there, so FixedUpdate normally
    /// adds nothing with it.
    /// </summary>
    private int correction=0;

    /// <summary>
    /// Appends one row to each column of the history window. The amount played is totalBet at the
    /// moment of the call, which is wheel stop. The ball, win and hand id strings are emptied
    /// afterwards, so the next row needs fresh values from DestFinalWheelPosition and
    /// CheckIfWheelHasStop.
    /// </summary>
    public void HistoryContent()
	{
		count++;
		// From the second row on, an extra newline goes before the row's own leading newline,
		// leaving a blank line between rows.
		if(flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		// Position 37 is displayed as "00". double.Parse throws on an empty string, so this must
		// run after DestFinalWheelPosition has set m_sBallPos.
		if( double.Parse( m_sBallPos ) == 37 )
		{
			m_lBallPosLabel.text += "\n" + "00";
		}
		else
		{
			m_lBallPosLabel.text += "\n" + m_sBallPos;
		}
		m_lPlayLabel.text += "\n" + totalBet.ToString();
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		flag = 1;
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		m_sHandID = string.Empty;
	}

	public void ShowHistory()
	{
        // A pending refresh must be accepted first, so the window stays shut.
        if (isRefreshChips == true)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
		// History and rules share isWindowopend; opening one closes the other first.
		if(isWindowopend==true)
		{
			HideRules();
		}
        isWindowopend = true;

		m_gHistory.SetActive(true);
		// Depth 2 draws this UI camera above the table; HideHistory and HideRules set it back to
		// 1.
		m_CUICamera.GetComponent<Camera>().depth = 2;
		// Hides whichever button set is showing: the rebet button when a rebet is pending,
		// otherwise clear and double. That choice is recorded in isclearenable so the hide
		// restores only those.
		if (bIsRebetNSpinOn == true) 
		{
			rebetButton.SetActive(false);
		}
		else if (clearButton.active) 
		{	
			clearButton.SetActive(false);
			doubleButton.SetActive (false);
			isclearenable = true;
		}
	}
	
	/// <summary>
	/// Reverses ShowHistory, restoring the buttons it hid and dropping the camera depth back to 1.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		if (bIsRebetNSpinOn == true) 
		{
			rebetButton.SetActive(true);
		}
		else if (isclearenable) 
		{	
			clearButton.SetActive(true); 
			doubleButton.SetActive (true);
			isclearenable = false;
		}
		
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1;
	}
	
	public void ShowRules()
	{
        if (isRefreshChips == true)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
		if(isWindowopend==true)
		{
			HideHistory();
		}
        
		// Payout labels are recomputed from WheelGamesPayoutDetails each time the window opens.
		updatePayoutsDetails();
        
		isWindowopend = true;
		m_gRulesWindow.SetActive(true);
		m_CUICamera.GetComponent<Camera>().depth = 2;
		if (bIsRebetNSpinOn == true) 
		{
			rebetButton.SetActive(false);
		}
		else if (clearButton.active) 
		{	
			clearButton.SetActive(false);
			doubleButton.SetActive (false);
			isclearenable = true;
		}
	}
	
	/// <summary>
	/// Reverses ShowRules; ShowHistory also calls it to close an open rules window.
	/// </summary>
	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		m_CUICamera.GetComponent<Camera>().depth = 1;
		if (bIsRebetNSpinOn == true) 
		{
			rebetButton.SetActive(true);
		}
		else if (isclearenable) 
		{	
			clearButton.SetActive(true); 
			doubleButton.SetActive (true);
			isclearenable = false;
		}
		isWindowopend = false;
	}
	
	/// <summary>
	/// Returns only the whole part; the fraction kept in fractdBalance is not included.
	/// </summary>
	public double getDBalance()
	{
		return dBalance;
	}
	
	protected override void Start() {
		try
		{
			// Any failure here is swallowed, and setup continues.
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		catch(System.Exception ex)
		{
		}
		
		results = FindObjectOfType(typeof(ERShowResultsTimer)) as ERShowResultsTimer;
		bingoAtlas = otherScript.GetComponent<BingoAtlas> ();
		pinkCircle = GameObject.Find("pink_circle");
		
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		// The listener stays registered until reset removes it through LevelSelect.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		// These arrays are captured once. GameObject.FindGameObjectsWithTag returns only active
		// objects, so bet regions or buttons inactive now are never toggled by EnableClick or
		// DisableClick.
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		// GameObject.Find returns only active objects, so HistoryWindow and AlertBox must be
		// looked up here before they are deactivated.
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		allBets=new SFSArray();
		allBetsInfo = new List<betInfo>();
		// StartWheelRotation returns the ball to this position before each spin.
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerTimer>();
		// Table-wide cap on totalBet, used by AddSFSBetObject, CheckForOverrideBet and DoubleBet.
		maxTotalBetLimit=1000000;
		bIsSpAmRoulette = true;
		clearButton.SetActive(false);
		doubleButton.SetActive (false);
		
		this.GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		// Records this instance so "MR" handling ignores any other instance.
		HashId = this.GetHashCode();
		StartCoroutine(GetBalance());

		//hide history & Rules//
		m_gRulesWindow.SetActive(false);

		//hide Refresh Button//
		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);

		try
		{
			AlertBox= GameObject.Find("AlertBox");
	    	AlertLabel=GameObject.Find("AlertMsg");
		}
		catch(System.Exception ex)
		{
		}
		// hideAlertBox dereferences AlertBox and AlertLabel, so both lookups must find their
		// objects even though the Find calls sit inside try.
		hideAlertBox();
		initmaxbets();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
	}
	
	/// <summary>
	/// Zeroes every per-number stake; called at Start, by ClearAllBet and at the end of
	/// ClearAllBetOnTable.
	/// </summary>
	void initmaxbets()
	{
		 for (int j = 0; j < doublearrbets.Length; j++)
        {
            doublearrbets[j] = 0;
        }	
	}
    void hideAlertBox()
    {
		alert.text = string.Empty;
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = string.Empty;
    }


    /// <summary>
    /// Type 1 hides the box after two seconds through HideAlert; any other type, such as
    /// checkNetWork's 2, stays until something hides it. Each type-1 call starts its own timer.
    /// </summary>
    void showAlertBox(string msg, int type)
    {
		alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1)
            StartCoroutine(HideAlert());
    }
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }
    /// <summary>
    /// Enables the Button components under each Disable-tagged object and shows the tagged bet
    /// regions; DisableClick does the opposite.
    /// </summary>
    public void EnableClick()
	{
		foreach(GameObject g in m_gDisableClick)
		{
			var buttons = g.GetComponentsInChildren<Button>();
			foreach (Button button in buttons)
            {
				button.enabled = true;
			}
		}
		foreach(GameObject g in m_gBetRegion)
		{
			g.SetActive(true);
		}
	}
	
	public void DisableClick()
	{
		foreach(GameObject g in m_gDisableClick)
		{
			var buttons = g.GetComponentsInChildren<Button>();
			foreach (Button button in buttons)
            {
				button.enabled = false;
			}
		}
		foreach(GameObject g in m_gBetRegion)
		{
			g.SetActive(false);
		}
	}
	
	/// <summary>
	/// After a 0.01 s wait, copies NetworkManager.DRealChips into the split balance and labels it.
	/// For example, 7.25 gives dBalance 7 and fractdBalance 0.25, and the "00.00" format shows
	/// "07.25".
	/// </summary>
	IEnumerator GetBalance() {
		
		float time = 0;
		yield return new WaitForSeconds(0.01f);
		time += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = ""+string.Format("{0:00.00}",(dBalance+fractdBalance));
	}

	/// <summary>
	/// True only during the countdown before its last ten seconds; ClearAllBet, Rebet and DoubleBet
	/// refuse when it is false.
	/// </summary>
	public bool BetAcceptFlag
	{
		get{return betAcceptFlag;}
	}
	
	void Update()
	{
		// The D key doubles the bets, but only while the double button is shown.
		if(Input.GetKeyDown(KeyCode.D))
		{
			if (doubleButton.active){
			DoubleBet();
			}
		}  
	}

	 /// <summary>
	 /// correction is the gap between v and the current reading (stopwatch seconds plus
	 /// getTimeValue), and it is added to timeValue. Example: v 50, stopwatch 120 s and
	 /// getTimeValue -75 read 45, so correction is 5 and timeValue becomes -70.
	 /// </summary>
	 void setCorrection(int v) {
                    correction=(v-((int)(NetworkManager.st.ElapsedMilliseconds/1000)+networkManager.getTimeValue));
                    networkManager.timeValue = networkManager.timeValue + correction;
                    correction=0;
     } 
	void FixedUpdate() {
		// Nothing in the round runs until NetworkManager raises waitFlag.
		if(networkManager.waitFlag) {
			networkManager.setLucky36TimerValue(correction+(int)(NetworkManager.st.ElapsedMilliseconds/1000));
			// tot is whole seconds: stopwatch milliseconds divided by 1000 and truncated, plus the
			// time offset. The == comparisons below rely on that; 95,700 ms with offset -50 gives
			// tot 45.
			tot=correction+(int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
			
			checkNetWork();
                
				// Any final-rotation flag on baseWheel is cleared on every step.
				if(baseWheel.getFinalRotationFlag())
				{
					baseWheel.setFinalRotationFlag(false);
				}

				// For one step after tot reached Lucky36timervalue, the send check is skipped.
				if(totInitFlag){
					totInitFlag = false;
				}
				else{if(tot == deltatime && sentStatusFlag == false) {
					sendFlag = true;
					sentStatusFlag = true;
					bIsWheelRotating = false;
				}
				if(tot == networkManager.Lucky36timervalue) {
					try {
						totInitFlag = true;
					} catch(System.Exception ex) {
						
					}
				}
			}

			// The prompt repeats on every step while tot is 0. It asks for Rebet when last round's
			// bets remain and the rebet button is up.
			if (tot == 0)
			{
				if (totalBet > 0 && rebetButton.active == true) 
				{
					ShowTweenLabel("Please click on Rebet button");		
				}
				else 
				{
					ShowTweenLabel("Please Place The Bet");
				}
			}

			// totflag false means the countdown phase; reaching totalTimer sets it, and the else
			// branch then handles the period after the countdown.
			if(!(networkManager.totflag)){ 
				if (tot >= 0 && tot <= totalTimer) {
					// Phase by remaining = totalTimer - tot: 11–25 yellow, 0–10 red and closed,
					// above 25 green. With totalTimer 50, tot 20 is green, tot 30 yellow and tot
					// 42 red.
					if((totalTimer - tot) <= 25 && (totalTimer - tot) > 10){
						
						if(!ButtonHistory.interactable)
						{
							ButtonHistory.interactable = true;
							ButtonRules.interactable = true;
						}
						betAcceptFlag = true;
				  		pinkCircle.GetComponent<Image>().color = Color.yellow;
				  		
						}
						else if((totalTimer - tot) <= 10){
							// On the first red step, betAcceptFlag is still true, so the last
							// result moves to the strip and the result display is cleared; later
							// red steps skip this.
							if(betAcceptFlag == true) {
								AppendPrevResult();
								results.ClearBet();
							}	
							betAcceptFlag = false;
							pinkCircle.GetComponent<Image>().color = Color.red;
							ButtonHistory.interactable = false;
							ButtonRules.interactable = false;

							// Open windows are closed as betting closes.
							if(isWindowopend==true)

							{
								HideHistory();
								HideRules();
							}
					
						 }
						else {
							
							if(!ButtonHistory.interactable)
							{
								ButtonHistory.interactable = true;
								ButtonRules.interactable = true;
							}
							
							betAcceptFlag = true;
							pinkCircle.GetComponent<Image>().color = Color.green;
						}
						
				   // The fill shrinks from 1 at tot 0 to 0 at totalTimer; tot 10 gives 0.8.
				   pinkCircle.GetComponent<Image>().fillAmount = 1-(tot/(float)totalTimer);
						
				           	if(tot == totalTimer){
				   				networkManager.totflag = true;
								betAcceptFlag = false;
				   			}
					TimerLabel.text = "Time Left: "+ (totalTimer - tot);
				}
			} else {
					// Between the end of the countdown and Lucky36timervalue, the ring and timer
					// text are blanked.
					if(tot > totalTimer && tot <= networkManager.Lucky36timervalue) {
						betAcceptFlag = false;
				   		
				   		pinkCircle.GetComponent<Image>().color = Color.clear;
						TimerLabel.text = " ";
				   		pinkCircle.GetComponent<Image>().fillAmount = 0;
				   	}
					
					// From one second before Lucky36timervalue: the send is rearmed, last round's
					// bets are dropped if dBalance no longer covers prevBetTotal, and Rebet is
					// offered if bets remain.
					if(tot >= networkManager.Lucky36timervalue -1) {
						
						sentStatusFlag = false;
					     checkNclearReBet();
					
						if (totalBet > 0)
						{
							rebetButton.SetActive(true);
							bIsRebetNSpinOn = true;
						}
						pinkCircle.GetComponent<Image>().fillAmount = 0;
				}

			}
			// sendSpin is only cleared here.
			if(sendSpin)
			{
				try
				{
					sendSpin = false;
				}
				catch(System.Exception ex)
				{
				}
			}
			
			// Bets from an earlier round are sent again only when Rebet set bIsRebet, and fresh
			// bets are sent while bIsInitbet holds. Otherwise the table is cleared and an empty
			// MDOS list is sent.
			if (sendFlag) {
				try
				{
					// bIsInitbet is cleared only after a round with bets, so a round without bets
					// keeps it set for the next.
					if (bIsRebet || bIsInitbet) 
					{
						if (bIsRebet)
						{
							bIsRebet = false; 
						}
						else if(totalBet > 0)
						{
							bIsInitbet = false;
						}
						if(totalBet > 0){
							SendBetDetails ();
						}else{
							SendEmptyBetDetails();
						}
					}
					else 
					{
						ClearAllBetOnTable ();
						SendEmptyBetDetails();
					}
				}
				catch(System.Exception ex)
				{
				}
			}
			
			// The C key clears all bets while the clear button is shown.
			if(Input.GetKeyDown(KeyCode.C))
			{
				if (clearButton.active == true) {	
					ClearAllBet();
				}
			}
		}
	}
	
	/// <summary>
	/// While disconnected, shows a persistent alert and asks NetworkManager to reload the login
	/// screen. It runs every physics step, so it repeats for as long as the connection stays down.
	/// </summary>
	private void	checkNetWork()
	{
		if(!sfxServer.IsConnected)
		{
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
		}
	}
	
	/// <summary>
	/// Same relogin path without checking the connection; used when "MR" data cannot be used or a
	/// hand id repeats.
	/// </summary>
	private void	checkNetWork1()
	{
		showAlertBox("Please Wait Network is not Responding",2);
		networkManager.reLoadLoginScreen();
	}
	
	/// <summary>
	/// Shows an auto-hiding alert and loads the scene at build index 0.
	/// </summary>
	private void reLoadLoginScreen() {
        showAlertBox("ReLogin Again",1);
        Application.LoadLevel(0);
	}

    /// <summary>
    /// Every check runs even after one fails, and each failure replaces the alert text, so the last
    /// failing check's message is the one shown. Returns true only if all checks pass. Example:
    /// with minBet 5 and 2 already on the position, a 2 chip gives 4 &lt; 5 and is refused.
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool isValidBet = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            isValidBet = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            isValidBet = false;
        }
		if((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet){
			// A balance below the minimum is reported as insufficient balance rather than as the
			// minimum amount.
			if(dBalance < minBet)
			{
            	ShowTweenLabel("Insufficient Balance To Place Bet");
			}
			else{
            	ShowTweenLabel("Minimum Bet Amount is :" + minBet);
			}
            isValidBet = false;
        }

        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            isValidBet = false;
        }
      
        return isValidBet;
    }
	
	/// <summary>
	/// Sums betAmount over every allBets entry with the same type and position; 0 when there is
	/// none.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos) {
		double amt = 0;
		SFSObject temp = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++) {
			temp = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == temp.GetUtfString(betPosition) && bettype == temp.GetInt(betType)) {
				amt = amt + temp.GetDouble(betAmount);
			}
		}
		return amt;
	}
	
	/// <summary>
	/// Returns true when dBalance covers prevBetTotal. Otherwise it clears the table through
	/// ClearAllBetOnTable, which refunds only while bIsnewBet is set, moves the last result to the
	/// strip and returns false.
	/// </summary>
	private bool checkNclearReBet(){
		bool retVal = false;
			if (dBalance < prevBetTotal) 
			{ 
				ClearAllBetOnTable ();
				AppendPrevResult();
			}
			else{
				retVal = true;
			}
			return retVal;
	}
	
	public override void AddSFSBetObject(int _betType,string _betPos,Vector3 _betPosition,ref Collider _betCollider, int _minBet, int _maxBet)
	{
		// While a rebet is pending, the old chips must be rebet or cleared first.
		if (bIsRebetNSpinOn)
		{
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}

        // _betPos must parse as an integer, and getnos must return an array for this type and
        // position, because the straight check reads its length.
        if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
        {
            ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX);
            return;
        }


		// A chip dropped while the last result is still animating clears that display and moves
		// the result to the history strip.
		if (results.isAnim) {
			results.ClearBet ();
			AppendPrevResult();
		}


		winLabel.text = string.Empty;
		
		if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
		{

			// First chip after a spin. If the balance still covers last round's total, those chips
			// are charged again and kept as this round's bets; otherwise checkNclearReBet has
			// already removed them. Either way the pending-rebet state ends.
			if (!bIsnewBet)
			{
				if (checkNclearReBet())
				{
					totalBet = prevBetTotal;
					prevBetTotal = 0;
					dBalance -= totalBet;
					bIsnewBet =  true;
					bIsRebetNSpinOn = false;
				}
				else
				{
					prevBetTotal = 0;
					bIsnewBet =  true;
					bIsRebetNSpinOn = false;
				}
			}
			// The chip value is capped at the position's maximum.
			double sentBetAmt = betAmt;
			if (sentBetAmt > _maxBet)
			{
				sentBetAmt = _maxBet;
				ShowTweenLabel("Max Bet Limit Reached!");
			}
			
			// Reachable after the recharge above lowers dBalance. The chip shrinks to the
			// remaining balance if that still takes the position above _minBet: 3 already on,
			// balance 4, chip 10 and min 5 give 7 > 5, so 4 is placed.
			if (sentBetAmt > dBalance) 
			{
				if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet) {
					sentBetAmt = dBalance;
				}
				else {
					ShowTweenLabel("Insufficient balance to play");				
					return;
				}
			}
			
			// An existing bet on the same type and position is raised in place, and this call
			// ends; it also ends when that raise is refused.
			if(CheckForOverrideBet(_betPos, _betType, sentBetAmt,_maxBet)) return;
			
			// Chips that would push totalBet past the table limit are refused.
			if(totalBet + sentBetAmt > maxTotalBetLimit) {
				
				ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
				return;
			}
			
			totalBet +=  sentBetAmt;
			
			if (totalBet > maxTotalBetLimit)
			{
				sentBetAmt = maxTotalBetLimit - (totalBet - sentBetAmt);
				totalBet = maxTotalBetLimit;
                bIsTableMaxBetLimit = true;
				ShowTweenLabel("Max Bet Limit Reached!");
			}
			
			this.GetComponent<AudioSource>().clip = clipSound;
			this.GetComponent<AudioSource>().Play();
			
			totalBetLabel.text = "" + totalBet.ToString();
			

			// Only the whole part of the balance is reduced; fractdBalance is untouched.
			dBalance -= sentBetAmt;
			//========== StraightBet deduct Balance =====//
			int[] betson = getnos(_betType,int.Parse(_betPos));
			// The chip's value is spread over the numbers it covers in doublearrbets.
			updateBetamounts(betson, sentBetAmt);
			//======= End Of StraightBet deduct Balance =====//
			
			balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
			
			// The new chip object is parented under the object named "BetRegion" and centred on
			// the clicked collider.
			Transform chip = (Instantiate(ChipObj) as Transform);
			chip.parent = GameObject.Find("BetRegion").transform;
			chip.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			chip.position = _betCollider.bounds.center;
			chip.localEulerAngles = new Vector3 (0, 0, 0);
			Text itm =chip.GetComponentInChildren<Text>();
			itm.text  = sentBetAmt.ToString();
			
			// allBetsInfo and allBets gain entries at the same index; CheckForOverrideBet,
			// RemoveBet and DoubleBet rely on that pairing.
			allBetsInfo.Add(new betInfo(chip,_betCollider,_maxBet));
			
			//adding for server message
			
			SFSObject sfsObj = new SFSObject();
			
			sfsObj.PutInt(betType,_betType);
			sfsObj.PutUtfString(betPosition,_betPos);
			sfsObj.PutDouble(betAmount,sentBetAmt);
			sfsObj.PutInt(maxbetlimit,_maxBet);
			allBets.AddSFSObject(sfsObj);

			if(!clearButton.active) {
				clearButton.SetActive(true);
				doubleButton.SetActive (true);
			}
			
		}//checkValidity()
	}//End Of Fun

    /// <summary>
    /// Splits betamt evenly across the covered numbers. It reports true as soon as any number's
    /// current stake plus its share, each first passed through Utils.getCustomRoundedNumber with 2,
    /// exceeds STRAIGHTMAX. Example: a split chip of 3000 adds 1500 per number, and a number
    /// already at 9000 gives 10500 - 10000 = 500 &gt; 0.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool isAnyBetReachedMaxLimit = false;
        double parts = betson.Length;
        double sentBetAmt = betamt / parts;
        for (int i = 0; i < betson.Length && (!isAnyBetReachedMaxLimit); i++)
        {
            double reminder = Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber(sentBetAmt, 2) - STRAIGHTMAX;
            if (reminder > 0)
            {
                isAnyBetReachedMaxLimit = true;
            }
        }
        return isAnyBetReachedMaxLimit;
    }

	/// <summary>
	/// Adds an equal share to each covered number; a corner chip of 100 on 1, 2, 4 and 5 adds 25 to
	/// each.
	/// </summary>
	private void updateBetamounts(int[] betson,double amt)
	{
		 
		double parts = amt / betson.Length;
		for(int i=0;i<betson.Length;i++)
		{
			
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + parts;
		}
	}
	
	/// <summary>
	/// Looks for the first allBets entry with the same position and type, and returns false only
	/// when none exists. A match is refused if it is already at _maxBet, the table limit is flagged
	/// or the combined amount is too high. Otherwise amt is added to the entry, and the balance,
	/// per-number stakes, labels, chip text and entry amount are updated. Example: 50 on a position
	/// with max 100, chip 10 and totalBet 200 give an entry of 60, totalBet 210 and dBalance 10
	/// lower.
	/// </summary>
	bool CheckForOverrideBet(string _betPos, int _betType, double amt,int _maxBet)
	{
		double deductAmt = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double holdAmount = totalBet;
		double tempHoldAmount = 0;
		SFSObject temp = new SFSObject();
		for(int i=0;i<allBets.Size();i++)
		{
			tempHoldAmount = 0;
			temp = (SFSObject) allBets.GetSFSObject(i);
			
			if(_betPos == temp.GetUtfString(betPosition) && _betType ==  temp.GetInt(betType))
			{
				
				if(temp.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit){
					
					ShowTweenLabel("Max Bet Limit Reached!");
					
					return true;
				}
				
				double tempAmt = amt;
				tempHoldAmount =  temp.GetDouble(betAmount);
				amt += temp.GetDouble(betAmount);
                // The combined amount is compared with the table limit after adding the current
                // totalBet, then on its own, then with the position's _maxBet.
                if (amt + holdAmount > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
				if(amt>_maxBet)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
				}

				holdAmount += tempAmt;
				if(holdAmount > maxTotalBetLimit)
				{
					if(individualMaxFlag == false) {
						deductAmt = _maxBet - totalBet;
						amt = deductAmt + tempHoldAmount;
					}
					ShowTweenLabel("amt" + amt + "TempAmt" + tempAmt + "totalBet" + totalBet + "holdAmount" + tempHoldAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else {
					totalBet =  holdAmount;
				}
				// The balance and per-number stakes are charged with the amount actually added to
				// the entry.
				if (individualMaxFlag) {
					dBalance -= tempAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,tempAmt);
				} else if (totalMaxFlag) {
					dBalance -= deductAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,deductAmt);
				}
				else {
					dBalance -= tempAmt;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,tempAmt);
				}
				balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
				
				totalBetLabel.text = "" + totalBet.ToString();
				
				// allBetsInfo[i] is the chip created together with allBets entry i.
				Transform chip = allBetsInfo[i].chipsPlaced;
				
				Text itm =chip.GetComponentInChildren<Text>();
				itm.text  = amt.ToString();
				allBets.GetSFSObject(i).PutDouble(betAmount,amt);
				this.GetComponent<AudioSource>().clip = clipSound;
				this.GetComponent<AudioSource>().Play();
				return true;
				
			} //if(tempPos)
		} //loop ends
		return false;
	}

		protected override void OnGameMoveResponse(BaseEvent evt){
			string _cmd = (string)evt.Params["cmd"];
			ISFSObject incomingData = (SFSObject)evt.Params["params"];
			switch(_cmd) {
			// "MR" carries result, winamount, realchips and handid.
			case "MR":
			// Acted on only while the timer roulette scene is loaded, and only by the instance
			// recorded in HashId.
			if(Application.loadedLevelName == loadLevelLabel && this.GetHashCode() == HashId)
			{
				
				StartWheelRotation();
				string debug = string.Empty;

				// A missing result, or one DestFinalWheelPosition cannot parse, sends the player
				// back to login through NetworkManager.
				try
				{
					debug = incomingData.GetUtfString("result");
				}
				catch(System.Exception ex)
				{
					checkNetWork1();
				}
				
				try
				{
					DestFinalWheelPosition(debug);
				}
				catch(System.Exception ex)
				{
					checkNetWork1();
				}
			debug = string.Empty;

			// The win and the new balance are held until CheckIfWheelHasStop, so the balance label
			// changes only when the ball settles.
			winAmt = incomingData.GetUtfString("winamount");
			refreshatend = false;
			mrflag = true;
			arrivedBalance = double.Parse(incomingData.GetUtfString("realchips"));
			try{
				// A hand id of "0" makes CheckIfWheelHasStop show "-----" and write no history
				// row.
				string ghandid=incomingData.GetUtfString("handid").Trim();
				if(ghandid!="0".Trim()){
				m_sHandID=ghandid;
				
				// A hand id seen before is treated as a broken connection and triggers relogin.
				if(handslist.Contains(m_sHandID.Trim()))
				{
					ShowTweenLabel("Network Disconnected");
					checkNetWork1();	
				}
				else
				{
					handslist.AddFirst(m_sHandID.Trim());
				}	
				}
				else
				{
				m_sHandID="0".Trim();
				}
			}catch(System.Exception erex){
				
			}
            // Realigns the clock so tot reads totalTimer as the result arrives, whatever drift has
            // built up.
            setCorrection(totalTimer);
			sendSpin=true;
			}
			// Re-arms AppendPrevResult for the next round; this runs even when the guard above
			// skipped the message.
			clr=false;
			break;
			// Handled by tot. At exactly totalTimer with a result, the new balance goes to
			// tempDBalance. Up to redZone, the amount is queued on the refresh button. After
			// totalTimer, it is queued once the wheel has stopped, or stored in tempDBalance while
			// still spinning. Messages at tot 41 to 49 are ignored.
			case "refreshChips":
        	if (Application.loadedLevelName == loadLevelLabel)
			{
				// At totalTimer the message counts only after a result has arrived; otherwise it
				// is dropped.
				if (tot == totalTimer) 
				{
					if (mrflag)
					{
						tempDBalance = incomingData.GetDouble("realchips");
						isRefreshChips = true;
						
					}
				}
				else if (tot < redZone + 1 || tot > totalTimer)
            	{
					if (tot > totalTimer)
					{
						if(refreshatend)
						{
							isRefreshChips = true;
							
							// The first refreshAmount starts the blinking button; later ones add
							// up until the player accepts.
							if (isRefreshTaken == false)
							{
								try{
									refreshAmt = incomingData.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}catch(System.Exception ex){
												
								}
							}
							else
							{
								double tempRefreshAmt = incomingData.GetDouble("refreshAmount");
								refreshAmt += tempRefreshAmt;
							}
						}
						else if(mrflag)
						{
							tempDBalance = incomingData.GetDouble("realchips");
							isRefreshChips = true;
						}
					}
					else
					{
						// During the open countdown, the amount is queued on the refresh button in
						// the same way.
						isRefreshChips = true;
						if (isRefreshTaken == false)
						{
							try{
									refreshAmt = incomingData.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
							}catch(System.Exception ex){
												
							}
						}
						else
						{
							double tempRefreshAmt = incomingData.GetDouble("refreshAmount");
							refreshAmt += tempRefreshAmt;
						}
					}
				}
			}
            break;
			}
		}
		
		/// <summary>
		/// Sends the whole allBets array as MDOS in an "MD" extension request to the last joined
		/// room. Clearing sendFlag here stops FixedUpdate from sending again.
		/// </summary>
		public override void SendBetDetails()
		{
			sendFlag = false;
			emptyflag=false;
			SFSObject sfsObject = new SFSObject();
			sfsObject.PutSFSArray("MDOS",allBets);
			sfxServer.Send(new ExtensionRequest("MD",sfsObject, sfxServer.LastJoinedRoom));
		}
		
		/// <summary>
		/// Same "MD" request with an empty MDOS array; emptyflag records that the last send was
		/// empty.
		/// </summary>
		public void SendEmptyBetDetails()
		{
			sendFlag = false;
			emptyflag = true;
			SFSObject sfsObject = new SFSObject();
			sfsObject.PutSFSArray("MDOS",new SFSArray());
			sfxServer.Send(new ExtensionRequest("MD",sfsObject, sfxServer.LastJoinedRoom));
		}
		
		/// <summary>
		/// r1Pos must parse as an integer. It sets the inner wheel's result and the ball's landing
		/// position, and keeps the value for the history row.
		/// </summary>
		public void DestFinalWheelPosition( string r1Pos, string r2Pos="", string r3Pos="") {
			nInnerWheel = (int.Parse(r1Pos));
			innerWheel.SetResult(int.Parse(r1Pos));
			
			ballManager.SetPosition(int.Parse(r1Pos));
			m_sBallPos = r1Pos;
			r1Pos = string.Empty;
		}
		//======History Window========//
		
		void AppendPrevResult()
		{
			// Runs once per round, guarded by clr. It pushes the result display's previewsResult
			// to the front of pr, then rebuilds the strip from the six newest entries joined with
			// no separator, and blanks the hand id and win labels.
			if(clr==false)
			{
			pr.AddFirst(results.previewsResult);
			previousResultsLabel.text = "";
			int k=0;
			foreach (string o in pr) {
				if(k<6)
				{
			previousResultsLabel.text += o;
				}
				k++;
			}
			hid.text=string.Empty;
			winLabel.text=string.Empty;
			clr=true;
			}
			
        }
		//=======Ends Here===========//
		
		
		public override void StartWheelRotation() {
			
				// Returns the ball to its start, loops the spin sound, gives the ball velocity and
				// turns the base wheel. prevBetTotal keeps the round's stake for Rebet and
				// checkNclearReBet, and bIsnewBet false marks the chips as spent, so reusing them
				// later charges them again.
				sendSpin = false;
				this.GetComponent<ERCloseCamTimer>().m_bGetBallPos = false;
				// m_bkeepRotating is static, so this clears it for every ERBaseRotationTimer.
				ERBaseRotationTimer.m_bkeepRotating = false;
				
				this.GetComponent<AudioSource>().clip = SpinSounds;
				this.GetComponent<AudioSource>().Play();
				this.GetComponent<AudioSource>().loop = true;
				
				ballPosition.position = this.baseBallPosition;
				ballPosition.rotation = Quaternion.identity;
				
				bIsWheelRotating = true;
				isWheelRotating = true;
				
				ballManager.OnBallAddVelocity();
				baseWheel.StartRotating();
				
				prevBetTotal = totalBet;
				clearButton.SetActive(false);
				doubleButton.SetActive (false);
				rebetButton.SetActive(false);
				bIsnewBet =  false;
		}
		
		/// <summary>
		/// Selects the 2 chip. betChips is indexed by lastBetChip - 1, where 0 means nothing is
		/// selected. The old selection goes back to scale 1 and becomes clickable; the new one is
		/// scaled to 1.3 and made unclickable. The other AddChip methods map 5→2, 10→3, 50→4,
		/// 100→5, 500→6, 1000→7, 3000→8.
		/// </summary>
		public void AddChip2() {
			
			
			betAmt = 2; 
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				// GameObject.Find by the button's name needs that name to be unique among active
				// objects.
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 1;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				betChips [lastBetChip - 1].interactable = false;
				
			}else {
				
				lastBetChip = 1;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 5 in slot 2.
		/// </summary>
		public void AddChip5() {
			
			
			betAmt = 5; 
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 2;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 2;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 10 in slot 3.
		/// </summary>
		public void AddChip10() {
			betAmt = 10;
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 3;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 3;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 50 in slot 4.
		/// </summary>
		public void AddChip50() {
			betAmt = 50;
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 4;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 4;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 100 in slot 5.
		/// </summary>
		public void AddChip100() {
			betAmt = 100;
			if (lastBetChip != 0)  {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 5;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 5;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 500 in slot 6.
		/// </summary>
		public void AddChip500() {
			
			betAmt = 500;
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 6;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 6;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 1000 in slot 7.
		/// </summary>
		public void AddChip1k() {
			
			betAmt = 1000;
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 7;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 7;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}
		
		/// <summary>
		/// Same selection steps with betAmt 3000 in slot 8.
		/// </summary>
		public void AddChip3k() {
			
			betAmt = 3000;
			if (lastBetChip != 0) {
				betChips [lastBetChip - 1].interactable = true;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1,1,1);
				lastBetChip = 8;
				GameObject bcip2_ = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2_.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}else {
				lastBetChip = 8;
				GameObject bcip2 = GameObject.Find(betChips[lastBetChip - 1].name);
				bcip2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				betChips [lastBetChip - 1].interactable = false;
			}
		}

		protected override void ClearAllBetOnTable()
		{
			int count = allBets.Size();
			int roleta = allBets.Size() -1;
			// Entries are removed from the end until the array is empty.
			while(allBets.Size() != 0)
			{
				allBets.RemoveElementAt(roleta);
				roleta = allBets.Size() - 1;
			}
			// Each chip object is destroyed, and its collider is re-enabled so the spot accepts
			// chips again.
			foreach(ERGameManagerTimer.betInfo chip in allBetsInfo)
			{
				Destroy(chip.chipsPlaced.gameObject);
				chip.betCollider.enabled = true;
			}
			allBetsInfo.Clear();
			// Refunds only chips charged for a round not yet spun; after a spin, the stake is
			// covered by the balance the server sent.
			if(bIsnewBet){
				dBalance += totalBet;
				balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
			}
			// prevBetTotal keeps the cleared total.
			prevBetTotal = totalBet;
			totalBet = 0.0f;
			bIsTableMaxBetLimit = false;
			totalBetLabel.text = string.Empty;
			
			
			paidAmt.text = string.Empty;
			winLabel.text = string.Empty;
			results.ClearBet();
			bIsRebetNSpinOn = false;
			clearButton.SetActive(false);
			doubleButton.SetActive (false);
			// Flags are reset so the next chip starts a fresh round with a fresh send.
			bIsnewBet =true;
			bIsInitbet = true;
			bIsRebet = false;
			rebetButton.SetActive(false);
			isdisable = false;
			initmaxbets();
		}
		public override void CheckIfWheelHasStop()
		{
			numWheelStopMoving ++;
			
			int iTotalWheel = 0;
			
			// With iTotalWheel at 0, this block runs on every call.
			if(numWheelStopMoving >= iTotalWheel)
			{
				///pointer to BallCam
				if(bIsSpAmRoulette)
				{
					this.GetComponent<ERCloseCamTimer>().SetCamPosition();
				}
				
				numWheelStopMoving = 0;
                //Round for 2 decimals
				double val = double.Parse(winAmt);
                winAmt = System.Math.Round(val,2)+"";
				m_sWon = winAmt;
				// A real hand shows the win and the hand id and adds a history row; hand "0" shows
				// "-----".
				if(!m_sHandID.Equals("0"))
				{
					winLabel.text = "" + winAmt;
					hid.text = "" + m_sHandID;
					HistoryContent();
				}
				else
				{
					winLabel.text = "";
					hid.text = "-----";
				}
				// The balance is replaced by the server's value rather than adjusted locally. A
				// refresh that arrived during the spin takes precedence, and the pending flag is
				// then cleared.
				if (isRefreshChips == false)
				{
					double_dBalance = arrivedBalance;
					dBalance = (int)double_dBalance;
					fractdBalance = double_dBalance - dBalance;
				}
				else if (isRefreshChips == true)
				{
					double_dBalance = tempDBalance;
					dBalance = (int)double_dBalance;
					fractdBalance = double_dBalance - dBalance;
					tempDBalance = 0;
					isRefreshChips = false;
				}
				
				balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));

				// Chips are hidden but kept in allBetsInfo for Rebet, DoubleBet and RemoveBet.
				if (allBetsInfo != null)
				{
					foreach (var chip in allBetsInfo)
					{
						
						chip.chipsPlaced.gameObject.SetActive(false);
					}
					totalBetLabel.text = string.Empty;
				}
					isdisable = true;
				
				bIsWheelRotating = false;
				isWheelRotating = false;
				mrflag=false;
				// From now until the next "MR", refreshChips messages after the countdown are
				// queued on the refresh button.
				refreshatend = true;
				
				winAmt = string.Empty;
			}
		}
		
		/// <summary>
		/// Every user message in this class goes through here, as an auto-hiding alert.
		/// </summary>
		public void ShowTweenLabel(string label) {
			showAlertBox(label,1);
	}
	
	/// <summary>
	/// Same effect as showAlertBox with type 1, written out inline.
	/// </summary>
	public void ShowTweenLabel1(string label) {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
}
   
    public void RemoveBet(int _betType, string _betPos) {
		SFSObject temp = new SFSObject();
		int rposition = 0;
		bool doRemove = false;
		for (int i = 0;i < allBets.Size();i++) {
			
			temp = (SFSObject) allBets.GetSFSObject(i);
			
			// Only the first matching entry is removed.
			if (temp.GetInt(betType) == _betType &&
				temp.GetUtfString(betPosition) == _betPos) {
			     // Normal case: the chip's amount goes back to the balance and leaves the
			     // per-number stakes.
			     if (!bIsRebetNSpinOn) {
					double removeAmt = temp.GetDouble(betAmount);
					//========== StraightBet deduct Balance =====//
					clearBetamountsArray (getnos (_betType, int.Parse (_betPos)), removeAmt);   
					//======= End Of StraightBet deduct Balance =====//
					
					totalBet -= removeAmt;
					totalBetLabel.text = "" + totalBet;
					dBalance += removeAmt;
         
					balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
				} else {
					// Rebet pending: the old chips are not yet charged for the coming round, so
					// removing one charges the rest. Old chips of 60 and 40 with totalBet 100:
					// removing the 40 leaves totalBet 60, takes 60 from dBalance and ends the
					// rebet state.
					double removeAmt = temp.GetDouble(betAmount);
					//========== StraightBet deduct Balance =====//
					clearBetamountsArray (getnos (_betType, int.Parse (_betPos)), removeAmt);   
					//======= End Of StraightBet deduct Balance =====//
					
					totalBet -= removeAmt;
					if (!bIsnewBet){
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;
						bIsnewBet =  true;
						bIsInitbet = true;
						bIsRebetNSpinOn = false;
					}
					totalBetLabel.text = "" + totalBet;
					prevBetTotal = totalBet;
				}
					balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
					
					Destroy(allBetsInfo[i].chipsPlaced.gameObject);
					
					rposition = i;
					doRemove = true;
					break;
				}
			}
			
			// The same index is removed from both lists; the table-max flag is dropped because the
			// total fell.
			if (doRemove) {
				allBets.RemoveElementAt(rposition);
				allBetsInfo.RemoveAt(rposition);
				
				if (bIsTableMaxBetLimit) {
					bIsTableMaxBetLimit = false;
				}
			}
			try
			{
				// The clear and double buttons are hidden once no bets remain.
				if(allBets.Size() <= 0 || allBets == null)
				{
					clearButton.SetActive(false);
					doubleButton.SetActive (false);
				}
				
			}
			catch(System.Exception ex)
			{
			}

		}//Function
		
		/// <summary>
		/// Refused while spinning or with a refresh pending.
		/// </summary>
		public void ClearAllBet() {
			if(isWheelRotating)
			{
				ShowTweenLabel("Please wait");
				return;
			}
			if(isRefreshChips==true)
			{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
			}
			// Clears only when bets are accepted; after betting closes, it shows "No More Play
			// Please".
			if (!bIsWheelRotating && BetAcceptFlag )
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
		void AnimateChipClear(){
			// Starts WaitAndClear by name.
			StartCoroutine ("WaitAndClear");
		}
		void RestorePreviousResults(){
			// Only empties the previous-results strip; pr keeps its entries.
			previousResultsLabel.text = "";
		}
		IEnumerator WaitAndClear() {
			// A zero-second wait defers the clear to a later frame.
			yield return new WaitForSeconds (0.0f);
			ClearAllBetOnTable ();
		}
		
		/// <summary>
		/// Refused after betting closes or with a refresh pending.
		/// </summary>
		public void Rebet() {
			if (!BetAcceptFlag)
			{
				ShowTweenLabel("No More Play Please");
				return;
			}
		    if(isRefreshChips==true)
			{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
			}
			if (!bIsWheelRotating)
			{
				
				// totalBet still holds last round's stake, which is charged again; balance 500
				// with totalBet 120 leaves 380.
				if (dBalance - totalBet >= 0)
				{
					dBalance -= totalBet;
					balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
					
					// bIsnewBet true makes a later clear refund the stake, and bIsRebet makes the
					// send step transmit the old allBets. The hidden chips are shown again.
					bIsnewBet =  true;
					bIsInitbet = false;
					
					AppendPrevResult();
					results.ClearBet();
					bIsRebetNSpinOn = false;
					rebetButton.SetActive(false);
					clearButton.SetActive(true);
					doubleButton.SetActive(true);
					foreach (var chip in allBetsInfo)
					{
						chip.chipsPlaced.gameObject.SetActive(true);
					}
					totalBetLabel.text = ""+ prevBetTotal;
					bIsRebet = true;
					winLabel.text = "";
				}
				else
				{
					// If the balance cannot cover the stake, the table is cleared instead.
					ShowTweenLabel ("Insufficient Balance");
					rebetButton.SetActive(false);
					ClearAllBet ();
					
					return;
				}
			}
		}
		
		// this functio will check is any one of the bets on table reached max Bet limit if yes then 
		//returns true otherwise returns false
		public bool isAnyBetReachedMaxBet()
		{
		 // Example: a bet of 60 with limit 100 would become 120 > 100, so it returns true.
		 bool retVal=false;
			SFSObject temp = new SFSObject();
			for(int i=0;i<allBets.Size() && !retVal;i++)
			{
				temp = (SFSObject) allBets.GetSFSObject(i);
				double cbetAmount=temp.GetDouble(betAmount);
				double cmaxbetamount=0+ temp.GetInt(maxbetlimit);
				if(cbetAmount+cbetAmount>cmaxbetamount)
				{
					retVal=true;
				}
			}
			return retVal;
		}
        /// <summary>
        /// Returns true while every number's stake, once doubled, stays within STRAIGHTMAX; a
        /// number at 6000 would reach 12000 and gives false.
        /// </summary>
        private bool isStriaghtPlayReached()
        {
            bool status = true;
            for (int k = 0; k < doublearrbets.Length && status; k++)
            {
                if (doublearrbets[k] + doublearrbets[k] > STRAIGHTMAX)
                {
                    status = false;
                }
            }
            return status;
        }

        // Update HowToPlay
        void updatePayoutsDetails()
        {
            
            // Each label shows a WheelGamesPayoutDetails value times 10, so a value of 8 shows 80.
            int UNIT = 10;

            
			payoutforstraight.text=""+((WheelGamesPayoutDetails.getStraightBet())*UNIT);
			payoutforsplit.text=""+((WheelGamesPayoutDetails.getSplitBet())*UNIT);
			payoutforstreet.text=""+((WheelGamesPayoutDetails.getStreetBet())*UNIT);
			payoutforcorner.text=""+((WheelGamesPayoutDetails.getCarnorBet())*UNIT);
			payoutfordozen.text=""+((WheelGamesPayoutDetails.getDozenBet())*UNIT);
			payoutforevenodd.text=""+((WheelGamesPayoutDetails.getEvenoddBet())*UNIT);
			payoutforsix.text=""+((WheelGamesPayoutDetails.getSixBet())*UNIT);
        }
		
		/// <summary>
		/// Refused while spinning, after betting closes, with a refresh pending, or when any number
		/// or bet would pass its cap.
		/// </summary>
		public void DoubleBet(){
		if(isWheelRotating)
		{
			ShowTweenLabel("Please wait");
			return;
		}
		if (!BetAcceptFlag)
		{	
			ShowTweenLabel("No More Play Please");
			return;
		}
		if(isRefreshChips==true)
		{
		ShowTweenLabel ("Accept Refresh Amount");
		return;
		}
		if (!isStriaghtPlayReached())
		{
		ShowTweenLabel ("Max Straight Bet Reached ");
		return;
		}
		if (isAnyBetReachedMaxBet())
		{
		ShowTweenLabel ("Some Bets Will Reach MaxBet Limit, While Doing Double");
		return;
		}
		// After a spin (bIsnewBet false), the old chips are not charged yet, so the recharge and
		// the doubling must both fit: totalBet 100 then needs 200, otherwise 100.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance){
		ShowTweenLabel("Insufficient Balance!");
		return;
		}
			if (!bIsWheelRotating && (dBalance - totalBet >= 0) && BetAcceptFlag)
			{
				// The old chips are charged again before being doubled.
				if (dBalance - totalBet >= 0 && !bIsnewBet)
				{
					dBalance -= totalBet;
				}
				bIsnewBet =  true;
				results.ClearBet();
				AppendPrevResult();
				bIsRebetNSpinOn = false;
				SFSObject temp = new SFSObject();
				// Each bet is doubled, capped at its own maxBet.
				for (int i = 0; i < allBets.Size(); i++)
				{
					temp = (SFSObject) allBets.GetSFSObject(i);
					double tempAmt = temp.GetDouble(betAmount);
					// Stops as soon as the table limit is reached.
					if(totalBet >= maxTotalBetLimit)	
					{
						return;
					}
					// Bets already at their maximum are skipped.
					if (tempAmt == allBetsInfo[i].maxBet)
					{
						
						ShowTweenLabel("Max Bet Limit Reached!");
						continue;					
					}
					double remainingVal = tempAmt;
					// Capped case: 30 with maxBet 50 would be 60 ≥ 50, so 20 is added and the bet
					// becomes 50.
					if (tempAmt + tempAmt >= allBetsInfo[i].maxBet)
					{
						remainingVal = allBetsInfo[i].maxBet - tempAmt;
						totalBet += remainingVal;
						tempAmt = allBetsInfo[i].maxBet;
						dBalance -= remainingVal;
						// Stops once the balance goes negative.
						if(dBalance<0) return;
						balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
					}
					else
					{
						totalBet += tempAmt;
						dBalance -= tempAmt;
						if(dBalance<0) return;
						balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
						tempAmt += tempAmt;
					}
					
					if (totalBet > maxTotalBetLimit)
					{
						tempAmt = maxTotalBetLimit - (totalBet - (tempAmt));
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}
					totalBetLabel.text = "" + totalBet.ToString();

					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = tempAmt.ToString();
					allBets.GetSFSObject(i).PutDouble(betAmount, tempAmt);
				}
				
				// Every number's stake in doublearrbets is doubled in one pass.
				doubleStriaghtBets();
				
			}
			else if (!BetAcceptFlag){
				ShowTweenLabel("No More Play Please");
			}
		}

		private void doubleStriaghtBets()
		{
			for (int i = 0; i < doublearrbets.Length;i++)
			{
                doublearrbets[i] = doublearrbets[i] * 2;
            }
		}
		
		/// <summary>
		/// Called when the player accepts the pending refresh.
		/// </summary>
		public void RefreshChips() {
			stopBlinkRefresh();
		}
		
		private void strtBlinkRefresh() {
			RefreshButton.SetActive(true);
			StartCoroutine("blinkButton");
		}
		
		/// <summary>
		/// Adds refreshAmt to the whole part and re-splits the balance. dBalance 100, fraction 0.5
		/// and refresh 20.25 give 120.75, split into 120 and 0.75.
		/// </summary>
		private void stopBlinkRefresh() {
			StopCoroutine("blinkButton");
			isRefreshChips = false;
			RefreshButton.SetActive(false);
			dBalance += refreshAmt;
			refreshAmt = 0;
			double_dBalance = dBalance + fractdBalance;
			dBalance = (int)double_dBalance;
			fractdBalance = double_dBalance - dBalance;
				
			balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance+fractdBalance));
			isRefreshTaken = false;
		}
		
		/// <summary>
		/// Alternates the "refresh" and "refresh2" sprites every 0.4 s while timer stays positive,
		/// which nothing in the loop changes. It accepts the refresh by itself once tot reaches
		/// redZone and stays below totalTimer.
		/// </summary>
		IEnumerator blinkButton() {
			float timer=0;
			timer += Time.deltaTime;
			while(timer > 0 )
			{
				RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
				yield return new WaitForSeconds(0.4f);
				RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
				yield return new WaitForSeconds(0.4f);
				if (tot >= redZone && tot < totalTimer) 
				{
					stopBlinkRefresh();
				}
				
			}
		}
		
		/// <summary>
		/// Leaves the room, requests "getchips" and unregisters the response listener through
		/// reset.
		/// </summary>
		public void LevelSelect()
		{
			sfxServer.Send(new LeaveRoomRequest());
			sfxServer.Send(new ExtensionRequest("getchips",new SFSObject()));
			reset ();

		}
		void reset ()
		{
			sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE,OnGameMoveResponse);
		}
		
		/// <summary>
		/// Subtracts the share from a number only when its rounded stake is at least the rounded
		/// share. Removing 100 from a split gives 50 per number: a number at 50 drops to 0, while
		/// one at 30 is left unchanged.
		/// </summary>
		void clearBetamountsArray(int[] clearson, double betamt)
		{
			double parts = betamt / clearson.Length;
			for (int i = 0; i < clearson.Length; i++)
			{
				if(System.Math.Round(doublearrbets[clearson[i]]) >= System.Math.Round(parts)) 
				{
					doublearrbets[clearson[i]] -= parts;	
				}
			}
		}

        public int[] getnos(int bettype, int betpos)
        {
            switch (bettype)
            {
                case OTHERBETS:
                    // OTHERBETS positions give 18 numbers each. 1 yields
                    // 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36; 2 the rest of 1–36; 3 the
                    // evens; 4 the odds; 5 gives 1–18; 6 gives 19–36; others give null.
                    switch (betpos)
                    {
                        case 1:
                            int[] red = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                {
                                    red[i] = 2 * i + 1;
                                }
                                else
                                {
                                    red[i] = 2 * (i + 1);
                                }
                            }
                            return red;
                        case 2:
                            int[] black = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                {
                                    black[i] = 2 * (i + 1);
                                }
                                else
                                {
                                    black[i] = 2 * i + 1;
                                }
                            }
                            return black;
                        case 3:
                            int[] even = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                even[i] = 2 * (i + 1);
                            }
                            return even;
                        case 4:
                            int[] odd = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                odd[i] = 2 * i + 1;
                            }
                            return odd;
                        case 5:
                            int[] first18 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                first18[i] = i + 1;
                            }
                            return first18;
                        case 6:
                            int[] last18 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                last18[i] = i + 19;
                            }
                            return last18;
                        default:
                            return null;
                    }
                case STRAIGHT:
                    // The position is the number itself, 0–37.
                    int[] straight = new int[1];
                    straight[0] = betpos;
                    return straight;
                case SPLIT:
                    int[] split = new int[2];
                    // Splits come in bands of 11 positions: 1–11 pair p with the number three
                    // above (1 gives 1,4); 12–22 start at 2 (12 gives 2,5); 23–33 start at 3 (23
                    // gives 3,6). 34–45 give n,n+1 from 1,2 up to 34,35, and 46–57 from 2,3 up to
                    // 35,36.
                    switch ((betpos - 1) / 11)
                    {
                        case 0:
                            split[0] = 3 * betpos - 2;
                            split[1] = 3 * betpos + 1;
                            return split;
                        case 1:
                            split[0] = 3 * (betpos - 11) - 1;
                            split[1] = 3 * (betpos - 11) + 2;
                            return split;
                        case 2:
                            split[0] = 3 * (betpos - 22);
                            split[1] = 3 * (betpos - 22) + 3;
                            return split;
                        case 3:
                        case 4:
                        case 5:
                            split[0] = 3 * ((betpos - 34) % 12) + 1 + ((betpos - 34) / 12);
                            split[1] = 3 * ((betpos - 34) % 12) + 2 + ((betpos - 34) / 12);
                            return split;
                        default:
                            return split;
                    }
                case STREET:
                    int[] street = new int[3];
                    // Street p covers 3p-2 to 3p, so 12 gives 34,35,36.
                    street[0] = 3 * betpos - 2; street[1] = 3 * betpos - 1; street[2] = 3 * betpos;
                    return street;
                case CORNER:
                    int[] corner = new int[4];
                    // Positions 1–11 give 3p-2, 3p-1, 3p+1, 3p+2 (1 gives 1,2,4,5). From 12, q =
                    // (p+1) % 12 shifts by one column: 12 gives 2,3,5,6 and 22 gives 32,33,35,36.
                    if (betpos < 12)
                    {
                        corner[0] = 3 * betpos - 2;
                        corner[1] = 3 * betpos - 1;
                        corner[2] = 3 * betpos + 1;
                        corner[3] = 3 * betpos + 2;
                    }
                    else
                    {
                        corner[0] = 3 * ((betpos + 1) % 12) - 1;
                        corner[1] = 3 * ((betpos + 1) % 12);
                        corner[2] = 3 * ((betpos + 1) % 12) + 2;
                        corner[3] = 3 * ((betpos + 1) % 12) + 3;
                    }
                    return corner;
                case FIVE:
                    // Zero-area positions: 1 gives 0,37; 2 gives 0,1; 3 gives 0,2; 5 gives 3,0; 6
                    // gives 0,1,2; 8 gives 2,0,3; 9 gives 0,1,2,3; any other gives null.
                    switch (betpos)
                    {
                        case 1:
                            int[] zero00 = new int[2];
                            zero00[0] = 0; zero00[1] = 37;
                            return zero00;
                        case 2:
                            int[] zero02 = new int[2];
                            zero02[0] = 0; zero02[1] = 1;
                            return zero02;
                        case 3:
                            int[] zero03 = new int[2];
                            zero03[0] = 0; zero03[1] = 2;
                            return zero03;
                        case 5:
                            int[] zero23 = new int[2];
                            zero23[0] = 3; zero23[1] = 0;
                            return zero23;
                        case 6:
                            int[] zero0123 = new int[3];
                            zero0123[0] = 0; zero0123[1] = 1; zero0123[2] = 2;
                            return zero0123;
                        case 8:
                            int[] two023 = new int[3];
                            two023[0] = 2; two023[1] = 0; two023[2] = 3;
                            return two023;
                        case 9:
                            int[] zero00123 = new int[4];
                            zero00123[0] = 0; zero00123[1] = 1; zero00123[2] = 2; zero00123[3] = 3;
                            return zero00123;
                        default:
                            return null;
                    }
                case LINE:
                    // Line p covers six numbers from 3p-2 to 3p+3, so 1 gives 1–6.
                    int[] line = new int[6];
                    line[0] = 3 * betpos - 2;
                    line[1] = 3 * betpos - 1;
                    line[2] = 3 * betpos;
                    line[3] = 3 * betpos + 1;
                    line[4] = 3 * betpos + 2;
                    line[5] = 3 * betpos + 3;
                    return line;
                case DOZEN:
                    // Dozens: 1 gives 1–12, 2 gives 13–24, 3 gives 25–36.
                    switch (betpos)
                    {
                        case 1:
                            int[] first = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                first[i] = i + 1;
                            }
                            return first;
                        case 2:
                            int[] second = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                second[i] = 12 + (i + 1);
                            }
                            return second;
                        case 3:
                            int[] third = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                third[i] = 24 + (i + 1);
                            }
                            return third;
                        default:
                            return null;
                    }
                case COLUMN:
                    // Columns step by three: 1 gives 1,4,…,34; 2 gives 2,…,35; 3 gives 3,…,36.
                    switch (betpos)
                    {
                        case 1:
                            int[] first = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                first[i] = 3 * i + 1;
                            }
                            return first;
                        case 2:
                            int[] second = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                second[i] = 3 * i + 2;
                            }
                            return second;
                        case 3:
                            int[] third = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                third[i] = 3 * i + 3;
                            }
                            return third;
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        } // End of getnos
		
	/// <summary>
	/// Returns the chip value set by the AddChip methods.
	/// </summary>
	public override double BetAmt()
	{
	return betAmt;
	}
	
	/// <summary>
	/// Exposes the table-limit flag that CheckForOverrideBet, DoubleBet, RemoveBet and
	/// ClearAllBetOnTable maintain.
	/// </summary>
	public override bool BIsTableMaxBetLimit()
	{
		return bIsTableMaxBetLimit;
	}
	
	/// <summary>
	/// Returns the spin flag set in StartWheelRotation and cleared at the tot == deltatime send and
	/// at wheel stop.
	/// </summary>
	public override bool BIsWheelRotating()
	{
		return bIsWheelRotating;
	}
	
}//class
