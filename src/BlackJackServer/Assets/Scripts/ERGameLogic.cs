/*
 * Drives a roulette table on top of ERGameManager. Chip buttons choose a stake, and
 * AddSFSBetObject places a chip or merges it into an existing one. sendBetsInfo sends the bet list
 * as an "MD" extension request. The "MR" reply starts the wheel, fixes the ball's number and holds
 * the server balance until CheckIfWheelHasStop applies it. allBets (the list sent to the server)
 * and allBetsInfo (the chip objects) stay index-aligned, while totalBet, dBalance and
 * doublearrbets track the stake locally. After a spin the chips stay uncharged in a rebet state
 * until Rebet, DoubleBet, RemoveBet or a new chip charges them again.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Requests;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// @Class :    ERGameLogic  
/// This Class control the UI of roulette
/// </summary>
public class ERGameLogic : ERGameManager
{

    /// <summary>
    /// Bet type codes matched against the _betType values given to AddSFSBetObject and RemoveBet;
    /// getnos switches on them to find the numbers a bet covers.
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
	/// The balance is kept in two parts. dBalance holds the whole units left after local bets (the
	/// int cast drops the fraction) and fractdBalance holds the remainder, so 152.75 splits into
	/// 152 and 0.75. Every balance label shows their sum, and double_dBalance is only the full
	/// value used while splitting.
	/// </summary>
	private double double_dBalance, dBalance, fractdBalance;
	/// <summary>
	/// The inner wheel.
	/// </summary>
	public ERBaseRotation innerWheel;
	/// <summary>
	/// Refrence to body wheel.
	/// </summary>
	public ERBaseRotation baseWheel;
	private ERShowResults results;
	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
	public Text paidAmt;
    public Text winLabel;
    public Text previousResultsLabel;
    public Text balanceLabel;
    public Text playerIDLabel;
	public Text  ReloginLabel;
	/// <summary>
	/// Real chips from the latest "MR" reply, held back until CheckIfWheelHasStop so the shown
	/// balance changes only when the wheel stops.
	/// </summary>
	private double arrivedBalance;
	public Transform ballPosition;
	/// <summary>
	/// Both are reset to false at the start of every CheckForOverrideBet call.
	/// </summary>
	private bool individualMaxFlag=false;
	private bool totalMaxFlag=false;

	/// <summary>
	/// The clip sound.
	/// </summary>
	public AudioClip clipSound;
	/// <summary>
	/// The spin sounds.
	/// </summary>
	public AudioClip SpinSounds;
	/// <summary>
	/// The base ball position.
	/// </summary>
	protected Vector3 baseBallPosition;
	private ERBallSpeedManager ballManager;
	/// <summary>
	/// The number wheel stop moving.
	/// </summary>
	protected int numWheelStopMoving = 0;
	private int nInnerWheel = 0;
	private bool bIsRebet = false;

	public string num = "0";
	/// <summary>
	/// Win amount text from the "MR" reply; CheckIfWheelHasStop parses it, rounds it and then
	/// empties it.
	/// </summary>
	private string winAmt = "0";
	/// <summary>
	/// False from StartWheelRotation until the player acts again. While false, the chips on the
	/// table are last round's stake and are not yet charged against dBalance. This decides whether
	/// clearing refunds them and whether a new action must first charge them again.
	/// </summary>
	private bool bIsnewBet = true;
	/// <summary>
	/// Lowest value of dBalance plus totalBet that sendBetsInfo accepts before sending.
	/// </summary>
	private double minBetAmount = 2;
	/// <summary>
	/// Scene name that server replies must match before they are handled.
	/// </summary>
	private string loadLevelLabel = "ERoulette";
	/// <summary>
	/// Server status text from "MR", where "0" means the spin went through. If a reply lacks it,
	/// the previous value stays.
	/// </summary>
	private string comment = "1";

	public bool bIsSpAmRoulette;
	private System.Threading.Timer t;
	private float tot = 0;
	private bool totflag = false;

	/// <summary>
	/// Tells whether rebet is enabled or not
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	/// <summary>
	/// Tells whether history window is open or not.
	/// </summary>
	private bool isWindowopend=false;

	/// <summary>
	/// variable to temporaly hold the double balance
	/// </summary>
	private double tempDBalance;
	/// <summary>
	/// Tells whether refresh chips recieved or not
	/// </summary>
	public bool isRefreshChips = false;
	/// <summary>
	/// The refresh button obeject
	/// </summary>
	public GameObject RefreshButton;
	/// <summary>
	/// The refresh amount added to user.
	/// </summary>
	private double refreshAmt = 0;
	/// <summary>
	/// flag to hold the status of refresh chips request status
	/// </summary>
	private bool isRefreshTaken = false;

	/// <summary>
	/// GameObject that holds RulesWindow.
	/// </summary>
	public GameObject m_gRulesWindow;
	private GameObject AlertBox;
	private GameObject AlertLabel;
	public Text alert;

	/// <summary>
	/// Stake per wheel number, with each bet's amount spread evenly over the numbers getnos gives
	/// it; indices 0 to 37 are used. It is checked against STRAIGHTMAX before chips are placed or
	/// bets are doubled.
	/// </summary>
	private double [] doublearrbets=new double[38];
	/// <summary>
	/// Cap on any single number's share in doublearrbets.
	/// </summary>
	private double STRAIGHTMAX=10000;
	private double OUTSTRAIGHTMAX=50000;

	/// <summary>
	/// GameObject that has "Disable" tag which needs to be disabled in some cases
	/// to disable some clicks.
	/// </summary>
	private GameObject [] m_gDisableClick;
	/// <summary>
	/// GameObject that has "BetRegion" tag which needs to be disabled in some cases
	/// to disable some clicks.
	/// </summary>
	private GameObject [] m_gBetRegion;
	/// <summary>
	/// Refrence to the history window
	/// </summary>
	private GameObject m_gHistory;
	/// <summary>
	/// Text object of ball position in history.
	/// </summary>
	public Text m_lBallPosLabel;
	/// <summary>
	/// Text object of play amount in history.
	/// </summary>
	public Text m_lPlayLabel;
	/// <summary>
	/// Text object of won amount in history.
	/// </summary>
	public Text m_lWonLabel;
	/// <summary>
	/// Text object of total count in history.
	/// </summary>
	public Text m_lNoLabel;
	/// <summary>
	/// Text object of hand id in history.
	/// </summary>
	public Text m_lHandIDLabel;

	/// <summary>
	/// Holds ball position string to be addde to history .
	/// </summary>
	public string m_sBallPos;
	/// <summary>
	/// Holds won amount string to be addde to history .
	/// </summary>
	public string m_sWon;
	/// <summary>
	/// Holds hand id  string to be addde to history .
	/// </summary>
	public string m_sHandID;

	/// <summary>
	/// 0 until the first history row is written, then 1, so later rows get an extra separating
	/// line.
	/// </summary>
	private int flag = 0;
	/// <summary>
	/// Total round count.
	/// </summary>
	private int count = 0;
	/// <summary>
	/// Set once AppendPrevResult has run in a round so the previous result is added only once; the
	/// successful "MR" branch resets it.
	/// </summary>
	private bool clr = false;
	/// <summary>
	/// pr holds previous results, newest first; handslist holds hand ids already shown and is used
	/// to spot a repeated hand.
	/// </summary>
	private LinkedList<string> pr=new LinkedList<string>();
	private LinkedList<string> handslist= new LinkedList<string>();
	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;

	/// <summary>
	/// History button refrence
	/// </summary>
	public Button ButtonHistory;
	/// <summary>
	/// Rules button refrence
	/// </summary>
	public Button ButtonRules;
	/// <summary>
	/// Tells whether wheel is rotating or not
	/// </summary>
	public bool isWheelRotating=false;
	/// <summary>
	/// Its depth is raised to 2 while the history or rules window is open and set back to 1 when
	/// the window closes.
	/// </summary>
	public GameObject m_CUICamera;

	public Text hid;
	public Transform ChipObj;

	public GameObject otherScript;
	private BingoAtlas bingoAtlas;

	/// <summary>
	/// Update payouts  info
	/// </summary>
	public Text payoutforstraight;
	public Text payoutforsplit;
	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutfordozen;
	public Text payoutforevenodd;
	public Text payoutforsix;

	public GameObject m_gUICam;
	
	/// <summary>
	/// Local variable for spin flag
	/// </summary>
	private bool spinflag = false;	

    static Dictionary<string, int> kj;

    /// <summary>
    /// Hash of the instance that ran Start last; only that instance handles "MR" replies.
    /// </summary>
    private static int HashId = -1;
	/// <summary>
	/// Creates History 
	/// </summary>
	public void HistoryContent()
	{

		// count numbers the rows from 1.
		count++;
		// Every column gets the same line breaks so the rows stay aligned across the five labels.
		if (flag != 0) {
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text    += "\n";
			m_lWonLabel.text     += "\n";
			m_lNoLabel.text      += "\n";
			m_lHandIDLabel.text  += "\n";
		}
		m_lBallPosLabel.text += "\n" + m_sBallPos;
		// Reads totalBet as it is when called. CheckIfWheelHasStop calls this before any bet is
		// cleared, so the row shows the stake just played.
		m_lPlayLabel.text    += "\n" + totalBet.ToString();
		m_lWonLabel.text     += "\n" + m_sWon;
		m_lNoLabel.text      += "\n" + count.ToString();
		m_lHandIDLabel.text  += "\n" + m_sHandID;

		// The hand id is left set here; CheckIfWheelHasStop shows it and clears it afterwards.
		m_sBallPos = string.Empty;
		m_sWon     = string.Empty;
		flag       = 1;

	}
	
	
	/// <summary>
	/// Button funtionality for History.
	/// Creat instance of all buttons that need to be disabled.
	/// Shows HistoryContent(History)  
	/// @button : button 
	/// </summary>
	public void ShowHistory()
	{		
		// While a refresh grant is waiting for acceptance, the window does not open.
		if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		// Closing the rules window first lets it restore the buttons before spinflag is taken
		// again below.
		if (isWindowopend) {
			HideRules();
		}
		// Remembers whether the betting buttons were visible, so HideHistory restores them only in
		// that case.
		if (spinButton.active)
			spinflag = true;
		else
			spinflag = false;
		
		isWindowopend = true;
		m_gHistory.SetActive(true);
		
		m_CUICamera.GetComponent<Camera>().depth = 2;
		// In the rebet state the rebet button is the only one shown, so only it is hidden.
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		}
 		else {
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			spinButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Button funtionality for History.
	/// closes history 
	/// @button : button 
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		// The rebet state brings back its single button; otherwise the betting buttons return only
		// if they were shown when the window opened.
		if (bIsRebetNSpinOn)
			rebetButton.SetActive(true);
		else
			if (spinflag)
			{
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				spinButton.SetActive(true);
			}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1;
	}
	
	/// <summary>
	/// Button funtionality for Rules.
	/// Creat instance of all buttons that need to be disabled.
	/// Shows rules 
	/// @button : button 
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (isWindowopend) {
					HideHistory();
		}
		if (spinButton.active)
			spinflag = true;
		else
			spinflag = false;
		
		
		// The payout texts are refilled each time the window opens.
		updatePayoutsDetails();
		isWindowopend = true;
		m_gRulesWindow.SetActive(true);
		
		m_CUICamera.GetComponent<Camera>().depth = 2;
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		}
		else {
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			spinButton.SetActive(false);
		}
    }
	
	/// <summary>
	/// Button funtionality for rules.
	/// closes rules 
	/// @button : button 
	/// </summary>
	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		
		m_CUICamera.GetComponent<Camera>().depth = 1;
		if (bIsRebetNSpinOn)
			rebetButton.SetActive(true);
		else if (spinflag)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			spinButton.SetActive(true);
		}
		isWindowopend = false;
	}

    public double getDBalance()
    {
        // Returns only the whole-unit part, with local bets already subtracted; fractdBalance is
        // not included.
        return dBalance;
    }
	/// <summary>
	/// Unity Class Start overrided to start all function and variables at the start of the game.
	/// </summary>
	protected override void Start ()
	{
		try{
		// Any failure to switch to full screen at the current resolution is ignored.
		Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		}catch(Exception e){
        }


		results = (ERShowResults)FindObjectOfType(typeof(ERShowResults));
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		
		// Requires an object tagged NetworkManager; its SmartFox connection carries every request
		// and reply in this class.
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		
		// The listener stays registered until LevelSelect calls reset.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

		// These tag searches and GameObject.Find see only active objects, so they run before the
		// history window and alert box are hidden. The kept arrays let EnableClick reactivate bet
		// regions later.
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion    = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory      = GameObject.Find("HistoryWindow");

		m_gHistory.SetActive(false);


		// allBets and allBetsInfo must stay index-aligned; every add, merge and remove touches
		// both lists at the same index.
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();

		// Saved so StartWheelRotation can put the ball back here before each spin.
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<ERBallSpeedManager>();
		// Table-wide limit on totalBet, used by every placing and doubling check.
		maxTotalBetLimit=1000000;
		bIsSpAmRoulette=true;
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		
		GetComponent<AudioSource>().clip = clipSound;
		
		playerIDLabel.text = networkManager.userID;
        StartCoroutine(GetBalance());
		
		m_gRulesWindow.SetActive(false);
        // Marks this instance as the one that handles "MR".
        HashId = this.GetHashCode();

		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);
		try{
		// Found before hideAlertBox deactivates it; a failed lookup is ignored here.
		AlertBox=GameObject.Find("AlertBox");
		AlertLabel=GameObject.Find("AlertMsg");
		}catch(Exception e){
		}

		hideAlertBox();
		initmaxbets();
	}

	private void initmaxbets(){
		for(int i=0;i<doublearrbets.Length;i++){
			doublearrbets[i]=0;
		}
	}


	private void hideAlertBox(){
		alert.text=string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text=string.Empty;
	}
	/// <summary>
	/// Type 1 hides itself after two seconds through HideAlert. Any other type stays until hidden,
	/// which the network alerts use.
	/// </summary>
	private void showAlertBox(string msg,int type){
		alert.text="Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text=msg;
		if(type==1)
			StartCoroutine(HideAlert());
	}

	private IEnumerator HideAlert(){
		yield return new WaitForSeconds(2.0f);
		hideAlertBox();
	}

	/// <summary>
	/// To enable clicks while closing resultText.
	/// </summary>
	public void EnableClick()
	{
		// Only the Button components are switched, so the tagged objects stay visible; bet regions
		// are deactivated whole by DisableClick and brought back here.
		foreach (GameObject gameObject in m_gDisableClick)
		{
			Button [] m_bButtons = gameObject.GetComponentsInChildren<Button>();
			
			foreach (Button m_bButton in m_bButtons)
			{
				m_bButton.enabled = true;
			}
		}
		
		foreach (GameObject gameObject in m_gBetRegion)
		{
			gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// To Disable clicks while wheel is rotating.
	/// </summary>
	public void DisableClick()
	{
		foreach (GameObject gameObject in m_gDisableClick)
		{
			Button [] m_bButtons = gameObject.GetComponentsInChildren<Button>();
			
			foreach (Button m_bButton in m_bButtons)
			{
				m_bButton.enabled = false;
			}
		}
		
		foreach (GameObject gameObject in m_gBetRegion)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// IE numerator to get Balance
	/// </summary>
	/// <returns>The balance.</returns>
	IEnumerator GetBalance()
	{
		float time = 0;
		// Waits briefly before reading networkManager.DRealChips, then splits the value into whole
		// and fractional parts.
		yield return new WaitForSeconds (0.01f);
		time += Time.deltaTime;


		double_dBalance = networkManager.DRealChips;
		dBalance =(int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;

		// The "00.00" format pads to two integer digits and two decimals, so 5.5 shows as 05.50.
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));

	}
    void Update()
    {
        // D doubles the bets only while the double button is shown.
        if (Input.GetKeyDown(KeyCode.D) &&doubleButton.active)
            DoubleBet();
    }
    void FixedUpdate()
    {
        // Runs the connection check on every physics step.
        checkNetWork();
        if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
            ClearAllBet();
        // Enter sends the bets only while the spin button is active in the hierarchy.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (spinButton.activeInHierarchy)
                sendBetsInfo();
        }
    }

    private void checkNetWork()
    {
        // While disconnected, shows an alert that does not hide itself and asks the network
        // manager to reload the login screen on each call.
        if (sfxServer.IsConnected == false)
        {
            
			showAlertBox("Please Wait Network is not Responding",2);
					networkManager.reLoadLoginScreen();
        }
    }
    private void checkNetWork1()
    {
        
			// Same as checkNetWork without the connection test; used when a reply can't be read or
			// a hand id repeats.
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
    }
    private void reLoadLoginScreen()
    {
		// Loads scene index 0.
		showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }


    private bool checkValidness(int bettype,string betpos, int minBet, int maxBet, double betAmt)
    {
        // Every check runs even after one fails, and each failure replaces the alert text, so the
        // message shown is from the last failing check.
        bool bIsValid = true;




        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            bIsValid = false;

        }

        // Balance
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            bIsValid = false;


        }
        // minBet
        if (getBetAmtOnPos(bettype,betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
                ShowTweenLabel("Insufficient Balance To Place Bet");

            else
                ShowTweenLabel("Minimum Bet Amount is :" + minBet);

            bIsValid = false;


        }

        // maxBet of the position
        if (getBetAmtOnPos(bettype,betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            bIsValid = false;


        }
        return bIsValid;
    }

	private double getBetAmtOnPos(int bettype,string betPos){
        // Sums betAmount over every allBets entry whose type and position both match; the result
        // is 0 when none match.
        double sum = 0;
        SFSObject tempSFSObj = new SFSObject();

        for (int i = 0; i < allBets.Size(); i++)
        {
            tempSFSObj = (SFSObject)allBets.GetSFSObject(i);
            if ((betPos == tempSFSObj.GetUtfString(betPosition))&&(bettype==tempSFSObj.GetInt(betType))) {
                sum += tempSFSObj.GetDouble(betAmount);
            }
        }
        return sum;
    }

	private bool checkNclearReBet(){
		// Used while last round's chips are still on the table and uncharged. If the balance can't
		// cover prevBetTotal, the table is cleared without refund (bIsnewBet is false) and false
		// is returned. Otherwise true tells the caller to charge that stake and keep the chips.
		bool bIsChipIgnored = false;
		if (dBalance < prevBetTotal){
			ClearAllBetOnTable();
			AppendPrevResult();
		}
		else
			bIsChipIgnored = true;
		return bIsChipIgnored;
	}


	/// <summary>
	/// overilded call from ERGameManager .
	/// adds bet objects to sfsobject array with respctive variables and sets transform and script attributes while using coin(chip)
	/// </summary>
	public override void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{

		// Steps run in this order: rebet-state block, per-number cap, spot checks, charging last
		// round's chips, clamping to the spot and the balance, merging with an existing chip,
		// table limit, then charging and creating the chip.
		if (bIsRebetNSpinOn) {
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		// int.Parse needs a numeric position string; a true result means some covered number would
		// pass STRAIGHTMAX.
		if (checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)) {
			ShowTweenLabel("Straight play should be less than "+STRAIGHTMAX);
			return;
		}
		winLabel.text=string.Empty;


		if (!checkValidness(_betType,_betPos, _minBet, _maxBet, betAmt))
		return;

			// On the first chip after a spin, last round's chips either have their total charged
			// now as this round's stake or are cleared. Either way the rebet state ends.
			if(!bIsnewBet){
				if(checkNclearReBet()){
					totalBet=prevBetTotal;
					prevBetTotal = 0;
					dBalance -= totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn=false;
				  }else{
					prevBetTotal = 0;
					bIsnewBet = true;
					bIsRebetNSpinOn=false;
				}

			}

		// Example: a 500 chip on a spot with maxBet 300 places 300.
		double tempAmount = betAmt;
		if (tempAmount > _maxBet) {
			tempAmount = _maxBet;

			ShowTweenLabel("Max Bet Limit Reached!");
				}

		// If bet amount is more then available balance then reset it to balance
		if (tempAmount > dBalance) {
			if (getBetAmtOnPos(_betType,_betPos)+dBalance > _minBet){
				tempAmount = dBalance;
			}else{
				ShowTweenLabel("Insufficient balance to play");
				return;
			}
		}
		// When the spot already has a chip, CheckForOverrideBet adds to it, charges it and returns
		// true, so no second chip is made.
		if (CheckForOverrideBet (_betPos, _betType, tempAmount, _maxBet))
			return;
		// Increment the Total Bet
		if ((totalBet + tempAmount) > maxTotalBetLimit) 
		{
			ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
			return;
		}
		else
			totalBet += tempAmount;

		if(totalBet>maxTotalBetLimit)
		{
			tempAmount=maxTotalBetLimit-(totalBet-tempAmount);
			totalBet=maxTotalBetLimit;

			bIsTableMaxBetLimit=true;
			ShowTweenLabel("Max Bet Limit Reached!");
		}


		GetComponent<AudioSource>().clip = clipSound;
		GetComponent<AudioSource>().Play();

		totalBetLabel.text = string.Empty + totalBet.ToString();
		// Decrement from Balance
		dBalance -= tempAmount;
		// Spreads the placed amount over the covered numbers in doublearrbets.
		int [] tempbetson=getnos(_betType,int.Parse(_betPos));
		updateBetamounts(tempbetson,tempAmount);
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));

		// Instantiate the Chips on Bet
		Transform tempChipsPlace = Instantiate(ChipObj) as Transform;
		// The new chip goes under the object named "BetRegion" at the centre of the clicked
		// collider.
		tempChipsPlace.parent = GameObject.Find ("BetRegion").transform;
		tempChipsPlace.localScale = new Vector3(1.5f,1.5f,1.5f);
        tempChipsPlace.position = _betCollider.bounds.center;

		tempChipsPlace.localEulerAngles = new Vector3 (0, 0, 0);
		
		// Fill the value of Texts in the Chips
		Text txt = tempChipsPlace.GetComponentInChildren<Text>();
		txt.text = tempAmount.ToString();
		// General Info Regarding the Chip..... Required When the Chip is Destroyed Before the Wheel Rotates
		allBetsInfo.Add(new betInfo(tempChipsPlace, _betCollider, _maxBet, tempAmount.ToString(),_betType,_betPos));
		
		// SFS Object Creation For User to Send to the Server....
		SFSObject tempSfsObj  = new SFSObject();
		// SendBetDetails sends these objects as they are, one per chip spot.
		tempSfsObj.PutInt(betType, _betType);
		tempSfsObj.PutUtfString(betPosition, _betPos);
		tempSfsObj.PutDouble(betAmount, tempAmount);
		tempSfsObj.PutInt (maxbetlimit, _maxBet);
			allBets.AddSFSObject (tempSfsObj);
			// The first chip of a round shows the betting buttons.
			if (!spinButton.active){
				clearButton.SetActive(true);
				spinButton.SetActive(true);
				doubleButton.SetActive(true);
			}
		
	}
	
	private bool checkMaxBetForStraightBets(int [] betson, double betamt){
		// Each covered number gets an equal share of the chip. Returns true as soon as any
		// number's recorded stake plus that share exceeds STRAIGHTMAX, with both values passed
		// through Utils.getCustomRoundedNumber with 2. Example: a split of 100 gives 50 each, so a
		// number already holding 9980 ends 30 over and the chip is refused.
		bool bIsBetAllowed=false;
		double multiple=betson.Length;
		double newBet=betamt/multiple;
		for (int i=0; i<betson.Length && !bIsBetAllowed; i++) {
			double v2=Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(newBet,2)-STRAIGHTMAX;
			if(v2>0){
				bIsBetAllowed=true;
			}
		}
		return bIsBetAllowed;
	}

	private void updateBetamounts(int [] betson, double amt){
		// Example: a corner of 40 adds 10 to each of its four numbers.
		double multiple=betson.Length;
		double newBet=amt/multiple;
		for (int i=0; i<betson.Length ; i++) {
			doublearrbets[betson[i]]=doublearrbets[betson[i]]+newBet;	
		}
	}

	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
	{
		// Merges a chip into the first allBets entry with the same position and type, charging
		// only the new chip. Returns true when it handled the chip, merged or refused, and false
		// when the spot was empty so the caller creates a chip.
		double stillToAdd=0;
		individualMaxFlag=false;
		totalMaxFlag=false;
		
		double tempTotalBet = totalBet;
		double tempAmt = 0;
		SFSObject tempSFSObj = new SFSObject();
		for (int i = 0; i < allBets.Size (); i++)
		{
			tempAmt=0;
			tempSFSObj = (SFSObject)allBets.GetSFSObject (i);
			if (_betPos == tempSFSObj.GetUtfString(betPosition) && _betType == tempSFSObj.GetInt(betType) ) 
			{
				// A spot already at its max, or a table already flagged at its limit, takes
				// nothing more.
				if ( tempSFSObj.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit == true)
				{
					ShowTweenLabel("Max Bet Limit Reached!");
					return true;
				}
				double tempAmount=amt;
				tempAmt=tempSFSObj.GetDouble(betAmount);
				amt+= tempSFSObj.GetDouble(betAmount);
				// amt now holds the old plus the new amount. It is tested together with totalBet
				// against the table limit, then against the spot's maxBet. Example: 20 on a spot
				// with max 100 plus a 50 chip gives 70, which passes.
				if ((amt + tempTotalBet) > maxTotalBetLimit )
				{
					ShowTweenLabel( "Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				else if(amt > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				else if (amt > _maxBet)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				else 
				{
					tempTotalBet+=tempAmount;
					if(tempTotalBet>maxTotalBetLimit)
					{
						if(!individualMaxFlag)
						{
							stillToAdd=_maxBet-totalBet;
							amt=stillToAdd+tempAmt;
						}
						
						ShowTweenLabel("amt"+amt+"TempAmt"+tempAmount+"totalBet"+totalBet+"holdAmount"+tempAmt);
						
						totalBet=maxTotalBetLimit;
						bIsTableMaxBetLimit=true;
						totalMaxFlag=true;
					}
					else
					{
						totalBet=tempTotalBet;
					}
					if(individualMaxFlag==true)
					{
						dBalance-=tempAmount;
						int [] tempbetson=getnos(_betType,int.Parse(_betPos));
						updateBetamounts(tempbetson,tempAmount);
					}
					else if(totalMaxFlag==true)
					{
						dBalance-=stillToAdd;
						int [] tempbetson=getnos(_betType,int.Parse(_betPos));
						updateBetamounts(tempbetson,stillToAdd);
						amt=amt;
					}
					else
					{
						// Usual path: the chip is charged and spread over the covered numbers.
						dBalance-= tempAmount;
						int [] tempbetson=getnos(_betType,int.Parse(_betPos));
						updateBetamounts(tempbetson,tempAmount);
					}
					balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));
					totalBetLabel.text = string.Empty + totalBet.ToString();
					
					// Then Transform Object Changes Made
					Transform tempChipsPlace = allBetsInfo[i].chipsPlaced;
					
					Text txt = tempChipsPlace.GetComponentInChildren<Text>();
					txt.text = amt.ToString();
					
					// and Update SFS Object as well
					allBets.GetSFSObject(i).PutDouble(betAmount, amt);
					GetComponent<AudioSource>().clip = clipSound;
					GetComponent<AudioSource>().Play();
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		// Each extension reply carries a command name and a parameter object.
		string cmd = (string)evt.Params["cmd"];

		ISFSObject responseParams = (SFSObject)evt.Params["params"];		
		
		switch(cmd)
		{

		case "MR":
                // Only the scene and instance registered in Start handle the spin reply.
                if (Application.loadedLevelName == loadLevelLabel &&this.GetHashCode() == HashId)
                {
				try
				{
				 comment = responseParams.GetUtfString("comment");
				}
                catch (System.Exception e)
				{
				}
				string wheelResult=string.Empty;
				
				
				// With status "0" the wheel starts spinning, and the result number is set on it
				// further down.
				if("0" == comment.Trim())
				StartWheelRotation();
				
				try{
				 // A result field that can't be read sends the player back to login through
				 // checkNetWork1.
				 wheelResult = responseParams.GetUtfString("wheelresult");
				}catch(Exception e){
					checkNetWork1();
				}
				// realchips arrives as text and is parsed whatever the status; CheckIfWheelHasStop
				// applies it later.
				arrivedBalance=double.Parse(responseParams.GetUtfString("realchips"));
				if("0" == comment.Trim()){
					try{
						DestFinalWheelPosition(wheelResult,string.Empty,string.Empty);
					}catch(Exception e){
						checkNetWork1();
					}
					wheelResult=string.Empty;
					winAmt    = responseParams.GetUtfString("winamount");
				
					try{
						string h=responseParams.GetUtfString("handid").Trim();
						// A hand id of "0" is shown as "-----", which CheckIfWheelHasStop leaves
						// out of the repeat check.
						if(h!="0".Trim() ){
							m_sHandID = h;  
						}else{
							m_sHandID="-----";
						}
					}catch(Exception e){
					}
					clr=false;
					
				}else{
					// On failure the rotating flags are cleared first so ClearAllBet does not
					// refuse. bIsnewBet is set so ClearAllBetOnTable refunds the stake charged for
					// this spin.
					m_sHandID="-----";
					ShowTweenLabel("Internal server problem occured please try again");
					bIsnewBet=true;
					bIsWheelRotating = false;
					isWheelRotating = false;
					ClearAllBet();
					ButtonHistory.interactable=true;
					ButtonRules.interactable=true;
					
				}
                }
            break;
		case "refreshChips":
                if (Application.loadedLevelName == loadLevelLabel)
                {


				// During a spin the full new balance is kept in tempDBalance for
				// CheckIfWheelHasStop, instead of an amount to add.
				if (bIsWheelRotating){
					tempDBalance = responseParams.GetDouble("realchips");
					isRefreshChips = true;
				}
				else{
					isRefreshChips = true;
					// The first grant starts the blinking refresh button; later grants that arrive
					// before the player accepts are added to refreshAmt.
					if (!isRefreshTaken){
						try {
							refreshAmt = responseParams.GetDouble("refreshAmount");
							strtBlinkRefresh ();
							isRefreshTaken = true;
						}
						catch (Exception e) {

						}
					}
						else
							{
									double newAmt=responseParams.GetDouble("refreshAmount");
									refreshAmt+=newAmt;
							}
				}
            }
				break;
		}
	}

	/// <summary>
	/// Generates an SetBetsInfo in Proper User Format that Server Accepts
	/// </summary>
        public override void SendBetDetails()
        {
        // The whole allBets array goes under "MDOS" in an "MD" request to the last joined room,
        // and the reply arrives as "MR".
        SFSObject SetBetsInfo = new SFSObject();
		SetBetsInfo.PutSFSArray("MDOS", allBets);
            sfxServer.Send(new ExtensionRequest("MD", SetBetsInfo, sfxServer.LastJoinedRoom));
	}
	
	private void sendPayoutRequest()
	{
	}
	
	/// <summary>
	/// Destines the final actual wheel position.
	/// </summary>
	/// <returns>void.</returns>
	/// <param name="r1Pos">R1 position.</param>
	/// <param name="r2Pos">R2 position.</param>
	/// <param name="r3Pos">R3 position.</param>
	public void DestFinalWheelPosition (string r1Pos,string r2Pos = "",string r3Pos = "") {
		// r1Pos must parse as an integer, otherwise int.Parse throws, which the "MR" handler
		// catches. Only r1Pos is used: the wheel and the ball manager get the same number, and it
		// is kept for the history row.
		nInnerWheel = int.Parse (r1Pos);
		innerWheel.SetResult (int.Parse(r1Pos));
		
		ballManager.SetPosition (int.Parse (r1Pos));
		
		m_sBallPos = r1Pos;
		r1Pos = string.Empty;
	}
	

	private void AppendPrevResult()
	{
		// Runs once per round. It adds results.previewsResult to the front of pr and rebuilds the
		// label from the six newest entries, joined with no separator.
		if (!clr) {
			pr.AddFirst(results.previewsResult);
			previousResultsLabel.text=string.Empty;
			int i=0;
			foreach(string result in pr){
				if(i<6){
					previousResultsLabel.text+=result;
				}
				i++;
			}
            clr = true;
		}

	}

    /// <summary>
    /// First it check for rebet on, then if only straight bet is not valid than clears the bet and endles the function
    /// This also checks for balance amount
    /// </summary>
    public void sendBetsInfo()
    {
		if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        // In the rebet state the kept chips are charged again before sending. If the balance can't
        // cover them, checkNclearReBet clears or keeps them and nothing is sent.
        if (bIsRebetNSpinOn)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));
            }
            else
            {
                checkNclearReBet();
                ShowTweenLabel("Not Enough Balance To Rebet");
                return;
            }
		} 
		// Nothing is sent while a spin is running, with no chip selected, with no chips placed, or
		// when balance plus stake is below minBetAmount.
		if (bIsWheelRotating || betAmt == 0 || allBetsInfo.Count == 0 || dBalance+totalBet < minBetAmount)
            return;
		AppendPrevResult();
        
        results.ClearBet();
        
        winLabel.text = string.Empty;
        
        // Set before sending so a second Enter press stops at the check above; the wheel itself
        // starts only when the "MR" reply has status "0".
        bIsWheelRotating = true;
		isWheelRotating =true;


        SendBetDetails();

        spinButton.SetActive(false);
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        
        ButtonHistory.interactable = false;
        ButtonRules.interactable = false;
    }

	/// <summary>
	/// Start the spin .
	/// </summary>
	public override void StartWheelRotation ()
	{
		// Turns off ERCloseCam's ball tracking and clears ERBaseRotation's static keep-rotating
		// flag before the spin.
		GetComponent<ERCloseCam>().m_bGetBallPos = false;
		
		ERBaseRotation.m_bkeepRotating = false;
		
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		
		GetComponent<AudioSource>().loop = true;
		
		// The ball goes back to the position saved in Start before it is given velocity.
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		
		ballManager.OnBallAddVelocity();
		
		baseWheel.StartRotating ();		
        // The stake is remembered for rebet, and the chips are marked as last round's stake so the
        // next action charges them again.
        prevBetTotal = totalBet;
        bIsnewBet = false;
	}

	// ======================================================
	// Chips button Clicks
	// ======================================================
	public void AddChip2()
	{
		// Each chip button sets betAmt and a 1-based lastBetChip index into betChips, here 1.
		betAmt = 2;
		// The previously picked chip becomes clickable again at scale 1; the new one grows to 1.3
		// and stops taking clicks.
		if (lastBetChip != 0) {

			betChips[lastBetChip-1].interactable = true;
			
			// GameObject.Find looks up the button by name, so each chip button needs a unique name
			// on an active object.
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 1;

			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);

			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);

			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 1;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip5()
	{
		// Same as AddChip2, with 5 and index 2.
		betAmt = 5;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 2;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 2;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public  void AddChip10()
	{
		// Same as AddChip2, with 10 and index 3.
		betAmt = 10;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 3;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 3;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	
	public void AddChip50()
	{
		// Same as AddChip2, with 50 and index 4.
		betAmt = 50;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 4;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 4;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	
	public  void AddChip100()
	{
		// Same as AddChip2, with 100 and index 5.
		betAmt = 100;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 5;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 5;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	
	public void AddChip500()
	{
		// Same as AddChip2, with 500 and index 6.
		betAmt = 500;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 6;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 6;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	
	public  void AddChip1k()
	{
		// Same as AddChip2, with 1000 and index 7.
		betAmt = 1000;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 7;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 7;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	
	public void AddChip3k()
	{
		// Same as AddChip2, with 3000 and index 8.
		betAmt = 3000;
		if (lastBetChip != 0) {
			
			betChips[lastBetChip-1].interactable = true;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			
			lastBetChip = 8;
			
			GameObject tmp1 = GameObject.Find (betChips [lastBetChip - 1].name);
			
			tmp1.transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			
			betChips [lastBetChip - 1].interactable = false;
		}else {
			lastBetChip = 8;
			
			GameObject tmp = GameObject.Find(betChips[lastBetChip-1].name);
			
			tmp.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			
			betChips[lastBetChip-1].interactable = false;
		}
	}
	// ======================================================
	// Clear Bet
	// ======================================================
	

    protected override void ClearAllBetOnTable()
    {
        int i = allBets.Size();
        int j = allBets.Size() - 1;
        // Removes from the end each time so the index stays valid until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(j);
            j = allBets.Size() - 1;
        }

        // Chip objects are destroyed and their colliders enabled again.
        foreach (betInfo info in allBetsInfo)
        {
            Destroy(info.chipsPlaced.gameObject);
			info.betCollider.enabled = true;
        }
        allBetsInfo.Clear();
		// Refunds only when bIsnewBet is true, meaning the stake was charged locally; last round's
		// uncharged chips are just removed.
		if (bIsnewBet) {
			dBalance += totalBet;

			balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
            
		}
        // prevBetTotal keeps the cleared total before totalBet is zeroed.
        prevBetTotal = totalBet;
        totalBet = 0;



		bIsTableMaxBetLimit = false;
        totalBetLabel.text = string.Empty;

        paidAmt.text = string.Empty;
        winLabel.text = string.Empty;
		results.ClearBet ();

		bIsRebetNSpinOn = false;
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
        bIsnewBet = true;
		initmaxbets();
    }

	/// <summary>
	/// Checks if wheel has stopped. @Overrided from ERGameManager.
	/// </summary>
	public override void CheckIfWheelHasStop ()
	{
		// A hand id already in handslist, other than "-----", is treated as a repeated reply and
		// the player is sent to login.
		if(m_sHandID.Trim() != "-----" && handslist.Contains(m_sHandID.Trim())){
			ShowTweenLabel("Network Disconnected");
			checkNetWork1();
		}else{

			handslist.AddFirst(m_sHandID.Trim());
						numWheelStopMoving++;

						int num = 0;
						// The local num is 0, and numWheelStopMoving only counts up from 0 here,
						// so this branch runs on each call.
						if (numWheelStopMoving >= num) {
								if (bIsSpAmRoulette == true) {
										GetComponent<ERCloseCam> ().SetCamPosition ();
								}
								numWheelStopMoving = 0;
								// winAmt must parse as a number; "25.456" shows as 25.46.
								double win=double.Parse(winAmt);
								winAmt=Math.Round(win,2)+string.Empty;
								m_sWon = winAmt;
								winLabel.text = string.Empty + winAmt;

								HistoryContent();
								// The server balance replaces the local arithmetic. It is
								// arrivedBalance normally, or tempDBalance when a refresh arrived
								// mid-spin, which also ends the wait for refresh acceptance.
								if (!isRefreshChips){
									double_dBalance = arrivedBalance;
									dBalance =(int)double_dBalance;
									fractdBalance = double_dBalance - dBalance;


								}else{
									double_dBalance = tempDBalance;
									dBalance =(int)double_dBalance;
									fractdBalance = double_dBalance - dBalance;
									tempDBalance = 0;
									isRefreshChips = false;
								}

								balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));

								bIsWheelRotating = false;
								isWheelRotating=false;
								
								// The table enters the rebet state: the chips stay and only the
								// rebet button shows.
								rebetButton.SetActive (true);
								bIsRebetNSpinOn = true;

								ButtonHistory.interactable = true;
								ButtonRules.interactable = true;
								// The hand id is shown, then cleared for the next round.
								hid.text = string.Empty + m_sHandID;
								m_sHandID = string.Empty;
								winAmt = string.Empty;
						}
					}
	}
	
	/// <summary>
	/// Shows the tween label. @Editted, previously shows tween label, but now shows alert box
	/// </summary>
	/// <param name="label">Label.</param>
	public void ShowTweenLabel (string label)
	{
		// The alert hides itself after two seconds.
		showAlertBox(label,1);
	}
	
	/// <summary>
	/// Clears the particular bet 
	/// </summary>
	/// <param name="_betType">Bet type.</param>
	/// <param name="_betPos">Bet position.</param>
	public void RemoveBet (int _betType, string _betPos)
	{
		SFSObject tempSFSObj = new SFSObject ();
		int elementAt = 0;
		bool elementFound = false;
		// Only the first entry with a matching type and position is removed.
		for (int i = 0; i < allBets.Size (); i++) {
			tempSFSObj = (SFSObject)allBets.GetSFSObject (i);
			if (tempSFSObj.GetInt(betType) == _betType && tempSFSObj.GetUtfString(betPosition) == _betPos) {
				// In the normal state the chip was charged, so its amount goes back to the
				// balance.
				if(!bIsRebetNSpinOn){
				double removeableAmt=tempSFSObj.GetDouble(betAmount);
				
				clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),removeableAmt);
				
				totalBet -= removeableAmt;
				totalBetLabel.text = string.Empty + totalBet;
				
				dBalance += removeableAmt;



				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
				}else{
					// In the rebet state the chip was not charged this round. If the chips are
					// still last round's, the remaining total is charged now and the betting
					// buttons replace rebet. Example: kept chips of 10 and 20; removing 10 leaves
					// totalBet 20 and takes 20 from dBalance.
					double removeableAmt=tempSFSObj.GetDouble(betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),removeableAmt);
					totalBet -= removeableAmt;
					if (!bIsnewBet) {
						prevBetTotal = 0;
						dBalance -= totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn=false;
						rebetButton.SetActive(false);
						clearButton.SetActive(true);
						doubleButton.SetActive(true);
						spinButton.SetActive(true);
					}
					totalBetLabel.text = string.Empty + totalBet;
					prevBetTotal = totalBet;
				}
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
				// Destroy the UI Object from the Betting Region
				Destroy (allBetsInfo[i].chipsPlaced.gameObject);
                elementAt = i;
                elementFound = true;
                break;
			}
			
		}
        if (elementFound)
        {
            //Remove the Bet Element of the SFS Object
            allBets.RemoveElementAt(elementAt);
            // Both lists lose the same index so they stay aligned.
            allBetsInfo.RemoveAt(elementAt);

            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }

        // if Bets are Empty
        try
        {
            // With no bets left, the betting buttons hide; any error here is ignored.
            if (allBets.Size() <= 0 || allBets == null)
            {
                spinButton.GetComponentInChildren<Text>().text = "Spin";
                spinButton.SetActive(false);
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception e) { }
	}
	
	/// <summary>
	/// Clears all bet.
	/// </summary>
	public void ClearAllBet ()
    {
        // Refused during a spin or while a refresh grant waits for acceptance.
        if (isWheelRotating) {
            ShowTweenLabel("Please wait");
            return;
        }
		if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        if (!bIsWheelRotating)
        {
			initmaxbets();
			// The previous result is added before the chips are removed.
			AppendPrevResult();
			ClearAllBetOnTable();
        }
	}
	
	/// <summary>
	/// Anims the chip clear.
	/// </summary>
	private void AnimateChipClear ()
	{		
		// Started by name; the zero wait in WaitAndClear still pauses once, so clearing happens on
		// a later frame.
		StartCoroutine ("WaitAndClear");
	}

	
	/// <summary>
	/// Restores the previous results.
	/// </summary>
	private void RestorePreviousResults ()
	{
		previousResultsLabel.text = string.Empty;
	}
	
	/// <summary>
	///Button functionality for wait and clear.
	///Used to clear all the bets after some defined time. 
	/// </summary>
	/// <returns>IEnuemrator.</returns>
	private IEnumerator WaitAndClear ()
	{
		yield return new WaitForSeconds (0f);
		
		ClearAllBetOnTable ();
		
	}
	
	/// <summary>
	/// Rebets the button functionality on clicked.
	/// </summary>
	public void Rebet ()
    {
        if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        if (!bIsWheelRotating
			) {


			// totalBet still holds last round's stake with the chips on the table. It is charged
			// again, and bIsnewBet is set so later clearing refunds it.
			if (dBalance-totalBet>=0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));
                bIsnewBet = true;
				AppendPrevResult();
				results.ClearBet ();
				
				bIsRebetNSpinOn = false;
				rebetButton.SetActive (false);
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				spinButton.SetActive (true);
				winLabel.text=string.Empty;
			}
			else
            {
				// When the balance falls short, the kept chips are cleared without refund, since
				// they were not charged this round.
				ShowTweenLabel ("Insufficient Balance");
				rebetButton.SetActive (false);
                ClearAllBet();
				return;
			}
			hid.text=string.Empty;
		}
	}


    public bool isAnyBetReachedMaxBet()
    {
        // True when doubling any entry would pass its stored maxbetlimit. Example: 60 with limit
        // 100 gives 120, so doubling is refused; 50 gives exactly 100 and passes.
        bool isAnyBetReached = false;
        SFSObject sfsObject = new SFSObject();
        for (int i = 0; i < allBets.Size() && !isAnyBetReached; i++)
        {
            sfsObject = (SFSObject)allBets.GetSFSObject(i);
            double amt=sfsObject.GetDouble(betAmount);
            double maxcap=(double)(sfsObject.GetInt(maxbetlimit));
            if(amt+amt>maxcap)
            {
                isAnyBetReached=true;
            }
        }
        return isAnyBetReached;
    }

	private bool isStriaghtPlayReached(){
		// Returns true while every number's doubled stake stays within STRAIGHTMAX, and false as
		// soon as one would pass it. 5001 doubled is 10002, so DoubleBet refuses.
		bool isStraightReachedMax=true;
		for (int i=0; i<doublearrbets.Length && isStraightReachedMax; i++) {
			if(doublearrbets[i]+doublearrbets[i]>STRAIGHTMAX){
				isStraightReachedMax=false;
			}
		}
		return isStraightReachedMax;
	}
	/// <summary>
	/// Button functionality for DoubleBet
	/// Disables Doubling of bets once Max_Bet limit reaches
	/// </summary> 
	public void DoubleBet()
    {
        if (isWheelRotating) {
            ShowTweenLabel("Please wait");
            return;
        }
        if (isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		// Every refusal is checked before anything changes: per-number cap, table limit for twice
		// totalBet, any entry passing its own max, then the balance.
		if(!isStriaghtPlayReached())
		{
			ShowTweenLabel("Max Straight Bet Reached ");
			return;
		}
		else if(totalBet+totalBet>=maxTotalBetLimit)
		{
			ShowTweenLabel("Spot play Reached MaxBet ");
			return;
		}
		else if(isAnyBetReachedMaxBet())
		{
			ShowTweenLabel("SomeBets Will Reach MaxBet Limit, While Doing Double");
			return;
		}else if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance){
			ShowTweenLabel("Insufficient Balance!");
			return;
		}
			if (!bIsWheelRotating
				) {
				if(dBalance-totalBet >= 0){
					// Charges last round's stake first, turning the kept chips into this round's
					// bet.
					if (dBalance-totalBet >= 0 && !bIsnewBet ){
						dBalance -= totalBet;
						
					}
						bIsnewBet = true;
					results.ClearBet ();
					AppendPrevResult();

					spinButton.GetComponentInChildren<Text> ().text = "Spin";
					
					bIsRebetNSpinOn = false;
					
					SFSObject tempSFSObj = new SFSObject ();
					
					for (int i = 0; i < allBets.Size (); i++) {
						tempSFSObj = (SFSObject)allBets.GetSFSObject (i);
						
						double previousBetAmount = tempSFSObj.GetDouble (betAmount);

						// Stops doubling the remaining entries once the table limit is reached.
						if(totalBet>=maxTotalBetLimit){
							return;
						}
						if (previousBetAmount == allBetsInfo [i].maxBet) {
								ShowTweenLabel ("Max Bet Limit Reached!");
						} else {
								double tempAmount=previousBetAmount;
								// An entry that would reach its max is topped up only to the max:
								// 50 with max 100 adds 50 and becomes 100.
								if (previousBetAmount + previousBetAmount >= allBetsInfo [i].maxBet) {
										tempAmount = allBetsInfo [i].maxBet - previousBetAmount;
										totalBet+=tempAmount;
										previousBetAmount = allBetsInfo [i].maxBet;
										
									dBalance-=tempAmount;
									if(dBalance<0){
										return;
									}
										balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));

								} else {
									totalBet+=previousBetAmount;
									
									dBalance-=previousBetAmount;
									if(dBalance<0){
										return;
									}
									balanceLabel.text = string.Empty + string.Format("{0:00.00}",((dBalance + fractdBalance)));
									previousBetAmount +=previousBetAmount;

								}
							if(totalBet>maxTotalBetLimit){
								previousBetAmount=maxTotalBetLimit-(totalBet-previousBetAmount);
								totalBet=maxTotalBetLimit;
								bIsTableMaxBetLimit=true;
							}
							totalBetLabel.text = string.Empty + totalBet.ToString();
							
							// The chip label and the SFS entry at the same index get the new
							// amount.
							allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = previousBetAmount.ToString();
							
							allBets.GetSFSObject(i).PutDouble(betAmount, previousBetAmount);
						}
					}
					// The per-number record is doubled after the loop.
					doubleStriaghtBets();
				}
			}
		}


	private void doubleStriaghtBets(){
		for (int i=0; i<doublearrbets.Length; i++) {
			doublearrbets[i]=doublearrbets[i]*2;
		}
	}
	/// <summary>
	/// Accepts the refresh amount and stops the blinking.
	/// </summary>
	public void RefreshChips(){
		stopBlinkRefresh();
	}



	private void strtBlinkRefresh(){
		RefreshButton.SetActive (true);

		StartCoroutine ("blinkButton");
	}

	private void stopBlinkRefresh(){
		// Stops the coroutine started by name, then adds the granted amount to the balance.
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive (false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		// Re-splits the balance: 100 and 0.5 plus 20.25 gives 120.75, split into 120 and 0.75.
		double_dBalance = dBalance + fractdBalance;
		dBalance =(int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;

		balanceLabel.text = string.Empty + string.Format ("{0:00.00}",((dBalance + fractdBalance)));
		// Lets the next grant start the blinking again.
		isRefreshTaken=false;
	}

	/// <summary>
	/// This function blinks the Button.
	/// </summary>
	/// <returns>IEnumerator.</returns>
	IEnumerator blinkButton()
	{
		float timer = 0;
		timer += Time.deltaTime;
		// timer is not changed inside the loop, so the sprites swap every 0.4 seconds until
		// stopBlinkRefresh stops it. StopCoroutine with a string only stops coroutines started
		// with that string.
		while(timer > 0)
		{
				RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
				
				yield return new WaitForSeconds(0.4f);
				
				RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
				
				yield return new WaitForSeconds(0.4f);
		}
	}
	
	
	
	/// <summary>
	/// Leaves the room and requests the chips.
	/// </summary>
    public void LevelSelect()
    {
        // Leaves the room, asks the server for chips with "getchips" without naming a room, and
        // removes the reply listener so this object stops handling replies.
        sfxServer.Send(new LeaveRoomRequest());
        ISFSObject obj = new SFSObject();
        sfxServer.Send(new ExtensionRequest("getchips", obj));
		reset();

    }
	/// <summary>
	/// reseting all listeners
	/// </summary>
	private void reset(){
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	/// <summary>
	/// Clears the bet amounts array.
	/// </summary>
	/// <param name="clearson">Clearson.</param>
	/// <param name="betamt">Betamt.</param>
	private void clearBetamountsArray(int []clearson, double betamt){
		double multiple=clearson.Length;
		double newBet=betamt/multiple;
		for (int i=0; i<clearson.Length ; i++) {
			// Each covered number loses its share only if its rounded stake is at least the
			// rounded share; a number holding 10 keeps its 10 when the share is 12.
			if(System.Math.Round(doublearrbets[clearson[i]])>=System.Math.Round(newBet)){
				doublearrbets[clearson[i]]=doublearrbets[clearson[i]]-newBet;
				
			}
		}
	}
	private void updatePayoutsDetails(){
		// Each payout value from WheelGamesPayoutDetails is shown multiplied by 10.
		int payoutFactor = 10;
		payoutforstraight.text = string.Empty +WheelGamesPayoutDetails.getStraightBet()*payoutFactor;
		payoutforsplit.text = string.Empty + WheelGamesPayoutDetails.getSplitBet()*payoutFactor;
		payoutforstreet.text = string.Empty + WheelGamesPayoutDetails.getStreetBet()*payoutFactor;
		payoutforcorner.text = string.Empty + WheelGamesPayoutDetails.getCarnorBet()*payoutFactor;
		payoutfordozen.text = string.Empty + WheelGamesPayoutDetails.getDozenBet()*payoutFactor;
		payoutforevenodd.text = string.Empty + WheelGamesPayoutDetails.getEvenoddBet()*payoutFactor;
		payoutforsix.text = string.Empty + WheelGamesPayoutDetails.getSixBet()*payoutFactor;
	}
	
	public int  [] getnos(int bettype,int betpos)

	{
		// Returns the wheel numbers a bet covers, used as indices into doublearrbets; an unknown
		// type or position gives null.
		switch (bettype) {
		case OTHERBETS :
			switch (betpos) {
			//Red
			case 1:
				// Odd numbers for i 0–4 and 9–13 and even numbers for the rest give
				// 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36; black takes the other eighteen
				// of 1–36.
				int[] reds=new int[18];
				for(int i=0; i<18; i++){
					if(i<5 || (i>8 && i<14)){
						reds[i]=(2*i+1);
					}else{
						reds[i]=(2*(i+1));
					}
				}
				return reds;
			//Black
			case 2:
				int[] blacks=new int[18];
				for(int i=0; i<18; i++){
					if(i<5 || (i>8 && i<14)){
						blacks[i]=(2*(i+1));
					}else{
						blacks[i]=(2*i+1);
					}
				}
				return blacks;
				//Even
			case 3:
				int[] evens=new int[18];
				for(int i=0; i<18; i++){
					evens[i]=(2*(i+1));
				}
				return evens;
				//Odd
			case 4:
				int[] odds=new int[18];
				for(int i=0; i<18; i++){
					odds[i]=(2*i+1);
				}
				return odds;
				//1-18
			case 5:
				int[] oneTo18=new int[18];
				for(int i=0; i<18; i++){
					oneTo18[i]=i+1;
				}
				return oneTo18;
				//19-36
			case 6:
				int[] oneNineTo36=new int[18];
				for(int i=0; i<18; i++){
					oneNineTo36[i]=i+19;
				}
				return oneNineTo36;
			default:
				return null;
			}
			//STRAIGHT
		case STRAIGHT :
			int[] arrin=new int[1];
			arrin[0]=betpos;
			return arrin;
			
		case SPLIT :
			int[] twoArr=new int[2];
			// Positions fall into groups of 11 by (betpos-1)/11. Group 0 pairs n with n+3 in the
			// first column, so 1 gives 1 and 4, and 11 gives 31 and 34. Group 1 does the same for
			// the second column (12 gives 2 and 5), and group 2 for the third (23 gives 3 and 6).
			switch (((betpos-1)/11)){
			
			case 0:
				twoArr[0]=3*betpos-2;
				twoArr[1]=3*betpos+1;
				return twoArr;
				
			case 1:
				twoArr[0]=3*(betpos-11)-1;
				twoArr[1]=3*(betpos-11)+2;
				return twoArr;
				
			case 2:
				twoArr[0]=3*(betpos-22);
				twoArr[1]=3*(betpos-22)+3;
				return twoArr;
				
			case 3:
			case 4:
			case 5:
				// From 34 on, the pairs are side by side in a row: 34 gives 1 and 2, and 46 gives
				// 2 and 3. A position past group 5 returns {0,0}.
				twoArr[0]=3*((betpos-34)%12)+1+((betpos-34)/12);
				twoArr[1]=3*((betpos-34)%12)+2+((betpos-34)/12);
				return twoArr;
			default:
				return twoArr;
			}
			
		case STREET :
			int[] threeArr=new int[3];
			// Position b covers the row 3b-2 to 3b, so 1 gives 1,2,3 and 12 gives 34,35,36.
			threeArr[0] = 3 * betpos - 2;
			threeArr[1] = 3 * betpos - 1;
			threeArr[2] = 3 * betpos;
			return threeArr;
		case CORNER :
			int[] fourArr=new int[4];
			// Below 12 the corner starts at 3b-2 in the first column, so 1 gives 1,2,4,5. From 12
			// on it uses (b+1)%12 for the second column, so 12 gives 2,3,5,6 and 22 gives
			// 32,33,35,36.
			if(betpos<12){
				fourArr[0] = 3 * betpos - 2;
				fourArr[1] = 3 * betpos - 1;
				fourArr[2] = 3 * betpos + 1;
				fourArr[3] = 3 * betpos + 2;
			}else{
				fourArr[0] = 3 * ((betpos + 1) % 12) - 1;
				fourArr[1] = 3 * ((betpos + 1) % 12);
				fourArr[2] = 3 * ((betpos + 1) % 12) + 2;
				fourArr[3] = 3 * ((betpos + 1) % 12) + 3;
			}
			return fourArr;
		case FIVE :
			// These combinations all include 0, and position 1 pairs 0 with index 37. Positions 4,
			// 7 and any others not listed return null.
			switch(betpos){
			case 1:
				int[] fiveArr=new int[2];
				fiveArr[0]=0;
				fiveArr[1]=37;
				return fiveArr;
			case 2:
				int[] fiveArr2=new int[2];
				fiveArr2[0]=0;
				fiveArr2[1]=1;
				return fiveArr2;
			case 3:
				int[] fiveArr3=new int[2];
				fiveArr3[0]=0;
				fiveArr3[1]=2;
				return fiveArr3;
			case 5:
				int[] fiveArr5=new int[2];
				fiveArr5[0]=3;
				fiveArr5[1]=0;
				return fiveArr5;
			case 6:
				int[] fiveArr6=new int[3];
				fiveArr6[0]=0;
				fiveArr6[1]=1;
				fiveArr6[2]=2;
				return fiveArr6;
			case 8:
				int[] fiveArr8=new int[3];
				fiveArr8[0]=2;
				fiveArr8[1]=0;
				fiveArr8[2]=3;
				return fiveArr8;
			case 9:
				int[] fiveArr9=new int[4];
				fiveArr9[0]=0;
				fiveArr9[1]=1;
				fiveArr9[2]=2;
				fiveArr9[3]=3;
				return fiveArr9;
			default:
				return null;
			}
		case LINE :
			int[] sixArr=new int[6];

			// Two rows: 1 gives 1–6 and 11 gives 31–36.
			sixArr[0] = 3 * betpos - 2;
			sixArr[1] = 3 * betpos - 1;
			sixArr[2] = 3 * betpos;
			sixArr[3] = 3 * betpos + 1;
			sixArr[4] = 3 * betpos + 2;
			sixArr[5] = 3 * betpos + 3;
			return sixArr;
			
		case DOZEN :
			// Positions 1, 2 and 3 give 1–12, 13–24 and 25–36.
			switch(betpos){
			case 1:
				int[] twelveArr=new int[12];
				for (int i=0; i<12; i++){
					twelveArr[i]=i+1;
				}
				return twelveArr;
			case 2:
				int[] twelveArr1=new int[12];
				int k=1;
				for (int i=0; i<12; i++){
					twelveArr1[i]=(12+k);	
					k++;
				}
				return twelveArr1;
			case 3:
				int[] twelveArr2=new int[12];
				int m=1;
				for (int i=0; i<12; i++){
					twelveArr2[i]=(24+m);
					m++; 
				}
				return twelveArr2;
			default:
				return null;
			}
			
		case COLUMN :
			// Column c holds 3i+c for i from 0 to 11, so column 1 is 1,4,…,34.
			switch(betpos){
			case 1:
				int[] eighteenArr1=new int[12];
				for(int i=0; i<12; i++){
					eighteenArr1[i]=3*i+1;
				}
				return eighteenArr1;
			case 2:
				int[] eighteenArr2=new int[12];
				for (int i=0; i<12; i++){
					eighteenArr2[i]=3*i+2;
				}
				return eighteenArr2;
			case 3:
				int[] eighteenArr3=new int[12];
				for (int i=0; i<12; i++){
					eighteenArr3[i]=3*i+3;
				}
				return eighteenArr3;
			default:
				return null;
			}
		default:
			return null;
		}
	}

    /// <summary>
    /// @ return type double betAmt
    /// </summary>
    public override double BetAmt()
    {
        return betAmt;
    }
    /// <summary>
    /// @ return type bool bIsTableMaxBetLimit
    /// </summary>

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }
    /// <summary>
    /// @ return type bool bIsWheelRotating
    /// </summary>
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
