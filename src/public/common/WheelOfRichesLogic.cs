/*
 * Runs one wheel betting table over an Sfs2X server connection. Chip clicks on bet regions add
 * entries to allBets, the bet objects sent to the server, and to allBetsInfo, the placed chip
 * visuals. The two lists stay index-aligned, and each chip is charged at once against a locally
 * tracked balance. A spin sends allBets as an "MD" extension request. The "MR" reply starts the
 * wheel and records the stop number, win, server balance and any free-spin or bonus award. When
 * the wheel stops, CheckIfWheelHasStop either shows the win through SetWinAmount or opens the
 * free-spin or bonus screen, which later calls back into OnFreeSpinsStop or SetWinAmount. After a
 * round, the bets stay on the table in a rebet state until Rebet, Double, a new chip or a removal
 * charges or clears them.
 */
using System;
using Sfs2X;
using Sfs2X.Core;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Logging;
using Sfs2X.Util;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// totalBet, allBets, allBetsInfo, betAmt, prevBetTotal, bIsWheelRotating, sfxServer and the key
/// names betType, betPosition, betAmount and maxbetlimit are members of WheelOfRichesGameManager;
/// the methods here read and write them as shared state.
/// </summary>
public class WheelOfRichesLogic : WheelOfRichesGameManager
{
	public WheelOfRichesSpin baseWheel;
	public Button spinButton, clearButton, rebetButton, doubleButton, redoButton, undoButton;

	public Transform alertBox;
	public Transform winScreen;

	public Text lastWin, winLabel, previousResultsLabel, balanceLabel, playerIDLabel, HandIdLabel,LblMessage;

	WheelOfRichesResults results;

	public AudioClip clickSound;

	public Button RefreshButton;

	//Table Manager Script Variables

	public GameObject m_tCloseCam;
	public GameObject m_gChipOutLine;

	public GameObject RulesWindow;
	public GameObject HistoryWindow;
	public Text LblWinningHand;
	public Text m_lPlayLabel,m_lWonLabel,m_lNoLabel;
	public Text LbHandId;
	public Button Historybutton, Rulesbutton;
	public Image spriteTitle;
	public Image freeSpinsTitle;
	public Image background;

	public WheelOfRichesBonusLogic BonusLogic;
	public WheelOfRichesFreeSpinsLogic FreeSpinsLogic;
	public Image widgetFreeSpinsRemaining;

	/// <summary>
	/// Full balance as received, before it is split into dBalance and fractdBalance.
	/// </summary>
	double double_dBalance;

	/// <summary>
	/// Whole-number part of the balance, kept as a double. Chips are deducted from this value and
	/// every affordability check compares against it, so the fractional part is never staked.
	/// </summary>
	double dBalance;
	/// <summary>
	/// Fractional remainder, added back only for display; for 250.75 this holds 0.75 while dBalance
	/// holds 250.
	/// </summary>
	double fractdBalance;


	// Local Bet Container List

	public Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>> dictBetRegions;

	/// <summary>
	/// Balance from the server's "realchips" field, held until SetWinAmount applies it after the
	/// wheel stops.
	/// </summary>
	double arrivedBalance=0d;
	bool individualMaxFlag=false,totalMaxFlag=false;
	public bool IsReady { get;  set; }
	public bool IsRefreshChips { get { return isRefreshChips; } }
	/// <summary>
	/// Set when a "refreshChips" message is handled; while it is true, spin, clear, rebet, double,
	/// history and rules all refuse with "Accept Refresh Amount".
	/// </summary>
	bool isRefreshChips=false;
	/// <summary>
	/// True once a round has ended and its bets are still on the table, not yet charged again; new
	/// chips and spins are refused until Rebet, Double or a removal clears it.
	/// </summary>
	bool bIsRebetNSpinOn = false;
	/// <summary>
	/// Balance carried by a "refreshChips" message that arrived mid-spin; SetWinAmount uses it
	/// instead of arrivedBalance.
	/// </summary>
	double tempDBalance = 0;
	/// <summary>
	/// Running total of refresh amounts, added to dBalance when the player accepts via
	/// RefreshChips.
	/// </summary>
	double refreshAmt = 0d;
	/// <summary>
	/// True after the first refresh of a batch has started the blinking button; later refresh
	/// messages only add to refreshAmt.
	/// </summary>
	bool isRefreshTaken = false;

	/// <summary>
	/// Objects tagged "Disable" whose child buttons are switched off while the History or Rules
	/// window is open.
	/// </summary>
	GameObject[] m_gDisableClick;
	public bool IsRebet { get { return bIsRebetNSpinOn; } }

	private void Awake()
	{
		
		// Built in Awake so the dictionary exists before any Start method in the scene runs and
		// before regions register through OnBetRegionCreated.
		dictBetRegions = new Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>>();
	}
    /// <summary>
    /// Stays 0 until the first history row is written; from then on each row is preceded by an
    /// extra blank line in every column.
    /// </summary>
    int flag = 0;
	/// <summary>
	/// Running row number shown in the history's first column.
	/// </summary>
	int count = 0;
	string R1 = null;
	string R2 = null;
	string R3 = null;
	bool isWindowOpened = false;
	/// <summary>
	/// "0" means no hand id; SetWinAmount writes a history row only when a real id was received.
	/// </summary>
	string handId="0";

	protected int numWheelStopMoving;
	AudioSource audioSrc;
	/// <summary>
	/// True while the History or Rules window is open, so the other window cannot be opened on top
	/// of it.
	/// </summary>
	bool isDirty;
	/// <summary>
	/// Remembers whether Spin was clickable when a window opened, so closing the window restores
	/// Clear, Double and Spin only in that case.
	/// </summary>
	bool spinflag;
	bool bFreeSpins;
	/// <summary>
	/// True from OnFreeSpinsStop until SetWinAmount sees freeSpinsRemaining reach 0, covering the
	/// automatic free-spin sequence.
	/// </summary>
	bool bfsWheel;
	int freeSpinsRemaining;
	int freeSpinsResult;
	double freeSpinsWinAmt;
	bool bBonus;
	/// <summary>
	/// Makes AppendPrevResult record each round's result once; every "MR" or "MRFS" response resets
	/// it to false.
	/// </summary>
	bool clr;
	/// <summary>
	/// Set by SendBetInfo and cleared by "MR"; while set, "refreshChips" messages are ignored.
	/// </summary>
	bool isWaitingForResponse;
	/// <summary>
	/// True while an alert or the win screen is showing; temporary alerts raised meanwhile are
	/// dropped.
	/// </summary>
	bool bMsgDirty;
	public string num = "0";
	string winAmt = "0";
	/// <summary>
	/// False from StartWheelRotation until the table changes. False means the chips on the table
	/// were paid for the previous spin and have not been charged for the next one.
	/// </summary>
	bool bIsnewBet = true;
	string loadLevelLabel = "WheelOfRiches";
	double minBetAmount = 2d;
	/// <summary>
	/// Newest result first; only the first six are displayed, and entries are never removed.
	/// </summary>
	LinkedList<string> prevResults = new LinkedList<string>();
	string bonusValue = string.Empty;

	/// <summary>
	/// Stop number received from the server; HistoryContent replaces it with a readable label when
	/// it contains "37" or "38".
	/// </summary>
	public string WoR_Result { get; set; }
	public string m_sWon { get; set; }

	protected override void Start()
	{

		
		// Any exception from the resolution change is swallowed so Start continues.
		try
		{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);

		}catch(Exception){
		}
		results =  GetComponent<WheelOfRichesResults> ();

		// Requires an object tagged "NetworkManager" in the scene; Start fails here without one.
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

		audioSrc = GetComponent<AudioSource>();

		sfxServer = networkManager.SfxServer;

		// All extension responses reach OnGameMoveResponse, which filters by "cmd"; OnDestroy
		// removes the listener.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));
		// Default table limit, replaced when a "betdetails" message supplies "maxbet".
		maxTotalBetLimit = 45000d;

		allBets = new SFSArray ();
		allBetsInfo = new List<WheelOfRichesGameManager.betInfo> ();

		//Window Handling



		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");



		HistoryWindow.SetActive(false);
		RulesWindow.SetActive(false);
		BonusLogic.gameObject.SetActive(false);

		FreeSpinsLogic.gameObject.SetActive(false);
		freeSpinsTitle.gameObject.SetActive(false);
		widgetFreeSpinsRemaining.gameObject.SetActive(false);


		alertBox.gameObject.SetActive(false);


		RefreshButton.GetComponent<Image> ().color = Color.green;
		RefreshButton.gameObject.SetActive (false);


		// One shared try block: if any of these steps throws, the remaining ones are skipped
		// silently.
		try{
			rebetButton.gameObject.SetActive(false);
			spinButton.interactable = false;
			EnableClearButton(false);
			EnableDoubleButton(false);

			undoButton.gameObject.SetActive(false);
			redoButton.gameObject.SetActive(false);

			audioSrc.clip = clickSound;

		}
		catch(Exception)
		{
			
		}
		playerIDLabel.text = networkManager.userID;

		HandIdLabel.text = string.Empty;

		StartCoroutine (GetBalance ());

		previousResultsLabel.text = string.Empty;


		IsReady = true;


	}

	/// <summary>
	/// Groups regions by bet type, creating the list the first time a type is seen. A region
	/// registered twice is added twice.
	/// </summary>
	public void OnBetRegionCreated(WheelOfRichesBetRegion region)
	{
		List<WheelOfRichesBetRegion> regions;
		if(!dictBetRegions.TryGetValue(region.betType, out regions))
		{
			regions = new List<WheelOfRichesBetRegion>();
			dictBetRegions.Add(region.betType, regions);
		}
		regions.Add(region);
	}
	private void OnDestroy()
	{
		// A new delegate over the same instance and method compares equal, in C#, to the one added
		// in Start.
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));
	}
 
	/// <summary>
	/// Appends one row across five parallel column labels. Every branch adds to each column so the
	/// rows stay aligned.
	/// </summary>
	public void HistoryContent()
	{
		
		if (flag != 0) {
			LbHandId.text += "\n";
			LblWinningHand.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
		}

		// Numbered row for a normal round or the round that awarded free spins. The Won column
		// shows "-" while free spins remain, because that win is shown once they finish.
		if (!bfsWheel || bFreeSpins) {
			count ++;
			m_lNoLabel.text += "\n" + count;
			LbHandId.text += "\n" + handId;
			m_lPlayLabel.text += "\n" +totalBet;

			if(!bFreeSpins)
				m_lWonLabel.text += "\n" +m_sWon;
			else if(freeSpinsRemaining > 0)
				{
					m_lWonLabel.text += "\n-";
				}
			else
				m_lWonLabel.text += "\n" +m_sWon;

		}
		else 
		{
			// Row for an individual automatic free spin: only the result and win are filled, and
			// the stake column shows "-".
			m_lNoLabel.text += "\n";
			LbHandId.text += "\n";
			m_lWonLabel.text += "\n" +m_sWon;
			m_lPlayLabel.text += "\n-";
		}
		// A Contains check, so any result string containing these digits is relabelled.
		if(WoR_Result.Contains("37"))
			WoR_Result="Free Spins: "+freeSpinsRemaining;
		else if (WoR_Result.Contains("38"))
			WoR_Result="Bonus: x"+bonusValue;
		LblWinningHand.text += "\n" +WoR_Result;
        flag = 1;



	}

	/// <summary>
	/// Refused while another window is open or a refresh is pending; spinflag records the Spin
	/// state so closing can restore it.
	/// </summary>
	public void ShowHistory()
	{
		if (isDirty)
			return;

		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		isDirty = true;

		if (spinButton.IsInteractable ()) {
			spinflag = true;
		}
		else {
			spinflag = false;
		}
		DisplayHistory (true);

	}

	public void HideHistory()
	{
		DisplayHistory (false);
		isDirty = false;
	}



	/// <summary>
	/// In the rebet state only the Rebet button is hidden and shown. Otherwise Clear, Double and
	/// Spin are turned off on open, and turned back on at close only if spinflag was true.
	/// </summary>
	void DisplayHistory(bool bShow)
	{
		HistoryWindow.SetActive(bShow);

		if (bIsRebetNSpinOn) {
			rebetButton.gameObject.SetActive (!bShow);
		} else if (bShow || spinflag) {
			EnableClearButton (!bShow);
			EnableDoubleButton (!bShow);
			spinButton.interactable = !bShow;
		}


		EnableRulesButton (!bShow);
		SetClickButtons(!bShow);
		// Blocks the C and D keyboard shortcuts in FixedUpdate while the window is open.
		isWindowOpened = bShow;

	}


	public void ShowRules()
	{
		if (isDirty)
			return;
		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		isDirty = true;
		if (spinButton.IsInteractable ()) {
			spinflag = true;		
		}
		else {
			spinflag = false;		
		}
		DisplayRules (true);


	}

	public void HideRules()
	{
		DisplayRules (false);    
		isDirty = false;      
	}

	/// <summary>
	/// Same handling as DisplayHistory, except that it toggles the History button instead of Rules.
	/// </summary>
	void DisplayRules(bool bShow)
	{
		isWindowOpened = bShow;
		RulesWindow.SetActive(bShow);
		if (bIsRebetNSpinOn) {
			rebetButton.gameObject.SetActive (!bShow);
		} else if (bShow || spinflag) {  
			EnableClearButton (!bShow);
			EnableDoubleButton (!bShow);
			spinButton.interactable = !bShow;
		}
		EnableHistoryButton (!bShow);
		SetClickButtons (!bShow);

	}

	/// <summary>
	/// Sets Button.enabled rather than interactable, so these buttons ignore clicks without
	/// switching to their disabled look.
	/// </summary>
	void SetClickButtons(bool bEnable)
	{
		foreach (GameObject m_gObject in m_gDisableClick) {
						Button[] m_tButton = m_gObject.GetComponentsInChildren<Button>();
						foreach (Button m_gButton in m_tButton) {
								m_gButton.enabled = bEnable;
						}
				}
	}

	/// <summary>
	/// Sets the displayed balance from networkManager.DRealChips, then yields once and ends.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time = 0.0f;
		time += Time.deltaTime;
		SetBalanceAmout (networkManager.DRealChips);  
		yield return null;
	}

	/// <summary>
	/// Splits a balance into whole and fractional parts. For 250.75: dBalance 250, fractdBalance
	/// 0.75, label "250.75".
	/// </summary>
	void SetBalanceAmout(double _balanceAmt)
	{
		double_dBalance = _balanceAmt;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);
	}

	/// <summary>
	/// Runs every physics step: a connection check, C for clear and D for double. Enter goes to
	/// SendBetInfo, which applies its own guards.
	/// </summary>
	void FixedUpdate()
	{
		checkNetwork ();                        

		if (Input.GetKeyDown (KeyCode.C) && !isWindowOpened && IsReady && clearButton.gameObject.active)       

			ClearAllBet ();

		if (Input.GetKeyDown (KeyCode.D) && !isWindowOpened && IsReady && doubleButton.gameObject.active) 

			DoubleBet ();

		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))               

			SendBetInfo ();
		
	}


	/// <summary>
	/// While disconnected, shows a persistent alert and asks the network manager to reload the
	/// login screen, on every step.
	/// </summary>
	void checkNetwork()
	{
		if (!sfxServer.IsConnected) {                  
			ShowAlert ("Please Wait Network is not Responding", false);
			networkManager.reLoadLoginScreen ();
		}
	}
	/// <summary>
	/// Same as checkNetwork without testing the connection; used when an "MR" result cannot be
	/// read.
	/// </summary>
	void checkNetwork1()
	{                                                  
		ShowAlert ("Please Wait Network is not Responding", false);
		networkManager.reLoadLoginScreen ();
	}
	IEnumerator reLoadLoginScreen()
	{
		yield return new WaitForSeconds (3);
		ShowAlert ("ReLogin Again", true);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Every check runs and each failure calls ShowAlert. Because a temporary alert is dropped
	/// while another shows, the user sees the first failing check's message. Example: minBet 5,
	/// nothing staked, chip 1 gives 0+1 &lt; 5, so "Minimum play amount is 5".
	/// </summary>
	bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool isValid = true;

	 	if (totalBet >= maxTotalBetLimit)
		{
			ShowAlert ("Total Max Bet Limit Reached!");
			isValid = false;
		}
		if (betAmt > dBalance)
		{
            ShowAlert("Insufficient Balance To Place Bet");
			isValid = false;
		}
		if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
		{
			if(dBalance<minBet)
                ShowAlert("Insufficient Balance To Place Bet");               
			else
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position");
			isValid = false;
		}
		// Compares only what is already staked; a chip that would overshoot the maximum is handled
		// later by CheckForOverrideBet.
		if (getBetAmtOnPos(bettype, betpos) >= maxBet)
		{
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position");
			isValid = false;
		}

		return isValid;
	}

	/// <summary>
	/// Sums every entry matching both position and type. Chips on an occupied position are merged
	/// into its entry, so usually at most one entry matches.
	/// </summary>
	double getBetAmtOnPos(int bettype,string betPos)
	{
		double betAmt = 0.0d;
		SFSObject so = new SFSObject ();
		for (int i = 0; i < allBets.Size(); ++i) {

			 so = (SFSObject)allBets.GetSFSObject (i);

			if (betPos == so.GetUtfString (betPosition) && bettype == so.GetInt(betType)) {

				betAmt += so.GetDouble (betAmount);
			}

		}
		return betAmt;
	}

	/// <summary>
	/// Places the currently selected chip (betAmt) on a region after validation, charging it to the
	/// balance. An occupied position is merged through CheckForOverrideBet instead of getting a
	/// second chip.
	/// </summary>
	public void AddSFSBetObject(WheelOfRichesBetRegion betRegion)
	{
		// case where User has clicked on REBET button

		if (bIsRebetNSpinOn) {
			ShowAlert ("Please Click on Rebet button");
			return;
		}

		if (!checkValidness (betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
			return;

		// First chip after a finished round. If the balance still covers prevBetTotal, the old
		// bets stay and are charged now; otherwise checkNclearRebet empties the table first.
		if (!bIsnewBet) {      

			if (checkNclearRebet ()) {        
				totalBet = prevBetTotal;
				dBalance -= totalBet;

			}
			prevBetTotal = 0;
			bIsnewBet = true;
			bIsRebetNSpinOn = false;

		}
		// A chip larger than the region's maximum is rejected outright.
		double betChipValue = betAmt;
		if (betChipValue > betRegion.maxBetLimit) {
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position");
			betChipValue = betRegion.maxBetLimit;
			return;
		}

		// A chip worth more than the balance is replaced by the whole balance if the position
		// total would then exceed the minimum. Example: balance 3, chip 5, minimum 2, nothing
		// staked: 0+3 > 2, so 3 is placed.
		if (betChipValue > dBalance) {
			if(getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos)+dBalance > betRegion.minBetLimit)
				
					betChipValue = dBalance;				
				else{
				ShowAlert ("Insufficient balance to play");
				return;
				}
		}
		// A true result means the existing entry was updated or the chip was refused, and balance
		// and labels are already handled.
		if (CheckForOverrideBet (betRegion.BetPos, betRegion.BetTypeNumber, betChipValue, betRegion.maxBetLimit)) {
			return;
		}

		if (totalBet + betChipValue  > maxTotalBetLimit) {
			ShowAlert ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
			return;
		}


		totalBet += betChipValue;
		totalBetLabel.text = totalBet.ToString ();

		dBalance -= betChipValue;

		balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);

        // New chip visual parented to the region, so destroying the region's chips or the region
        // itself removes it.
        Transform chipInstance = (Transform)Instantiate(chipPlacedPrefab);
		chipInstance.localScale = new Vector3(0.7f,0.7f,0.7f);
		chipInstance.SetParent(betRegion.transform);
		chipInstance.position = betRegion.transform.position;

		chipInstance.localScale = new Vector3 (0.45f, 0.45f, 0.0f);

		Text chipTextMin = chipInstance.GetComponentInChildren<Text> ();
		chipTextMin.text = betChipValue.ToString ();
		// Both lists receive the bet at the same index. CheckForOverrideBet, RemoveBet and
		// DoubleBet rely on index i meaning the same bet in each.
		allBetsInfo.Add(new WheelOfRichesGameManager.betInfo(chipInstance,betRegion.maxBetLimit,betChipValue.ToString(),(int)betRegion.betType,betRegion.BetPos));

		SFSObject obj = new SFSObject ();

		obj.PutInt (betType, betRegion.BetTypeNumber);
		obj.PutUtfString (betPosition, betRegion.BetPos);
		obj.PutDouble (betAmount, betChipValue);
		obj.PutInt (maxbetlimit, betRegion.maxBetLimit);

		allBets.AddSFSObject (obj);

		try{
			audioSrc.clip = clickSound;
			audioSrc.Play ();
		}catch(Exception){  }

		// The first chip of a bet enables Spin, Clear and Double and swaps the Rebet button for
		// Double.
		if (!spinButton.IsInteractable ()) {
			spinButton.interactable = true;
			if (rebetButton.gameObject.activeSelf) {
				rebetButton.gameObject.SetActive (false);
				doubleButton.gameObject.SetActive (true);
			}

			EnableClearButton (true);
			EnableDoubleButton (true);
		}
	}

	/// <summary>
	/// Merges a chip into an existing entry for the same position and type. It returns true whether
	/// it merged or refused, and false only when no entry matches, so the caller creates a new
	/// chip.
	/// </summary>
	bool CheckForOverrideBet(string _betPos,int _betType, double amt, int _maxBet)
	{
		double tempAmt = 0;
		individualMaxFlag=false;
		totalMaxFlag=false;
		double totalBetTemp=totalBet;
		SFSObject tmp = new SFSObject ();
		for (int i = 0; i < allBets.Size (); ++i) {
			tmp = (SFSObject)allBets.GetSFSObject (i);

			double actBetAmt = tmp.GetDouble (betAmount);

			if (_betPos == tmp.GetUtfString (betPosition)  && _betType == tmp.GetInt (betType)) {
				// Refused when the position already sits exactly at its maximum or the table limit
				// flag is set.
				if (actBetAmt == _maxBet || bIsTableMaxBetLimit) {
					ShowAlert ("Max Bet Limit Reached!");

					return true;
				}

				// tempAmt1 keeps the chip value while amt becomes the new position total.
				double tempAmt1=amt;
				amt += actBetAmt;

				// Example: totalBet 100 with 40 on this position and a 10 chip gives amt 50; the
				// test is 50+100 against the limit.
				if ((amt+totalBetTemp) > maxTotalBetLimit) {   
					ShowAlert ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				
				if (amt > maxTotalBetLimit) {
					ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				if (amt > _maxBet) {
					ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");

					return true;
				}

				totalBetTemp += tempAmt1;
				if (totalBetTemp > maxTotalBetLimit) {
					if (!individualMaxFlag) {
						tempAmt=_maxBet-totalBet;
						amt = tempAmt + actBetAmt;
						}
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else{
					totalBet = totalBetTemp;
				}
						if (individualMaxFlag){
						dBalance -= tempAmt1;
					}
				  else if(totalMaxFlag){
						dBalance -= tempAmt;
						amt = amt;
					}
					else{
						dBalance -= tempAmt1;
					}
				balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance+fractdBalance);

				totalBetLabel.text = string.Empty + totalBet.ToString ();
				// Index i addresses the same bet in allBetsInfo, so the existing chip is
				// relabelled with the merged total and the stored amount is overwritten.
				Transform tchipInstance = allBetsInfo [i].chipsPlaced;
				Text chipTextMin = tchipInstance.GetComponentInChildren<Text> ();

				chipTextMin.text = amt.ToString ();
				allBets.GetSFSObject (i).PutDouble (betAmount, amt);


				try{
					audioSrc.clip = clickSound;
					audioSrc.Play ();
				}catch(Exception){  }


				return true;
			}

		} //for
		return false;
	}

	/// <summary>
	/// Dispatches server extension responses by "cmd"; most branches act only while the
	/// "WheelOfRiches" scene is loaded.
	/// </summary>
	protected override void OnGameMoveResponse (BaseEvent evt) 
	{
		

		string cmd =(string) evt.Params ["cmd"];


		ISFSObject dt = (SFSObject)evt.Params ["params"];

		switch (cmd) {

		case "MR":
				
			if(Application.loadedLevelName == loadLevelLabel){
				
				
				isWaitingForResponse = false;
				// The wheel starts turning before the stop number is read, and
				// DestFinalWheelPosition then sets where it will stop.
				StartWheelRotation ();

				try{
					// Any id other than "0" is stored; a missing key is swallowed and keeps the
					// previous id.
					string t = dt.GetUtfString("handid");
					if (t != "0") {
						handId = t;
					}else
						handId="0";
				}catch (Exception){
				}

				try{
					// A missing or non-numeric result is treated as a network failure through
					// checkNetwork1.
					string roulettePos = dt.GetUtfString ("wheelresult");

					string comment = dt.GetUtfString("comment");

					if (roulettePos != null) { 
						DestFinalWheelPosition (roulettePos);
					}

				}catch(Exception){
					checkNetwork1 ();
				}

				winAmt = dt.GetUtfString("winamount");				

				try{
					arrivedBalance = double.Parse(dt.GetUtfString("realchips"));
				}catch(Exception){           
					dBalance = -1;
				}

				// A free-spin award sets IsReady false, blocking new spins until SetWinAmount ends
				// the free-spin sequence.
				try{
					bFreeSpins = dt.GetBool ("freespin");
					if (bFreeSpins) {
						IsReady = false;
						freeSpinsRemaining = dt.GetInt ("freespincount");
					}
				} catch (Exception) {
				}

				// A bonus likewise holds IsReady false until SetWinAmount closes the bonus screen.
				try{
					bBonus = dt.GetBool ("bonus");
					if (bBonus) {
						IsReady = false;
						bonusValue = dt.GetUtfString ("bonusvalue");
					}
				} catch (Exception) {
				}

			// Lets AppendPrevResult record this round's result once.
			clr=false;

			}
			break;

		case "MRFS":
			if(Application.loadedLevelName == loadLevelLabel){


				try{

					// Free-spin results are used only while spins remain; otherwise the message is
					// ignored.
					if(freeSpinsRemaining > 0){
					string freeSpinResult = dt.GetUtfString("freespinresult");
					freeSpinsResult = int.Parse(freeSpinResult);

					DestFinalWheelPosition(freeSpinResult);

					string freeSpinWinAmt = dt.GetUtfString("freespinwin");
					freeSpinsWinAmt = double.Parse(freeSpinWinAmt);
					winAmt = freeSpinWinAmt;
					arrivedBalance = double.Parse(dt.GetUtfString("realchips"));
					 // A pending refresh is dropped, so SetWinAmount applies this response's
					 // realchips value.
					 if (isRefreshChips)
					{
						tempDBalance = 0;
						isRefreshChips = false;
						refreshAmt = 0;
					}

					// FreeSpinsRotation keeps spinning while this count is above 0.
					int remFreeSpins = (int) dt.GetInt("remainingspins");
					freeSpinsRemaining = remFreeSpins;

					if (widgetFreeSpinsRemaining.gameObject.activeSelf) {
						widgetFreeSpinsRemaining.GetComponentInChildren<Text>().text = "Free Spins Remaining: " + freeSpinsRemaining;
					}

					FreeSpinsLogic.SetFreeSpinsResult(freeSpinsResult, freeSpinsWinAmt, freeSpinsRemaining);
					clr = false;

					}
				}catch(Exception){

				}
			}
			break;

		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel && !isWaitingForResponse)
			{

				isRefreshChips = true;            
				// During a spin or a free-spin or bonus sequence, the refreshed balance is stored
				// for SetWinAmount instead of being applied now.
				if (bIsWheelRotating || !IsReady)
				{
					tempDBalance = dt.GetDouble("realchips");
				}
				else if (!isRefreshTaken)
				{					
					 
				try{
					// The first refresh outside a spin starts the blinking Refresh button for the
					// player to accept.
					refreshAmt = dt.GetDouble("refreshAmount");
					strtBlinkRefresh();				
					isRefreshTaken = true;  
				}catch(Exception){
				}
				}
				else
				{ 
					// Later refreshes before acceptance add to the pending amount.
					double refAmtTemp = dt.GetDouble("refreshAmount");
					refreshAmt += refAmtTemp;
				}
			}
			break;

		case "comment":
			string [] resultkeys =dt.GetKeys();
			break;

		case "PAYOUT":

			if (Application.loadedLevelName == loadLevelLabel) {
				try{
				string s_paystraight = dt.GetUtfString ("straight");
				
				string s_paysplit = dt.GetUtfString ("split");
				
				string s_paysonerow = dt.GetUtfString ("onerow");
				
				string s_paystworow = dt.GetUtfString ("tworow");
				
				string s_paycorner = dt.GetUtfString ("corner");
				
				string s_paycolumns = dt.GetUtfString ("column");
				
				string s_payevenodd = dt.GetUtfString ("evenodd");
				
				string s_payredblack = dt.GetUtfString ("redblack");
				
				string s_paydozens = dt.GetUtfString ("dozen");
				}catch(Exception){
					
				}
			}
				break;

		case "betdetails":

			if (Application.loadedLevelName == loadLevelLabel) {
				try{
				string s_minBet=dt.GetUtfString ("minbet");
				string s_maxBet=dt.GetUtfString ("maxbet");
				string s_maxStraightBet=dt.GetUtfString ("maxstraightbet");
				string s_maxCornerBet=dt.GetUtfString ("maxcornerbet");
				string s_minRowBet=dt.GetUtfString ("minrowbet");
				string s_maxRowsBet=dt.GetUtfString ("maxrowsbet");
				string s_maxOddEvenBet=dt.GetUtfString ("maxoddevenbet");
				string s_maxDiamondsBet=dt.GetUtfString ("maxdiamondsbet");
				string s_maxHalfsBet=dt.GetUtfString ("maxhalfsbet");
				// Only "maxbet" is applied; if any read fails, the previous limit stays.
				maxTotalBetLimit = Double.Parse(s_maxBet);
				}catch(Exception){
					
				}
			}
				break;
				
			case "COLORS":
				
				break;
		}	
	}

	/// <summary>
	/// Sends the whole allBets array under "MDOS" as an "MD" request to the last joined room.
	/// </summary>
	public override void SendBetDetails()
	{                               

		SFSObject outParams = new SFSObject ();
		outParams.PutSFSArray ("MDOS", allBets);
		sfxServer.Send (new ExtensionRequest ("MD", outParams, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Uses the same "MD" command, but the array holds one object flagged "freespin" instead of the
	/// bets.
	/// </summary>
	void sendFreeSpinsDetail()
	{

		SFSArray arr = new SFSArray ();
		SFSObject tmp = new SFSObject ();
		tmp.PutBool ("freespin", true);
		arr.AddSFSObject (tmp);

		SFSObject outParams = new SFSObject ();
		outParams.PutSFSArray ("MDOS", arr);
		sfxServer.Send (new ExtensionRequest ("MD", outParams, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Called with the number of free spins awarded. With spins, it writes the awarding round's
	/// history row and starts the automatic loop; with none, it shows the win directly.
	/// </summary>
	public void OnFreeSpinsStop(int spinsCount)
	{


		FreeSpinsLogic.gameObject.SetActive(false);
		// Set before HistoryContent while bFreeSpins is still true, so the row is numbered and its
		// Won column shows "-".
		bfsWheel = true;


		if (spinsCount > 0) {
			HistoryContent ();
			FreeSpinsLogic.ActivateFreeSpins(false, 0);
			freeSpinsTitle.gameObject.SetActive(true);
			widgetFreeSpinsRemaining.gameObject.SetActive(true);
			widgetFreeSpinsRemaining.GetComponentInChildren<Text>().text = "Free Spins Remaining: " + freeSpinsRemaining;
			
			StartCoroutine(FreeSpinsRotation());
		}
		else{
		
			SetWinAmount();


		}
		// Cleared so that each automatic spin's stop goes through SetWinAmount in
		// CheckIfWheelHasStop.
		bFreeSpins = false;
	}

	/// <summary>
	/// Checked every frame; whenever the wheel is idle, it waits 2 s and starts the next free spin.
	/// It ends when "MRFS" reports no spins remaining.
	/// </summary>
	IEnumerator FreeSpinsRotation()
	{
		while (freeSpinsRemaining > 0) {


		if (!bIsWheelRotating){

		yield return new WaitForSeconds(2.0f);
		AppendPrevResult ();
		results.ClearBet ();
		lastWin.text = string.Empty;
		// Marked rotating before the request is sent, so the next frame does not start another
		// spin.
		bIsWheelRotating = true;
		sendFreeSpinsDetail();
		baseWheel.StartRotating();

		}yield return null;

		}

	}



	/// <summary>
	/// Throws on a non-numeric string; the "MR" handler catches this and treats it as a network
	/// failure.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos)
	{
		baseWheel.NumberToStop = int.Parse(r1Pos);
		WoR_Result = r1Pos;

	}
	/// <summary>
	/// Records the current results text once per round (clr) and redraws the history strip.
	/// </summary>
	void AppendPrevResult()
	{

		if (!clr) {
			prevResults.AddFirst (results.resultsLabel.text);

			previousResultsLabel.text = string.Empty;

			int count = 0;

			// Shows at most the six newest entries, joined with no separator. With eight stored,
			// entries one to six appear.
			foreach (string str in prevResults) {
				if (count < 6) {
					previousResultsLabel.text += str;
				}
				count++;
			}
			clr = true;
		}
	}


	/// <summary>
	/// Starts a spin. The guards run in order, and any failing one returns before the table is
	/// touched.
	/// </summary>
	public void SendBetInfo()
	{
		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		if (!IsReady)
			return;

		 if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }

		// Example: a total of 1 is refused because the minimum is 2.
		if (totalBet < minBetAmount) {
						ShowAlert ("Minimum bet amount is: " + minBetAmount); 
						return;
						}

		if (bIsRebetNSpinOn) {
						if (dBalance - totalBet >= 0) { 
								dBalance -= totalBet;
								balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);
						} else {
								ShowAlert ("Not Enough Balance!"); 
								return;
						}
				}


		// Silent returns: a spin already running, no chip selected, no chips placed, or balance
		// plus stake below the minimum.
		if (bIsWheelRotating || betAmt == 0 || (allBetsInfo.Count == 0) || (dBalance+totalBet < minBetAmount))
			return;

	
		AppendPrevResult ();

		results.ClearBet ();

		lastWin.text = string.Empty;
	
		// Both flags are set before the request, so a repeated Enter press returns early and
		// "refreshChips" is ignored until "MR" arrives.
		bIsWheelRotating = true;

		isWaitingForResponse = true;

		SendBetDetails ();

		spinButton.interactable = false;

		EnableClearButton(false);
		EnableDoubleButton(false);
		EnableHistoryButton(false); 
		EnableRulesButton(false);
	}

	/// <summary>
	/// Called when the "MR" reply arrives.
	/// </summary>
	public override void StartWheelRotation()
	{
		HideAlertBox ();
		bIsWheelRotating = true;
		baseWheel.StartRotating();

		// Marks the table bets as paid for this spin. The next chip, Double or Rebet charges
		// prevBetTotal again instead of refunding it.
		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	/// <summary>
	/// Selects a chip value. _chip is a 1-based index into betChips, and lastBetChip 0 means none
	/// selected yet.
	/// </summary>
	void AddChip(int _amt,int _chip)
	{
		betAmt = _amt;

		if (lastBetChip != 0)
		{
			betChips[lastBetChip-1].interactable = true;
		}
		lastBetChip = _chip;

		// The selected chip's button is made non-interactable to mark it; the previous selection
		// was re-enabled above. AddChip25 sets betAmt 25 and disables betChips[3].
		betChips[lastBetChip-1].interactable = false;
	}

	public void AddChip1()
	{
		AddChip(1,1);

	}
	public void AddChip5()
	{
		AddChip(5,2);

	}
	public void AddChip10()
	{
		AddChip(10,3);

	}
	public void AddChip25()
	{
		AddChip(25,4);

	}

	public void AddChip50()
	{
		AddChip(50,5);

	}
	public void AddChip100()
	{
		AddChip(100,6);

	}
	public void AddChip500()
	{
		AddChip(500,7);
	}

	/// <summary>
	/// Empties both bet lists and the chip visuals, returning the table to a fresh bet state.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
	
		int elem = allBets.Size();
		int startIndex = allBets.Size() - 1;
		// Removes from the end until the array is empty.
		while (allBets.Size() != 0)
		{
			allBets.RemoveElementAt(startIndex);
			startIndex = allBets.Size() - 1;
		}



		foreach (WheelOfRichesGameManager.betInfo element in allBetsInfo)
		{
			Destroy(element.chipsPlaced.gameObject);
		}


		allBetsInfo.Clear();
		// Refunds the stake only when it was charged for the coming spin; bets left over from a
		// finished round were already paid for.
		if (bIsnewBet) {        
            dBalance += totalBet;
            balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);	
		}

        // Saved before totalBet is zeroed.
        prevBetTotal = totalBet;

		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = string.Empty;
		
		lastWin.text = string.Empty;

		results.ClearBet();
		bIsRebetNSpinOn = false;
		spinButton.interactable = false;
		EnableClearButton(false);
		EnableDoubleButton(false);
		bIsnewBet = true;
	}

	/// <summary>
	/// Ends a round: shows the win, writes history, applies the balance, and closes any bonus or
	/// finished free-spin mode.
	/// </summary>
	public void SetWinAmount()
	{
		lastWin.text = winAmt;

		m_sWon = winAmt;

		// History is written only for rounds with a hand id.
		if (!handId.Equals("0")) {
			winLabel.text = winAmt;
			HandIdLabel.text = handId;
			HistoryContent();
		}
		else{
			winLabel.text = string.Empty;
			HandIdLabel.text = "-----";
		}

		// Example: "0" selects "MsgBox", while "12.5" selects "MsgBoxWon".
		if (double.Parse(winAmt) > 0) {
			winScreen.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("MsgBoxWon");
		} else {
			winScreen.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("MsgBox");
		}

		ShowTweenLabel (winLabel.text);

		// Uses the server balance from the last response, or the refreshed balance captured
		// mid-spin.
		if (!isRefreshChips)
				SetBalanceAmout (arrivedBalance);

		else
		{
			SetBalanceAmout (tempDBalance);
			tempDBalance = 0;
			isRefreshChips=false;
		}

		// Leaving bonus or finished free-spin mode sets IsReady back to true.
		if (bBonus ) {
			BonusLogic.gameObject.SetActive(false);
			bBonus = false;
			bonusValue = string.Empty;
			IsReady = true;
		}
		else if(bfsWheel && freeSpinsRemaining == 0 )
		{
			bfsWheel = false;
			freeSpinsTitle.gameObject.SetActive(false);
			widgetFreeSpinsRemaining.gameObject.SetActive(false);
			FreeSpinsLogic.ActivateFreeSpins(false, 0);
			IsReady = true;
		}

		// When ready, enters the rebet state: the bets stay on the table and must be charged again
		// through Rebet or Double.
		if (IsReady) {
			ActivateWoR(true);
			handId="0";
				bIsRebetNSpinOn= true;
				
			}
	}

	/// <summary>
	/// Runs from ResetWinScreen after the win screen closes.
	/// </summary>
	void ActivateMainWindow()
	{
		if (IsReady) {
			ActivateRebet();
			EnableWindows (true);
		}

	
	}

	void ActivateRebet()
	{

		rebetButton.gameObject.SetActive(true);
		doubleButton.gameObject.SetActive(false);
		//Rebet Situation Handling
		bIsRebetNSpinOn = true;


	}

	void ActivateWoR(bool bEnabled)
	{
		spriteTitle.gameObject.SetActive(bEnabled);
	}

	/// <summary>
	/// Handles a stop. A normal round shows its win; a free-spin or bonus award opens its own
	/// screen and defers the win until that finishes.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		bIsWheelRotating = false;

		if (!handId.Equals("0")) {
			HandIdLabel.text = handId;
		}

		// Automatic free spins have bFreeSpins false here, so each one's win is shown.
		if (!bFreeSpins && !bBonus) {
			SetWinAmount ();

		}
		EnableWoRWheel(false);

		if(bFreeSpins)
		{
			// Activate screen showing Free Spins with count bellow spin button
			ActivateWoR(false);
			FreeSpinsLogic.gameObject.SetActive(true);
			FreeSpinsLogic.ActivateFreeSpins(true, freeSpinsRemaining);
		} else if (bBonus) {
			
			ActivateWoR (false);
			BonusLogic.gameObject.SetActive(true);
			BonusLogic.SetBonusValue (bonusValue);
			BonusLogic.ActivateBonus (true);
		}


	}

	void EnableClearButton(bool bEnabled)
	{
		clearButton.gameObject.SetActive(bEnabled);
	}
	void EnableDoubleButton(bool bEnabled)
	{
		doubleButton.gameObject.SetActive(bEnabled);

	}
	/// <summary>
	/// Affects only an active button; it tints the first Image found on the button or its children.
	/// </summary>
	void EnableHistoryButton(bool bEnabled)
	{
		if (Historybutton.gameObject.activeSelf) {
			Historybutton.interactable = bEnabled;
			
			if (bEnabled) {
					Historybutton.GetComponentInChildren<Image>().color = Color.white;
			} else {
					Historybutton.GetComponentInChildren<Image>().color = Color.grey;
			}
		}
	}

	void EnableRulesButton(bool bEnabled)
	{
		if (Rulesbutton.gameObject.activeSelf) {
			Rulesbutton.interactable = bEnabled;
			if (bEnabled) {
						Rulesbutton.GetComponentInChildren<Image>().color = Color.white;
				} else {
						Rulesbutton.GetComponentInChildren<Image>().color = Color.grey;
				}
		}
	}
	void EnableWoRWheel(bool bEnabled)
	{
		EnableClearButton(bEnabled);
		EnableDoubleButton(bEnabled);
	}

	void EnableWindows(bool bEnabled)
	{
		EnableHistoryButton(bEnabled);  
		EnableRulesButton(bEnabled);
	}

	/// <summary>
	/// Returns true when the balance covers the previous stake so the bets can be replayed.
	/// Otherwise it clears the table, refunding nothing since bIsnewBet is false. Example: balance
	/// 20 against 30 clears.
	/// </summary>
	bool checkNclearRebet()
	{ 
		bool actualRebet = false;
		if (dBalance < prevBetTotal) {
			ClearAllBetOnTable ();
			AppendPrevResult ();     
		}
		else
			actualRebet = true;

		return actualRebet;	
	}

	/// <summary>
	/// Temporary alerts hide after 2 s and are dropped while any message shows. A non-temporary
	/// alert always replaces the current one and stays until HideAlertBox.
	/// </summary>
	public void ShowAlert(string msg, bool temp = true)
	{
		if (!bMsgDirty || !temp) {
						bMsgDirty = true;
						alertBox.gameObject.SetActive (true);
						alertBox.GetComponentInChildren<Text> ().text = msg;
						if (temp) {
								// Started by name so ShowTweenLabel can stop it with
								// StopCoroutine("HideAlert").
								StartCoroutine ("HideAlert");
						}
				}
	}
	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(2.0f);
		HideAlertBox ();
	}
	void HideAlertBox()
	{
		if (alertBox.gameObject.activeSelf) {
			alertBox.gameObject.SetActive (false);
			bMsgDirty = false;
		}
	}


	/// <summary>
	/// Replaces any showing alert with the win screen and keeps bMsgDirty set, so alerts raised
	/// meanwhile are dropped.
	/// </summary>
	public void ShowTweenLabel(string label)
	{
		if (bMsgDirty) {
			StopCoroutine ("HideAlert");
			HideAlertBox ();
		}
		bMsgDirty = true;
		winLabel.text = label;

		winScreen.gameObject.SetActive (true);

		StartCoroutine(ResetWinScreen());

	}

	/// <summary>
	/// The win screen closes after 2 s, and alerts are accepted again 0.3 s later.
	/// </summary>
	IEnumerator ResetWinScreen()
	{
		yield return new WaitForSeconds(2.0f);
		winScreen.gameObject.SetActive (false);
		if (IsReady) {
			ActivateMainWindow ();
		}
		yield return new WaitForSeconds (0.3f);
		bMsgDirty = false;
	}

	/// <summary>
	/// Removes the first entry matching type and position, from both lists at the same index.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{
		// Removing a bet ends the visible rebet state and re-enables Spin, Clear and Double.
		if (rebetButton.gameObject.activeSelf) {       
			rebetButton.gameObject.SetActive (false);
			doubleButton.gameObject.SetActive (true);
			spinButton.interactable = true;		
			EnableClearButton (true);
			EnableDoubleButton (true);
		}
		SFSObject obj = new SFSObject ();
		int n = 0;
		bool repeat = false;
		for (int i = 0; i < allBets.Size (); ++i) {
			obj = (SFSObject)allBets.GetSFSObject (i);

			if (obj.GetInt (betType) == _betType && obj.GetUtfString (betPosition) == _betPos) {
				// A bet placed this round is refunded.
				if(!bIsRebetNSpinOn){
					
					double betamt=(double)obj.GetDouble (betAmount);
					totalBet -=betamt;
					totalBetLabel.text = string.Empty + totalBet;
					dBalance += betamt;
				}
				else{
					

					double betamt=(double)obj.GetDouble (betAmount);
					totalBet -=betamt;
					
					// Leftover bets from a finished round: the bets that remain are charged now,
					// and the removed one is not. Example: 30 staked with 10 here leaves totalBet
					// 20, and dBalance falls by 20.
					if (!bIsnewBet) {
						prevBetTotal=0;
						dBalance -= totalBet;
						bIsnewBet=true;
						bIsRebetNSpinOn=false;
						
					}

					totalBetLabel.text = string.Empty + totalBet;
					prevBetTotal=totalBet;
				}
				balanceLabel.text = string.Empty +string.Format("{0:0.00}", dBalance + fractdBalance);
				Destroy (allBetsInfo [i].chipsPlaced.gameObject);
				n = i;
				repeat = true;		
				break;
			}

		
		}

		// Removing at n from both lists keeps them index-aligned.
		if (repeat) {
						allBets.RemoveElementAt (n);
						allBetsInfo.RemoveAt (n);
						
						if (bIsTableMaxBetLimit) {
								bIsTableMaxBetLimit = false;
						}
				}

		try{
			
			// When no bets remain, Spin, Clear and Double are disabled.
			if (allBets.Size() <= 0 ||  allBets == null ) {		
				spinButton.interactable = false;	
				EnableClearButton (false);
				EnableDoubleButton (false);
			}
		} 
		catch(Exception){
			
		}

	}

	/// <summary>
	/// Clears the table after the refresh and rebet guards.
	/// </summary>
	public void ClearAllBet()
	{
		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }

		// Proceeds unless the wheel is rotating and a response is awaited at the same time.
		if ((bIsWheelRotating == false) || (isWaitingForResponse == false)) {
						AppendPrevResult ();
						results.ClearBet ();
						ClearAllBetOnTable ();
				}
	}

	void AnimateChipClear()
	{
		
		StartCoroutine("WaitAndClear");

	}

	void RestorePreviousResults()
	{}
	IEnumerator WaitAndClear()
	{
		// A zero-length wait defers the clear until the coroutine resumes.
		yield return new WaitForSeconds(0.0f);
		ClearAllBetOnTable();
		
	}


	/// <summary>
	/// Replays the previous bets by charging totalBet again, making them a new bet for the next
	/// spin.
	/// </summary>
	public void Rebet()
	{
		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		lastWin.text = string.Empty;

		rebetButton.gameObject.SetActive(false);
		bIsRebetNSpinOn = false;

		if (!bIsWheelRotating) {
						if (dBalance - totalBet >= 0) {
								dBalance -= totalBet;

								// This format pads to two integer digits, so 5.5 shows "05.50"
								// where the other labels show "5.50".
								balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
								bIsnewBet = true;
								AppendPrevResult ();
								results.ClearBet ();
								bIsRebetNSpinOn = false;
								spinButton.interactable = true;	
								EnableClearButton (true);
								EnableDoubleButton (true);
						} else {

			ShowAlert("Insufficient Balance");       
								spinButton.interactable = false;
								EnableClearButton(false);		
								EnableDoubleButton (false);
								// bIsRebetNSpinOn is already false, so ClearAllBet does not
								// refuse; no refund follows because bIsnewBet is still false.
								ClearAllBet ();
								return; 
						}
				}
		HandIdLabel.text = string.Empty;
	}

	/// <summary>
	/// True when doubling any bet would exceed that bet's own maximum.
	/// </summary>
	public bool isAnyBetReachedMaxBet()
	{
		bool tempFlag;
		tempFlag = false;
		SFSObject tmp = new SFSObject ();

		for (int i = 0; (i < allBets.Size()) && (!tempFlag); ++i) {

			tmp = (SFSObject)allBets.GetSFSObject (i);

			double actBetAmt = tmp.GetDouble (betAmount);
			double temp2 = 0;
			temp2 = temp2 + tmp.GetInt (maxbetlimit);

			// Example: 30 with a maximum of 50 gives 60 > 50, so true. 25 with 50 gives 50, not
			// greater, so false.
			if(((actBetAmt*2)>temp2))
			{
				tempFlag = true;
			}
		}
		return tempFlag;
	}

	public void RedoBet()
	{
	}

	public void UndoBet()
	{}

	/// <summary>
	/// Doubles every bet in place, charging each added amount to the balance.
	/// </summary>
	public void DoubleBet()
	{
		if (bIsWheelRotating || isWaitingForResponse) {
			ShowAlert ("Please Wait");
			return;
		}
		if (isRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		 if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }

		// Requires the balance to cover one more copy of the current stake.
		if (dBalance - totalBet >= 0) {
			// Refused when the doubled total would reach the limit, including equality.
			if ((totalBet + totalBet) >= maxTotalBetLimit) {          //For Total Bet
				ShowAlert ("Double Bet Can't be done, due to Max Bet Limit ");      
				return;
			}


			if (isAnyBetReachedMaxBet ()) {
				ShowAlert ("Max Bet limit would be exceeded for one or more bets");  
				return;
			}
			// Leftover bets from a finished round are charged first, and only when the balance
			// strictly exceeds them.
			if(dBalance - totalBet > 0 && !bIsnewBet){
				dBalance-=totalBet;
			}
			bIsnewBet = true;
			AppendPrevResult ();
			results.ClearBet ();
			lastWin.text = string.Empty;
				//Rebet Situation Handling
			bIsRebetNSpinOn = false;
			
			SFSObject tmp = new SFSObject ();

			// Example: bets of 10 and 20 with balance 100 become 20 and 40, giving totalBet 60 and
			// balance 70.
			for (int i = 0; i < allBets.Size(); ++i) {
				tmp = (SFSObject)allBets.GetSFSObject (i);

				double actBetAmt = tmp.GetDouble (betAmount);


				if (totalBet >= maxTotalBetLimit) {
					ShowAlert ("Total Max Bet Limit Reached!");
					return;
				}

				// Bets already at their maximum are skipped with an alert.
				if (actBetAmt == allBetsInfo[i].maxBet) {
					ShowAlert ("Max Bet Limit Reached!");
				} else {

					double actBetAmtTemp = actBetAmt;

					// Reaching the maximum exactly caps the bet at the maximum and charges only
					// the difference.
					if ((actBetAmt + actBetAmt) >= allBetsInfo[i].maxBet) {

						actBetAmtTemp = allBetsInfo [i].maxBet - actBetAmt;
						totalBet += actBetAmtTemp;
						actBetAmt = allBetsInfo [i].maxBet;

						dBalance -=actBetAmtTemp;
						if (dBalance < 0) {
							return;
						}

						balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);
					} else {
						totalBet += actBetAmt;
						
						dBalance -= actBetAmt;
						if (dBalance < 0) {
							return;
						}
						
						balanceLabel.text = string.Empty + string.Format("{0:0.00}", dBalance + fractdBalance);
						actBetAmt += actBetAmt;
					}


				// Caps the total at the table limit and trims this bet by the excess.
				if (totalBet > maxTotalBetLimit) {
						actBetAmt = maxTotalBetLimit - (totalBet - actBetAmt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}

				totalBetLabel.text = totalBet.ToString ();
				
						
				// Index i keeps the chip text and the stored amount on the same bet.
				allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = actBetAmt.ToString ();
				allBets.GetSFSObject (i).PutDouble (betAmount, actBetAmt);

				}

			}// For Loop in Bet

		} else if (dBalance - totalBet <= 0f) {
			ShowAlert ("Insufficient balance to Double");
		}
	}


	/// <summary>
	/// Handler for the blinking Refresh button; accepting applies the pending refresh.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();

	}

	void strtBlinkRefresh()
	{
		RefreshButton.gameObject.SetActive(true);
		StartCoroutine ("blinkButton");
	}

	/// <summary>
	/// Adds the pending amount to dBalance, then re-splits the balance and clears the refresh
	/// flags, unblocking the other buttons.
	/// </summary>
	void stopBlinkRefresh()
	{
		StopCoroutine ("blinkButton");
		isRefreshChips = false;                            
		RefreshButton.GetComponent<Image>().color = Color.green;
		RefreshButton.gameObject.SetActive (false);
		dBalance+=refreshAmt;
		refreshAmt = 0;
		SetBalanceAmout (dBalance+fractdBalance);
		isRefreshTaken = false;
	}

	/// <summary>
	/// Alternates green and red every 0.4 s until stopBlinkRefresh stops it by name and resets it
	/// to green.
	/// </summary>
	IEnumerator blinkButton() {
		float timer = 0.0f;
		timer += Time.deltaTime;

		while (timer > 0)
		{
			RefreshButton.GetComponent<Image> ().color = Color.green;
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image> ().color = Color.red;
			yield return new WaitForSeconds (0.4f);
		}

	}

	/// <summary>
	/// Leaves the current room, then sends a "getchips" extension request with no parameters.
	/// </summary>
	public void LevelSelect()                              
	{
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
	}

	/// <summary>
	/// These overrides expose this table's bet state to code written against
	/// WheelOfRichesGameManager.
	/// </summary>
	public override double BetAmt() {
		return betAmt;
	}

	public override bool BIsTableMaxBetLimit() {
		return bIsTableMaxBetLimit;
	}
	public override bool BIsWheelRotating() {
		return bIsWheelRotating;
	}
}
