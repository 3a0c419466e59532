/*
 * Runs the player side of a roulette table scene: chip selection, bet placement and limits,
 * sending bets to the server, reacting to the spin result and updating the balance. Placed bets
 * live in two lists kept index-aligned: allBets holds Sfs2X objects sent as the "MDOS" array of an
 * "MD" extension request, and allBetsInfo holds the chip objects on the table. Alongside them,
 * doublearrbets holds each number's share of every stake for the STRAIGHTMAX cap. A round runs
 * AddSFSBetObject, then sendBetsInfo, then an "MR" response in OnGameMoveResponse that starts the
 * wheel and sets its result, then CheckIfWheelHasStop, which applies the server balance and
 * switches to rebet mode. The balance is split into a whole part dBalance and a fraction
 * fractdBalance, and placing or removing bets changes only dBalance. The flags bIsnewBet,
 * bIsRebetNSpinOn, bIsWheelRotating and isRefreshChips decide which actions each handler allows.
 */
using UnityEngine; using Boomlagoon.JSON; using System; using System.Threading; using System.Collections; using System.Collections.Generic; using System.Linq; using Sfs2X; using Sfs2X.Util; using Sfs2X.Logging; using Sfs2X.Routing; using Sfs2X.Bitswarm; using Sfs2X.Entities.Match; using Sfs2X.Requests; using Sfs2X.Requests.Buddylist; using Sfs2X.Core; using Sfs2X.Entities.Data; using Sfs2X.Entities; using Sfs2X.Entities.Variables; using Sfs2X.Exceptions; public class SpAmGameLogic : SpAmGameManager { public string num="0";
	/// <summary>
	/// Server "winamount" text from the last MR response; CheckIfWheelHasStop rounds it to two
	/// decimals, shows it and empties it again.
	/// </summary>
	private string winAmt = "0";
	/// <summary>
	/// True while the chips on the table have been charged to dBalance for the coming spin.
	/// StartWheelRotation sets it false, so the next add, rebet, double or removal must charge the
	/// stake again, and ClearAllBetOnTable refunds totalBet only while it is true.
	/// </summary>
	bool bIsnewBet = true;
	/// <summary>
	/// sendBetsInfo refuses to send when dBalance plus totalBet is below this amount.
	/// </summary>
	private double minBetAmount =2;
	/// <summary>
	/// Bet type codes matched against the _betType values passed in and switched on by getnos to
	/// find the numbers a bet covers.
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
	string loadLevelLabel = "SpecialAmRoulette";
	/// <summary>
	/// Full balance as read from the network manager or the server. It is split into dBalance
	/// (whole part, by int cast) and fractdBalance (the rest), so 125.75 becomes 125 and 0.75, and
	/// every balance label shows their sum with two decimals.
	/// </summary>
	private double double_dBalance;
	private double dBalance;
	private double fractdBalance;
	/// <summary>
	/// Per-number stake totals for indexes 0 to 37. Each bet's amount is split evenly over the
	/// numbers getnos returns, so a 10 split adds 5 to each of its two numbers; these totals are
	/// checked against STRAIGHTMAX.
	/// </summary>
	private double[] doublearrbets = new double[38];
	/// <summary>
	/// Cap on any one number's total in doublearrbets, enforced when a chip is added and when the
	/// bets are doubled.
	/// </summary>
	private double STRAIGHTMAX = 5000;
	private double OUTSTRAIGHTMAX = 50000;
	public SpAmBaseRotation innerWheel;
	public SpAmBaseRotation baseWheel;
	private SpAmShowResults results;
	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
	public UnityEngine.UI.Text paidAmt;
	public UnityEngine.UI.Text winLabel;
	public UnityEngine.UI.Text previousResultsLabel;
	string comment = "1";
	/// <summary>
	/// Earlier result texts, newest first; AppendPrevResult shows only the first six.
	/// </summary>
	LinkedList<string> pr = new LinkedList<string>();
	/// <summary>
	/// Hand IDs of settled spins, newest first; CheckIfWheelHasStop treats a repeated real ID as a
	/// lost connection.
	/// </summary>
	LinkedList<string> handslist = new LinkedList<string>();
	/// <summary>
	/// Static, so each Start overwrites it with the newest instance's hash; an MR response is
	/// handled only by the instance whose hash matches.
	/// </summary>
	private static int HashId = -1;
	private static Dictionary<string, int> ll;
	public UnityEngine.UI.Text balanceLabel;
	public UnityEngine.UI.Text playerIDLabel;
	public UnityEngine.UI.Text ReloginLabel;
	/// <summary>
	/// Balance from the MR response's "realchips", held back until the wheel stops so the display
	/// does not change mid-spin.
	/// </summary>
	double arrivedBalance;
	public Transform ballPosition;
	protected Vector3 baseBallPosition;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	SpAmBallSpeedManager ballManager;
	/// <summary>
	/// Counts stop notifications; CheckIfWheelHasStop resets it on each settled spin.
	/// </summary>
	protected int numWheelStopMoving;
	int nInnerWheel;
	private bool bIsRebet = false;
	public bool bIsSpAmRoulette = false;
	bool individualMaxFlag=false;
	bool totalMaxFlag=false;
	System.Threading.Timer t;
	float tot;
	bool totflag = false;
	/// <summary>
	/// Set once a spin has been settled while the old chips still lie on the table. While it is
	/// set, new chips are refused and the rebet button shows; Rebet, sendBetsInfo, DoubleBet or
	/// RemoveBet then decide whether the old stake is charged again.
	/// </summary>
	bool bIsRebetNSpinOn = false;
	/// <summary>
	/// True while the history or rules window is open; opening one closes the other first.
	/// </summary>
	bool isWindowopend = false;
	/// <summary>
	/// Remembers whether the spin button was visible when a window opened, so closing the window
	/// shows clear, double and spin again only if they were there before.
	/// </summary>
	bool spinflag;
	/// <summary>
	/// Balance from a refreshChips response that arrived mid-spin; CheckIfWheelHasStop uses it
	/// instead of arrivedBalance.
	/// </summary>
	double tempDBalance;
	public bool isRefreshChips = false;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refresh amounts waiting for the player to accept through RefreshChips; several
	/// responses before acceptance add up.
	/// </summary>
	double refreshAmt;
	/// <summary>
	/// Set once the first pending refresh amount is stored and the blinking has started; later
	/// refresh responses only add to refreshAmt.
	/// </summary>
	bool isRefreshTaken;
	public GameObject m_gRulesWindow;

	GameObject AlertBox;
	GameObject AlertLabel;
	public UnityEngine.UI.Text alert;
	GameObject[] m_gDisableClick;
	GameObject[] m_gBetRegion;
	GameObject m_gHistory;
	public UnityEngine.UI.Text m_lBallPosLabel;
	public UnityEngine.UI.Text m_lPlayLabel;
	public UnityEngine.UI.Text m_lWonLabel;
	public UnityEngine.UI.Text m_lNoLabel;
	public UnityEngine.UI.Text m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	/// <summary>
	/// Zero until the first history row is written, so the first row gets no extra separator line.
	/// </summary>
	int flag = 0;
	int count = 0;
	/// <summary>
	/// Guards AppendPrevResult so each round's result is pushed once; a successful MR response
	/// clears it again.
	/// </summary>
	bool clr = false;
	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	public UnityEngine.UI.Button ButtonHistory;
	public UnityEngine.UI.Button ButtonRules;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
	public UnityEngine.UI.Text hid;
	public GameObject otherScript;
	BingoAtlas bingoAtlas;
	/// <summary>
	/// Appends one row to five column labels kept in step: ball position, stake, win, running count
	/// and hand ID. It reads totalBet, which still holds the spun stake because nothing resets it
	/// between the send and the stop. It then empties m_sBallPos and m_sWon; m_sBallPos must hold a
	/// number or double.Parse throws.
	/// </summary>
	public void HistoryContent() // Method for Ball Outcomes
	{
		count++;
		// From the second row on, every column gets an extra newline first, so later rows are
		// separated by a blank line and the columns stay aligned.
		if (flag != 0) {
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		// Result 37 is written as "00"; any other value is written as received.
		if (double.Parse (m_sBallPos) == 37) {
			m_lBallPosLabel.text += "\n00";
		} else {
			m_lBallPosLabel.text += "\n" + m_sBallPos;
		}
		m_lPlayLabel.text += "\n" + totalBet.ToString ();
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString ();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		flag = 1;
	}
	/// <summary>
	/// Refused while a refresh amount is waiting. Otherwise it closes the rules window if open,
	/// remembers the spin button's state and shows the history. It raises the UI camera depth to 2,
	/// hides the action buttons (only rebet in rebet mode, otherwise clear, double and spin) and
	/// disables table clicks; HideHistory undoes each step.
	/// </summary>
	public void ShowHistory() // METHOD TO SHOW HISTORY
	{
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
		} else {
			if (isWindowopend) {
				HideRules();
			}
			if (spinButton.active == true) {
				spinflag = true;
			} else {
				spinflag = false;
			}
							isWindowopend = true;
				m_gHistory.SetActive (true);
			
				m_CUICamera.GetComponent<Camera> ().depth = 2;
				if (bIsRebetNSpinOn) {
					rebetButton.SetActive (false);
				} else {
					clearButton.SetActive (false);
					doubleButton.SetActive (false);
					spinButton.SetActive (false);
				}
				DisableClick ();

		}
	}

	/// <summary>
	/// Reverses ShowHistory: it restores clicks, shows rebet in rebet mode or the three action
	/// buttons only if spin was visible before, and drops the camera depth back to 1.
	/// </summary>
	public void HideHistory() // METHOD TO HIDE HISTORY
	{
		m_gHistory.SetActive (false);
		EnableClick ();
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive (true);
		} else {
			if (spinflag) {
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				spinButton.SetActive (true);
			}
		}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera> ().depth = 1;
	}

	/// <summary>
	/// Same sequence as ShowHistory for the rules window, with the payout texts refreshed through
	/// updatePayoutsDetails before it is shown.
	/// </summary>
	public void ShowRules() // METHOD TO SHOW RULES
	{
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
		} else {
			if (isWindowopend) {
				HideHistory ();
			}
			if (spinButton.active == true) {
				spinflag = true;
			} else {
				spinflag = false;
			}
			updatePayoutsDetails ();
			
			isWindowopend = true;
			m_gRulesWindow.SetActive (true);
			m_CUICamera.GetComponent<Camera> ().depth = 2;
			if (bIsRebetNSpinOn) {
				rebetButton.SetActive (false);
			} else {
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
				spinButton.SetActive (false);
			}
			DisableClick ();
		}
	}
	
	/// <summary>
	/// Reverses ShowRules in the same way HideHistory reverses ShowHistory.
	/// </summary>
	public void HideRules() // METHOD TO HIDE RULES
	{
		m_gRulesWindow.SetActive (false);
		EnableClick ();
		m_CUICamera.GetComponent<Camera> ().depth = 1;
		if (bIsRebetNSpinOn) {
			rebetButton.SetActive (true);
		} else {
			if (spinflag) {
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				spinButton.SetActive (true);
			}
		}
		isWindowopend = false;
	}

	/// <summary>
	/// Returns only the whole part; the fraction in fractdBalance is not included.
	/// </summary>
	public double getDBalance()
	{
		return dBalance;
	}
	// Use this for initialization
	protected override void Start () //called when Scene is Loaded
	{
		// Switches to full screen at the current resolution; any exception is ignored so startup
		// continues.
		try{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}catch(Exception){
		}
		results = GetComponent<SpAmShowResults>();
		// Needs a GameObject tagged NetworkManager that carries a NetworkManager component; the
		// server handle and the user ID come from it.
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		// From here on OnGameMoveResponse receives every extension response, until reset removes
		// the listener.
		sfxServer.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();

		// Tagged objects are collected once; EnableClick and DisableClick work on these arrays.
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		// Found while still active, since GameObject.Find does not return inactive objects, then
		// hidden until ShowHistory.
		m_gHistory = GameObject.Find ("HistoryWindow");
		m_gHistory.SetActive (false);
		allBets = new SFSArray ();
		allBetsInfo = new List<betInfo>();
		// The ball is put back at this position at the start of each spin.
		baseBallPosition = ballPosition.position; //Store Base Ball Position
		ballManager = ballPosition.parent.GetComponent<SpAmBallSpeedManager>(); //Handle to Ball Speed Manager Script
		// Table-wide stake cap of 1,000,000.
		maxTotalBetLimit = 1000*1000;
		bIsSpAmRoulette = true;
		spinButton.SetActive (false);
		clearButton.SetActive (false);
		doubleButton.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		// Reads the starting balance after a short delay.
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive (false);
		// Marks this instance as the one that handles MR responses.
		HashId = this.GetHashCode();
		RefreshButton.SetActive(false);
		rebetButton.SetActive (false);
		try{
			// Both alert objects must be found here, while active, because hideAlertBox and
			// showAlertBox use them directly.
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}catch(Exception){
			
		}
		hideAlertBox ();
		// Per-number totals start at zero.
		initmaxbets();

	}

	void initmaxbets()
	{
		for (int i=0; i<doublearrbets.Length; i++) {
			doublearrbets[i] = 0;
		}
	}
	void hideAlertBox()
	{
		alert.text = string.Empty;
		AlertBox.SetActive (false);
		AlertLabel.GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
	}
	/// <summary>
	/// Shows msg in the alert box. Type 1 hides it again after two seconds; any other type leaves
	/// it up until hideAlertBox runs.
	/// </summary>
	void showAlertBox(string msg, int type)
	{
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<UnityEngine.UI.Text> ().text = msg;
		if (type == 1) {
			StartCoroutine (HideAlert ());
		}
	}

	IEnumerator HideAlert() //ientumerator function to hide alert box after 2 seconds
	{
		yield return new WaitForSeconds(2);
		hideAlertBox ();
	}


	/// <summary>
	/// Re-enables every Button under the Disable-tagged objects and reactivates the bet regions,
	/// undoing DisableClick.
	/// </summary>
	public void EnableClick()
	{
		foreach(GameObject g in m_gDisableClick)
		{
			Component[] c = g.GetComponentsInChildren<UnityEngine.UI.Button>();
			foreach(UnityEngine.UI.Button c1 in c)
			{
				c1.enabled = true;
			}
		}
		foreach(GameObject g in m_gBetRegion)
		{
			g.SetActive (true);
		}
	}

	/// <summary>
	/// Turns off the buttons under Disable-tagged objects and deactivates the bet regions, so no
	/// chips can be placed while a window is open.
	/// </summary>
	public void DisableClick()
	{
		foreach(GameObject g in m_gDisableClick)
		{
			Component[] c = g.GetComponentsInChildren<UnityEngine.UI.Button>();
			foreach(UnityEngine.UI.Button c1 in c)
			{
				c1.enabled = false;
			}
		}
		foreach(GameObject g in m_gBetRegion)
		{
			g.SetActive (false);
		}
	}
	
	/// <summary>
	/// Waits 0.01 s, then reads DRealChips and splits it into whole and fractional parts for
	/// display; 57.3 gives dBalance 57 and fractdBalance about 0.3.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time = 0;		
		yield return new WaitForSeconds(0.01f);
		time = time + Time.deltaTime;
		double_dBalance= networkManager.DRealChips;
		dBalance= (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); 
	}

	/// <summary>
	/// The D key doubles the bets, but only while the double button is active.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.D))
		{
			if (doubleButton.active){
				DoubleBet();
			}
		}
	}
	/// <summary>
	/// Checks the connection every fixed step. C clears while the clear button is active, and Enter
	/// or keypad Enter spins while the spin button is active in the hierarchy.
	/// </summary>
	void FixedUpdate()
	{
		checkNetWork ();

		if (Input.GetKeyDown (KeyCode.C) && clearButton.active) {
				ClearAllBet ();
		}

		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
				if (spinButton.activeInHierarchy) {
						sendBetsInfo ();
				}
		}
	}

	/// <summary>
	/// On a lost connection it shows an alert that stays up (type 2) and asks the network manager
	/// to reload the login screen.
	/// </summary>
	void checkNetWork()
	{
		if (!sfxServer.IsConnected) {
			showAlertBox ("Please Wait Network is not Responding", 2);
			networkManager.reLoadLoginScreen ();
		}
	}

	/// <summary>
	/// Same as checkNetWork without testing the connection; it runs when a response lacks a needed
	/// field or a hand ID repeats.
	/// </summary>
	void checkNetWork1()
	{
		showAlertBox ("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen ();
	}

	/// <summary>
	/// Shows a two-second alert and loads scene index 0.
	/// </summary>
	void reLoadLoginScreen()
	{
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Runs every check even after one fails, so several messages may be shown in a row and the
	/// last one stays; it returns false if any check failed. It requires the total below
	/// maxTotalBetLimit, a positive balance covering the chip, the spot's stake plus the chip at
	/// least minBet, and the spot's stake below maxBet. With minBet 5, an empty spot and a 2 chip,
	/// 2 &lt; 5 fails with the minimum message, or the balance message when dBalance is below 5.
	/// </summary>
	bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool ret = true;
		if (totalBet >= maxTotalBetLimit) {
			ShowTweenLabel("Max Bet Limit Reached!");
			ret = false;
		} 
		if ((dBalance <= 0)||(betAmt > dBalance)) {
			ShowTweenLabel("Insufficient Balance To Place Bet");
			ret = false;
		}
		if ((getBetAmtOnPos (bettype, betpos) + betAmt) < minBet) {
			if(dBalance <minBet){
				ShowTweenLabel("Insufficient Balance To Place Bet");
			}else{
				ShowTweenLabel("Minimum Bet Amount is :" + minBet);
			}
			ret = false;
		}
		if (getBetAmtOnPos (bettype, betpos)>=  maxBet) {
			ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
			ret = false;
		}
		return ret;
	}
	/// <summary>
	/// Sums the amounts of all entries with this position and type. Normally there is at most one,
	/// since CheckForOverrideBet merges a repeat into the existing entry.
	/// </summary>
	double getBetAmtOnPos (int bettype, string betPos) {
		double returnBet = 0;
		SFSObject betObj = new SFSObject ();
		for(int i = 0; i<allBets.Size(); i++){
			betObj = (SFSObject)allBets.GetSFSObject(i);
			if(betPos == betObj.GetUtfString(betPosition) && bettype == betObj.GetInt (betType)){
				returnBet = returnBet + betObj.GetDouble(betAmount);
			}
		}
		return returnBet;
	}

	/// <summary>
	/// Returns true when dBalance still covers the last round's stake prevBetTotal, so the caller
	/// can charge it. Otherwise it clears the table and pushes the last result, returning false;
	/// when bIsnewBet is false, as after a spin, that clear refunds nothing.
	/// </summary>
	bool checkNclearReBet ()
	{
		bool isClearSuccess = false;
		if (dBalance < prevBetTotal) {
			ClearAllBetOnTable ();
			AppendPrevResult ();
		} else {
			isClearSuccess = true;
		}
		return isClearSuccess;
	}
	/// <summary>
	/// Handles a click on a bet spot. It is refused in rebet mode, or when the chip would push a
	/// covered number past STRAIGHTMAX, and is then validated by checkValidness. If the table still
	/// holds last round's chips (bIsnewBet false), their total is charged again when the balance
	/// covers it, otherwise they are cleared. The chip is then clamped to _maxBet and to the
	/// balance, and either merged into an existing entry by CheckForOverrideBet or added as a new
	/// entry to both allBets and allBetsInfo.
	/// </summary>
	public override void AddSFSBetObject(int _betType, String _betPos, Vector3  _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
		if (bIsRebetNSpinOn == true) {
						ShowTweenLabel ("Please Click on Rebet button");
		} else {
						// The chip is spread over the numbers the bet covers, so for this check a
						// 10 split puts 5 on each of its two numbers.
						if (checkMaxBetForStraightBets (getnos (_betType, int.Parse (_betPos)), betAmt)) {
								ShowTweenLabel ("Max straight bet is " + STRAIGHTMAX);
						} else {
								winLabel.text = string.Empty;
								if (checkValidness (_betType, _betPos, _minBet, _maxBet, betAmt))
								{
										// Leftover chips from the spun round become this round's
										// bet: their total is charged once and the rebet state
										// ends.
										if (bIsnewBet == false) {
												if (checkNclearReBet ()) {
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
					
										// Clamp example: a 100 chip on a spot with _maxBet 50 is
										// placed as 50. With only 30 left in dBalance it becomes
										// 30 when the spot's stake plus 30 exceeds _minBet;
										// otherwise nothing is placed.
										double tempAmt = betAmt;
										if (tempAmt > _maxBet) {
												tempAmt = _maxBet;
												ShowTweenLabel ("Max Bet Limit Reached!");
										}
										if (tempAmt > (dBalance)) { //ADD
												if (getBetAmtOnPos (_betType, _betPos) + dBalance > _minBet) {
														tempAmt = dBalance;
												} else {
														ShowTweenLabel ("Insufficient balance to play");
														return;
												}
										}
					
										// False means no entry exists yet for this position and
										// type, so a new one is created below; true means the chip
										// was merged or refused there.
										if (CheckForOverrideBet (_betPos, _betType, tempAmt, _maxBet) == false) { //ADD
												if (totalBet + tempAmt > maxTotalBetLimit) {
														ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
														return;
												}
												totalBet = totalBet + tempAmt;
												if (totalBet > maxTotalBetLimit) { //To PREVENT BET EXCEED
														tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
														totalBet = maxTotalBetLimit;
														bIsTableMaxBetLimit = true;
														ShowTweenLabel ("Max Bet Limit Reached!");
												}
												GetComponent<AudioSource>().clip = clipSound;
												GetComponent<AudioSource>().Play();
												totalBetLabel.text = string.Empty + totalBet.ToString ();
												dBalance = dBalance - tempAmt;
												int[] needtocheck = getnos (_betType, int.Parse (_betPos));
												updateBetamounts (needtocheck, tempAmt);
												balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); //ADD
												// The visible chip is parented under the object
												// named BetRegion, centred on the clicked collider
												// and labelled with the placed amount.
												Transform tempChipClone = (Transform)Instantiate (chipPlacedPrefab);
												tempChipClone.parent = GameObject.Find ("BetRegion").transform;
												tempChipClone.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
												tempChipClone.position = _betCollider.bounds.center;
												tempChipClone.localEulerAngles = new Vector3 (0, 0, 0);
												
												UnityEngine.UI.Text placedChipText = tempChipClone.GetComponentInChildren<UnityEngine.UI.Text> ();
												placedChipText.text = tempAmt.ToString ();
												
												// betInfo is appended at the same index as the Sfs2X
												// entry below; CheckForOverrideBet, RemoveBet and
												// DoubleBet rely on both lists lining up.
												allBetsInfo.Add(new betInfo (tempChipClone, _betCollider, _maxBet, tempAmt.ToString() ,_betType, _betPos)); //ADD
												// Each entry carries type, position, amount and the
												// spot's max, under key names held in inherited
												// fields; SendBetDetails sends this array as it
												// stands.
												SFSObject obj = new SFSObject (); //SFS array  creation
												obj.PutInt (betType, _betType);
												obj.PutUtfString (betPosition, _betPos);
												obj.PutDouble (betAmount, tempAmt);
												obj.PutInt (maxbetlimit, _maxBet);
												allBets.AddSFSObject (obj);
												// The first chip of a round reveals clear, spin and
												// double.
												if (spinButton.active == false) {
														clearButton.SetActive(true);
														spinButton.SetActive (true); //Enable Spin Button
														doubleButton.SetActive(true);
												}
										}
								}
						}
				}
	}
	
	/// <summary>
	/// Returns true when any covered number, after adding an equal share of betamt, would exceed
	/// STRAIGHTMAX. Both parts are rounded to two places first, and the loop stops at the first
	/// hit. With number 7 already at 4998 and a 5 straight, 4998 + 5 - 5000 = 3 &gt; 0, so it
	/// returns true.
	/// </summary>
	bool checkMaxBetForStraightBets(int [] betson,double betamt)
	{
		bool retvalue = false;
		double divbets = (double)betson.Length;
		double eachbetamt = betamt/divbets;
		for (int i = 0; i<betson.Length && !retvalue; i++) {
			double totalAmount = Utils.getCustomRoundedNumber (doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber (eachbetamt, 2) - STRAIGHTMAX;
			if (totalAmount > 0) {
				retvalue = true;
			} 
		}
		return retvalue;
	}

	/// <summary>
	/// Adds an equal share of amt to each covered number; 12 on a corner adds 3 to each of its four
	/// numbers.
	/// </summary>
	void updateBetamounts(int [] betson,double amt)
	{
		double divbets = (double)betson.Length;
		double eachbetamt = amt/divbets;
		for (int i = 0; i<betson.Length; i++) {
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + eachbetamt;
		}
	}
	
	/// <summary>
	/// Looks for an entry with the same position and type; with none it returns false and changes
	/// nothing. With one it returns true every time. Either the chip is refused with a message, or
	/// the entry's amount, totalBet, dBalance, the per-number totals, both labels and the chip text
	/// all grow by the chip. It refuses when the entry already equals _maxBet, the table-limit flag
	/// is set, the merged amount plus totalBet passes maxTotalBetLimit, or the merged amount passes
	/// _maxBet.
	/// </summary>
	bool CheckForOverrideBet (string _betPos, int _betType, double amt, int _maxBet) //ADD
	{
		double diffAmt = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double temptotal = totalBet;
		double holdAmount = 0;
		SFSObject obj = new SFSObject ();
		for (int i = 0; i < allBets.Size(); i++) {
			holdAmount = 0;
			obj = (SFSObject)allBets.GetSFSObject (i);
			if (_betPos == obj.GetUtfString (betPosition) && _betType == obj.GetInt (betType)) {
								if ((obj.GetDouble (betAmount) == _maxBet) || bIsTableMaxBetLimit) {
										ShowTweenLabel ("Max Bet Limit Reached!");
										return true;
								}

								double tempamt = amt;
								holdAmount = obj.GetDouble (betAmount);
								// amt now holds the merged stake, so 20 already on the spot plus a
								// 10 chip gives 30, while tempamt keeps the chip's 10.
								amt = amt + obj.GetDouble (betAmount);
				
								// With totalBet 100, which includes that 20, the value compared
								// here is 30 + 100 = 130.
								if ((amt + temptotal) > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								}
								//ADD
								if (amt > maxTotalBetLimit) {
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								}

								if (amt > _maxBet) {
										ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
								}
								temptotal = temptotal + tempamt;
								if(temptotal > maxTotalBetLimit) {
										if(!individualMaxFlag){
												diffAmt = (_maxBet) - totalBet;
							
												amt = (diffAmt) + holdAmount;
										}
										ShowTweenLabel("amt"+amt+"TempAmt"+tempamt+"totalBet"+totalBet+"holdAmount"+holdAmount);
										totalBet = maxTotalBetLimit;
										bIsTableMaxBetLimit = true;
										totalMaxFlag=true;
								} else {
										totalBet = temptotal; //ADD
								}

								if (individualMaxFlag) {
										dBalance = dBalance - tempamt;
										int [] needtocheck = getnos (_betType, int.Parse (_betPos));
										updateBetamounts (needtocheck, tempamt); //ADD
								} else if (totalMaxFlag) {
										dBalance = dBalance - diffAmt;
										int [] needtocheck = getnos (_betType, int.Parse (_betPos));
										updateBetamounts (needtocheck, diffAmt); //ADD
										amt = amt;
								} else {
										dBalance = dBalance - tempamt;
										int [] needtocheck = getnos (_betType, int.Parse (_betPos));
										updateBetamounts (needtocheck, tempamt); //ADD
								}
				
								balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); //ADD
								totalBetLabel.text = string.Empty + totalBet.ToString ();
								// The same index i finds the chip in allBetsInfo, because both
								// lists are appended and removed together.
								Transform q = allBetsInfo[i].chipsPlaced;
								UnityEngine.UI.Text placedBetText = q.GetComponentInChildren<UnityEngine.UI.Text> ();
								placedBetText.text = amt.ToString ();
				
								allBets.GetSFSObject (i).PutDouble (betAmount, amt);
				
								GetComponent<AudioSource>().clip = clipSound;
								GetComponent<AudioSource>().Play ();
								return true;
						}
				}
		 	
		return false;
	}

	#region callbackMethods
	/// <summary>
	/// Dispatches server extension responses by their "cmd" value. "MR" carries a spin outcome and
	/// is handled only in the SpecialAmRoulette scene, by the instance recorded in HashId.
	/// "refreshChips" carries extra balance, and any other command is ignored.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) 
	{
			string responseType = (string)evt.Params["cmd"];
			ISFSObject responseData = (SFSObject)evt.Params["params"];
			switch (responseType) {
			case "MR":
					{
							if ((Application.loadedLevelName == loadLevelLabel) && (this.GetHashCode () == HashId)) {
									try {
											// comment keeps its previous value if this read
											// throws; "0" means the spin succeeded.
											comment = responseData.GetUtfString ("comment");
									} catch (Exception) {
								
									}
									string wheelresult = string.Empty; //ADD
									// The wheel starts turning before the result is read, and
									// DestFinalWheelPosition then gives it the stopping number.
									if ("0" == comment.Trim ())
									StartWheelRotation ();
									try {
											wheelresult = responseData.GetUtfString ("wheelresult");
									} catch (Exception) { 								
											checkNetWork1 ();
									}
									// Stored for CheckIfWheelHasStop; this read has no try, so an
									// exception here leaves the handler.
									arrivedBalance = double.Parse (responseData.GetUtfString ("realchips"));
									if ("0" == comment.Trim ()) {
											try {
													DestFinalWheelPosition (wheelresult);
											} catch (Exception) {
													checkNetWork1 ();
											}
											wheelresult = string.Empty;
											winAmt = responseData.GetUtfString ("winamount");
											try {
													string temp = responseData.GetUtfString ("handid").Trim ();
													// A hand ID of "0" is shown as "-----", which
													// CheckIfWheelHasStop never treats as a repeat.
													if (temp != "0".Trim ()) {
															m_sHandID = temp;
													} else {
															m_sHandID = "-----";
													}
											} catch (Exception) {
								
											}
											clr = false;
									} else {
					
											// Failure path: because bIsnewBet is set true before
											// ClearAllBet, the table stake goes back into dBalance
											// unless a refresh is pending, and the history and
											// rules buttons come back.
											m_sHandID = "-----";
											ShowTweenLabel ("Internal server problem occured please try again");
											bIsnewBet = true;
											bIsWheelRotating = false;
											isWheelRotating = false;
											ClearAllBet();
											ButtonHistory.interactable = true; // ENABLE Rules and History
											ButtonRules.interactable = true;
									}
							}
				break;
					}
			case "refreshChips":
				{
					if(Application.loadedLevelName == loadLevelLabel){
						// During a spin only the new total balance is kept, for the stop.
						// Otherwise the first refresh amount starts the blinking refresh button
						// and later ones add to refreshAmt. In both cases isRefreshChips blocks
						// spin, clear, rebet, double and the windows until the amount is accepted
						// or applied.
						if(bIsWheelRotating){
							tempDBalance = responseData.GetDouble("realchips");
							isRefreshChips = true;
						}else{
							isRefreshChips = true;
							if(!isRefreshTaken){
								try{
									refreshAmt = responseData.GetDouble ("refreshAmount");
									strtBlinkRefresh ();
									isRefreshTaken = true;
								}catch(Exception){
								}
							}else{
								double write = responseData.GetDouble ("refreshAmount");
								refreshAmt = refreshAmt + write;
							}
						}
					}
				break;
				}
			}
	}

	/// <summary>
	/// Sends the whole allBets array as "MDOS" in an "MD" extension request to the last joined
	/// room.
	/// </summary>
	public override void SendBetDetails() //sends the bet details to server
	{
		SFSObject toServer = new SFSObject ();
		toServer.PutSFSArray ("MDOS", allBets);
		sfxServer.Send (new ExtensionRequest ("MD", toServer, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Only r1Pos is used. It is the stopping number given to the inner wheel and to the ball
	/// manager, and it is kept in m_sBallPos for the history row. A non-numeric value throws from
	/// int.Parse, which the MR handler catches.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
	{
		nInnerWheel = int.Parse(r1Pos);
		innerWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos = r1Pos;
		r1Pos = string.Empty;
	}

	/// <summary>
	/// Runs once per round (clr): it puts the current result text from results at the front of pr,
	/// then rebuilds the label from the first six entries joined without separators.
	/// </summary>
	void AppendPrevResult()
	{
		if (clr == false) {
			pr.AddFirst (results.presultsLabel);
			previousResultsLabel.text = string.Empty;
			int i =0;
			foreach (string tempResult in pr)
			{
				if(i<6){
					previousResultsLabel.text += tempResult;
				}
				i++;
			}		
			clr = true;
		}
	}

	#endregion

	#region GameMethods
	/// <summary>
	/// Spin entry point from the button or Enter. In rebet mode it first charges the table's stake
	/// again, or clears the table when the balance falls short. It then does nothing while the
	/// wheel turns, with a zero chip, with no chips, or when balance plus stake is under
	/// minBetAmount. Otherwise it archives the last result, marks the wheel as turning, sends the
	/// bets and locks the buttons until the result arrives.
	/// </summary>
	public void sendBetsInfo() //send the individual bet elements to the methods which write to the SFS
	{
		if(isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			// With dBalance 40 and a 50 stake from last round, 40 - 50 < 0, so the table is
			// cleared and nothing is sent.
			if (bIsRebetNSpinOn) {
					if ((dBalance - totalBet) >= 0) {
							dBalance -= totalBet;
							balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance));
					} else {
							checkNclearReBet ();
							ShowTweenLabel ("Not Enough Balance To Rebet");
							return;
					}
			}
			if (bIsWheelRotating || betAmt == 0 || (allBetsInfo.Count == 0) || ((dBalance + totalBet) < minBetAmount)) {
					return;
			}
			AppendPrevResult ();
			results.ClearBet ();
			winLabel.text = string.Empty;
			bIsWheelRotating = true;
			isWheelRotating = true;
			SendBetDetails ();
			spinButton.SetActive (false); //Remove Spin Button
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			ButtonHistory.interactable = false; // DISABLE Rules and History
			ButtonRules.interactable = false;
		}
	}


	/// <summary>
	/// Runs on a successful MR response. It resets the ball's position and rotation, loops the spin
	/// sound, gives the ball velocity and starts the base wheel. It also records the stake in
	/// prevBetTotal for rebets and marks the table bets as used (bIsnewBet false).
	/// </summary>
	public override void  StartWheelRotation ()
	{
		GetComponent<SpAmCloseCam>().m_bGetBallPos=false;
		SpAmBaseRotation.m_bkeepRotating = false;
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		ballPosition.position = baseBallPosition; //Reset Ball Position
		ballPosition.rotation = Quaternion.identity;
		ballManager.OnBallAddVelocity();
		
		baseWheel.StartRotating();
		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	#endregion
		/// <summary>
		/// Selects the 2 chip. Each AddChip method sets betAmt and a 1-based slot in lastBetChip,
		/// with 2, 5, 10, 50, 100, 500, 1000 and 3000 mapping to slots 1 to 8. The previous chip,
		/// if any, goes back to scale 1 and becomes clickable; the new one is enlarged to 1.3 and
		/// made non-interactable to mark the selection.
		/// </summary>
		public void AddChip2 ()
		{
		betAmt = 2;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 1;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip =1;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		public  void AddChip5 ()
		{
		betAmt = 5;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 2;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip =2;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		public  void AddChip10 ()
		{
		betAmt = 10;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 3;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip =3;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		public  void AddChip50()
		{
		betAmt = 50;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 4;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip = 4;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		
		public  void AddChip100 ()
		{
		betAmt = 100;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 5;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip = 5;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		/// <summary>
		/// Slot 6. betChips[5] is looked up again by name with GameObject.Find, so chip names must
		/// be unique and the objects active.
		/// </summary>
		public  void AddChip500 ()
		{
		betAmt = 500;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 6;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip = 6;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}	
		
		public  void AddChip1k ()
		{
		betAmt = 1000;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 7;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip = 7;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale = new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
		
		/// <summary>
		/// Slot 8, so betChips must hold at least eight buttons.
		/// </summary>
		public  void AddChip3k ()
		{
		betAmt = 3000;
				if(lastBetChip!=0)
				{
						betChips[lastBetChip-1].interactable = true;
						GameObject temp = GameObject.Find(betChips[lastBetChip-1].name);
						temp.gameObject.transform.localScale = new Vector3(1,1,1);
						lastBetChip = 8;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
				else
				{
						lastBetChip = 8;
						GameObject obj = GameObject.Find(betChips[lastBetChip-1].name);
						obj.gameObject.transform.localScale =  new Vector3(1.300f,1.300f,1.300f);
						betChips[lastBetChip-1].interactable = false;
				}
		}
	
	/// <summary>
	/// Removes every entry and chip and re-enables the bet colliders. It refunds totalBet to
	/// dBalance only when bIsnewBet is true, since stake already used for a spin is not returned;
	/// chips of 10 and 5 placed this round give dBalance += 15. totalBet is saved in prevBetTotal
	/// before it is zeroed, and all bet flags, labels, buttons and per-number totals are reset.
	/// </summary>
	protected override void ClearAllBetOnTable ()
	{

		int s = allBets.Size ();
		int i = allBets.Size()-1;
		// Removes from the end until the array is empty.
		while(allBets.Size()!=0)
		{
			allBets.RemoveElementAt (i);
			i = allBets.Size()-1;
		}
		foreach(betInfo curBet in allBetsInfo){
			Destroy(curBet.chipsPlaced.gameObject);
			curBet.betCollider.enabled = true;
		}
		allBetsInfo.Clear(); 
		
		if (bIsnewBet) {
			dBalance += totalBet;
			balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); 
		}
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = string.Empty;
		paidAmt.text = string.Empty;
		winLabel.text = string.Empty;
		results.ClearBet ();
		bIsRebetNSpinOn = false;
		spinButton.SetActive (false); //Disable Spin Button
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsnewBet = true;
		initmaxbets();
	}

	/// <summary>
	/// Settles a finished spin. A real hand ID already in handslist is taken as a lost connection,
	/// and nothing is settled. Otherwise the win is rounded and shown and a history row is added.
	/// The balance is replaced by the server's, or by the refresh balance if one arrived mid-spin,
	/// and the table enters rebet mode with history and rules usable again.
	/// </summary>
	public override void CheckIfWheelHasStop() {
		if (m_sHandID.Trim () != "-----" && handslist.Contains (m_sHandID.Trim ())) {
			ShowTweenLabel ("Network Disconnected");
			checkNetWork1 ();
		} else {
			handslist.AddFirst(m_sHandID.Trim());
			numWheelStopMoving++;
			int requiredNumStoppedWheels = 0;
			// With a required count of 0 this branch runs on every call, and the counter goes back
			// to zero.
			if (numWheelStopMoving >= requiredNumStoppedWheels)
			{
				numWheelStopMoving = 0;
				double b = double.Parse (winAmt);
				// "12.3456" becomes "12.35".
				winAmt = System.Math.Round (b, 2) + string.Empty;
				m_sWon = winAmt;
				winLabel.text = string.Empty + winAmt;
				HistoryContent ();
				// Both paths replace the locally tracked balance instead of adding the win to it,
				// then split it again into whole and fractional parts.
				if (!isRefreshChips) {
							double_dBalance = arrivedBalance;
							dBalance = (int)(double_dBalance);
							fractdBalance = double_dBalance - dBalance;
					
				}else {
							double_dBalance = tempDBalance;
							dBalance = (int)(double_dBalance);
							fractdBalance = double_dBalance - dBalance;
							tempDBalance = 0;
							isRefreshChips = false;
					
					}
				balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance+fractdBalance)); 
				bIsWheelRotating = false;
				isWheelRotating = false;
				rebetButton.SetActive(true); // ADD rebet when receive spin
				bIsRebetNSpinOn = true;
				ButtonHistory.interactable = true; // ENABLE Rules and History
				ButtonRules.interactable = true;
				hid.text=string.Empty+m_sHandID;
				m_sHandID = string.Empty;
				winAmt = string.Empty;
			

			}
		}
		
	}

	/// <summary>
	/// Every message goes through the alert box and hides after two seconds.
	/// </summary>
	public void ShowTweenLabel (string label)
	{
		showAlertBox (label, 1);
	}

	public void disablePool(){
	}

	/// <summary>
	/// Removes the first entry matching type and position, along with its chip, and takes its share
	/// out of the per-number totals. Normally the amount goes back to dBalance. In rebet mode only
	/// the total shrinks, and if that stake has not been recharged yet, the remaining total is
	/// charged now and the rebet state ends. With rebet chips of 10 and 5, removing the 5 leaves
	/// totalBet 10 and lowers dBalance by 10.
	/// </summary>
	public void RemoveBet (int _betType, string _betPos)
	{		
		SFSObject userObj = new SFSObject ();
		int pos = 0;
		bool isFound = false;
		
		for(int i = 0; i<allBets.Size(); i++)
		{
			userObj = (SFSObject)allBets.GetSFSObject(i);
			if(userObj.GetInt(betType) == _betType && userObj.GetUtfString(betPosition) == _betPos)
			{
				if(!bIsRebetNSpinOn){
					double amt = userObj.GetDouble(betAmount);
					clearBetamountsArray(getnos (_betType, int.Parse (_betPos)), amt);
					totalBet = totalBet - amt;
					totalBetLabel.text = string.Empty+totalBet;
					dBalance = dBalance + amt;
					balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); 
				} else {
						double amt = userObj.GetDouble (betAmount);
						clearBetamountsArray (getnos (_betType, int.Parse (_betPos)), amt);
						totalBet = totalBet - amt;
						if(bIsnewBet == false) {
							//Updaing the balance to reflect the amt cleard of rebet
							prevBetTotal = 0;
							dBalance = dBalance - totalBet;
							bIsnewBet = true;
							bIsRebetNSpinOn = false;
						}
						totalBetLabel.text = string.Empty+totalBet;
						prevBetTotal = totalBet;
				}
				balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance)); 
				Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				pos = i;
				isFound = true;
				break;

			}
		
		}
		// Both lists drop the same index, and removing any chip clears the table-limit flag.
		if(isFound){ //ADD
			allBets.RemoveElementAt (pos);
			allBetsInfo.RemoveAt (pos);
			if(bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
		try{
			// When the last chip is gone, spin, clear and double hide and the spin caption goes
			// back to "Spin".
			if(allBets.Size() <= 0 || allBets == null) {
				spinButton.GetComponentInChildren<UnityEngine.UI.Text>().text = "Spin";
				spinButton.SetActive(false);	
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
		}catch(Exception){
		}
	}

	/// <summary>
	/// Refused while the wheel turns or a refresh is pending; otherwise it zeroes the per-number
	/// totals, archives the last result and clears the table.
	/// </summary>
	public void ClearAllBet ()
	{
		if (isWheelRotating) {
			ShowTweenLabel ("Please wait");
		} else if(isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if (!bIsWheelRotating) {
				initmaxbets();
				AppendPrevResult ();
				ClearAllBetOnTable ();
			}
		}
	}

	/// <summary>
	/// Clears through a coroutine that waits zero seconds, so the clear happens on a later frame.
	/// </summary>
	void AnimateChipClear()
	{
		StartCoroutine("WaitAndClear");
	}

	/// <summary>
	/// Empties the previous-results label once its text needs a height of 170 or more.
	/// </summary>
	void RestorePreviousResults()
	{
		if(previousResultsLabel.GetComponent<UnityEngine.UI.Text>().preferredHeight >= 170)
		{
			previousResultsLabel.text = string.Empty;
		}
	}

	IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds (0);
		ClearAllBetOnTable();
	}

	/// <summary>
	/// Puts the last round's chips, still on the table, into play again. If dBalance covers
	/// totalBet, the stake is charged and spin, clear and double replace the rebet button.
	/// Otherwise the table is cleared, which refunds nothing while bIsnewBet is false; dBalance 40
	/// with 50 on the table shows "Insufficient Balance" and clears.
	/// </summary>
	public void Rebet ()
	{
		if(isRefreshChips){
			ShowTweenLabel("Accept Refresh Amount");
		}else{
	if (!bIsWheelRotating) {
						if ((dBalance - totalBet) >= 0) 
						{
						
							dBalance = dBalance - totalBet;	
							balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance+fractdBalance)); 
						
							bIsnewBet=true;
							//if rplay is clicked after win move the couured text box to previous bid box
							AppendPrevResult ();
							results.ClearBet ();
							bIsRebetNSpinOn = false;
							rebetButton.SetActive(false);
							clearButton.SetActive(true);
						    doubleButton.SetActive(true);
							spinButton.SetActive(true);
							winLabel.text = string.Empty;
						} else {
								ShowTweenLabel ("Insufficient Balance");
				rebetButton.SetActive(false);
				ClearAllBet ();
					return;
						}
						hid.text = string.Empty;
				}
		}
		}

	/// <summary>
	/// True when any entry's doubled amount would exceed its own max; 30 on a spot with max 50
	/// gives 60 &gt; 50.
	/// </summary>
	public bool isAnyBetReachedMaxBet() {
		bool value = false;
		SFSObject obj = new SFSObject ();
		for (int i = 0; i < allBets.Size() && !value; i++) {
			obj = (SFSObject)allBets.GetSFSObject (i);
			double tempamt = obj.GetDouble (betAmount);
			double tempbetlimit = 0 + obj.GetInt (maxbetlimit);
			if (((tempamt + tempamt) > tempbetlimit)) {
				value = true;
			} 
		}
		return value;
	}
	
	/// <summary>
	/// Returns false as soon as any number's doubled total exceeds STRAIGHTMAX, and true otherwise.
	/// </summary>
	bool isStriaghtPlayReached() {
		bool boolvalue = true;
		for (int i = 0; i<doublearrbets.Length  && boolvalue; i++) {
			if ((doublearrbets[i] + doublearrbets[i])>STRAIGHTMAX) {
				boolvalue = false;
			}
		}
		return boolvalue;
	}

	/// <summary>
	/// Doubles every bet on the table. It is refused while spinning, with a pending refresh, when
	/// any spot or number would pass its max, or when twice the total passes maxTotalBetLimit. A
	/// stake left from last round is charged first. Each entry then grows by its own amount, or up
	/// to its max, with the increase taken from dBalance, and finally the per-number totals are
	/// doubled. Entries of 10 and 20 with dBalance 100 and bIsnewBet true end at 20 and 40, with
	/// totalBet 60 and dBalance 70.
	/// </summary>
	public void DoubleBet () //Adding Bets On Same Place
	{
		if (isWheelRotating) {
			ShowTweenLabel ("Please wait");
		} else {
			if(isRefreshChips){
				ShowTweenLabel("Accept Refresh Amount");
			}else{
			if (isAnyBetReachedMaxBet ()) {
				ShowTweenLabel ("Some Bets Will Reach MaxBet Limit, While Doing Double");
				return;
			}
			if (!isStriaghtPlayReached()) {
				ShowTweenLabel ("Max Straight Bet Reached ");
				return;
			}
			if ((totalBet + totalBet) > maxTotalBetLimit) {
				ShowTweenLabel ("Spot play Reached MaxBet ");
				return;
			}

						// A fresh bet needs a dBalance of totalBet for the added half; a leftover
						// bet needs twice that, since its original stake is charged again too.
						if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
								ShowTweenLabel ("Insufficient Balance!");
								return;
						}


			
			if (!bIsWheelRotating && ((dBalance - totalBet) >= 0)) {
								if ((dBalance - totalBet) >= 0)  {
										if (bIsnewBet == false) {
												dBalance = dBalance - totalBet;
										}
								
										bIsnewBet = true;
										results.ClearBet ();
										AppendPrevResult ();

										spinButton.GetComponentInChildren<UnityEngine.UI.Text> ().text = "Spin";
										bIsRebetNSpinOn = false;

										SFSObject obj1 = new SFSObject ();
										for (int i = 0; i < allBets.Size(); i++) {
					
												obj1 = (SFSObject)allBets.GetSFSObject (i);
												double temp = obj1.GetDouble (betAmount);
					
												if (totalBet >= maxTotalBetLimit) {
														return;
												}

												if (temp == allBetsInfo [i].maxBet) {
														ShowTweenLabel ("Max Bet Limit Reached!");
												} else {

														double diff = temp;
														// An entry that would reach or pass its max is set
														// to the max, and only the difference is added and
														// charged.
														if (temp + temp >= allBetsInfo [i].maxBet) {
																diff = (allBetsInfo [i].maxBet) - temp;
																totalBet = totalBet + diff;
																temp = (allBetsInfo [i].maxBet);
																dBalance = dBalance - diff;
																if (dBalance < 0) {
																		return;
																}
																balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance));
														} else {
																totalBet = totalBet + temp;
																dBalance = dBalance - temp;
																if (dBalance < 0) {
																		return;
																}
																balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance + fractdBalance));
																temp = temp + temp;
														}

														if (totalBet > maxTotalBetLimit) { //ADD
																temp = maxTotalBetLimit - (totalBet - temp);
																totalBet = maxTotalBetLimit;
																bIsTableMaxBetLimit = true;
														}
														totalBetLabel.text = string.Empty + totalBet.ToString ();
														allBetsInfo [i].chipsPlaced.GetComponentInChildren<UnityEngine.UI.Text> ().text = temp.ToString ();
														allBets.GetSFSObject (i).PutDouble (betAmount, temp);
												}
										}
					
										doubleStriaghtBets ();
				}
			}
		}
		}
		}

	/// <summary>
	/// Doubles every number's total to match the doubled bets.
	/// </summary>
	void doubleStriaghtBets()
	{
		for (int i = 0; i<doublearrbets.Length; i++) {
				doublearrbets[i] = doublearrbets[i]*2;
		}
	}

	/// <summary>
	/// Accepts the pending refresh amount.
	/// </summary>
	public void RefreshChips ()
	{
		stopBlinkRefresh ();
	}

	//METHODS TO MANIPULATE BUTTON IMAGE
	void strtBlinkRefresh ()
	{
		RefreshButton.SetActive(true);
		StartCoroutine ("blinkButton");
	}

	/// <summary>
	/// Adds refreshAmt to the whole part, then recombines it with the fraction and splits again, so
	/// fractional refreshes carry over. A balance of 100 + 0.5 with 20.75 refreshed gives 121.25,
	/// split into 121 and 0.25; the refresh flags are then cleared.
	/// </summary>
	void stopBlinkRefresh (){
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format ("{0:00.00}", (dBalance+fractdBalance));
		isRefreshTaken = false;
	}

	//BLINKING REFRESH BUTTON ARRAY
	IEnumerator blinkButton() {
		float timer = 0;
		timer += Time.deltaTime;
		while(timer > 0) {
			RefreshButton.GetComponent<UnityEngine.UI.Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<UnityEngine.UI.Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds (0.4f);
		}
	}
	/// <summary>
	/// Leaves the room, asks the server for chips with "getchips" and removes the response
	/// listener, so this instance handles no further responses.
	/// </summary>
	public void LevelSelect ()
	{
		sfxServer.Send (new LeaveRoomRequest ());
		sfxServer.Send (new ExtensionRequest("getchips", new SFSObject() ));
			reset ();
	}
	
	void reset ()
	{
		sfxServer.RemoveEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	/// <summary>
	/// Takes an equal share of betamt off each covered number, but only where that number's total,
	/// rounded to a whole, is at least the rounded share. With a share of 2.5 against a total of 1,
	/// 1 &lt; 2, so that number is left unchanged.
	/// </summary>
	void clearBetamountsArray(int [] clearson,double betamt)
	{
		double divbets = (double)clearson.Length;
		double eachbetamt = betamt/divbets;
		for (int i = 0; i<clearson.Length; i++) {
			if(System.Math.Round(doublearrbets[clearson[i]])>= System.Math.Round(eachbetamt))
			{ 
				doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - eachbetamt;
			}
		}
	}




		/// <summary>
		/// Rules-window texts filled by updatePayoutsDetails.
		/// </summary>
		public UnityEngine.UI.Text payoutforstraight;
		public UnityEngine.UI.Text payoutforsplit;
		public UnityEngine.UI.Text payoutforstreet;
		public UnityEngine.UI.Text payoutforcorner;
		public UnityEngine.UI.Text payoutfordozen;
		public UnityEngine.UI.Text payoutforevenodd;
		public UnityEngine.UI.Text payoutforsix;
		public UnityEngine.UI.Text payoutforzerofivebets;

		/// <summary>
		/// Each text shows the value from WheelGamesPayoutDetails times a 10 chip, so a value of 35
		/// displays 350.
		/// </summary>
		void updatePayoutsDetails()
		{
			int chip = 10;
			payoutforstraight.text = string.Empty + (WheelGamesPayoutDetails.getStraightBet() * chip);
			payoutforsplit.text = string.Empty + (WheelGamesPayoutDetails.getSplitBet() * chip);
			payoutforstreet.text = string.Empty + (WheelGamesPayoutDetails.getStreetBet() * chip);
			payoutforcorner.text = string.Empty + (WheelGamesPayoutDetails.getCarnorBet() * chip);
			payoutfordozen.text = string.Empty + (WheelGamesPayoutDetails.getDozenBet() * chip);
			payoutforevenodd.text = string.Empty + (WheelGamesPayoutDetails.getEvenoddBet() * chip);
			payoutforsix.text = string.Empty + (WheelGamesPayoutDetails.getSixBet() * chip);
			payoutforzerofivebets.text = string.Empty + (WheelGamesPayoutDetails.getDoublezeroonerowBet() * chip);
	}
		
		public GameObject m_gUICam;

		/// <summary>
		/// Lists the numbers (0 to 37) that a bet of this type and position covers, for the
		/// per-number totals; an unknown combination returns null. The position arrives as the
		/// int-parsed position string of the spot.
		/// </summary>
		public int[] getnos(int bettype, int betpos) {
			switch (bettype) {
			case OTHERBETS:
				switch (betpos)
				{
				// Position 1 gives 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34,
				// 36 (odd for i 0 to 4 and 9 to 13, even otherwise); position 2 gives the other 18
				// numbers from 1 to 36.
				case 1:
					/*
* 1st series
*/
					int [] ret1 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						if (i >= 5 && i <= 8 || i >= 14)
						{
							ret1[i] = (((2 * (i+1))));
						}else
						{
							ret1[i] = ((2*i+1));
						}
					}
					return ret1;
				
				
				case 2:
					/*
* 2nd series
*/
					int [] ret2 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						if (i >= 5 && i <= 8 || i >= 14)
						{
							ret2[i] = ((2*i+1));
						}
						else
						{
							ret2[i] = (((2 * (i + 1))));
						}
					}
					return ret2;
					
				// Position 3 gives the even numbers 2 to 36, and position 4 the odd numbers 1 to
				// 35.
				case 3:
					/*
* red
*/
					int [] ret3 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						ret3[i] = (((2 * (i+1))));
					}
					return ret3;
					
				case 4:
					/*
* black
*/
					int [] ret4 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						ret4[i] = ((2*i+1));
					}
					return ret4;
				// Positions 5 and 6 give 1 to 18 and 19 to 36.
				case 5:
					/*
* 1to18
*/
					int [] ret5 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						ret5[i] = ((1+i));
					}
					return ret5;
				case 6:
					/*
* 19to36
*/
					int [] ret6 = new int[18];
					for (int i = 0; i < 18; i++)
					{
						ret6[i] = ((19+i));
					}
					return ret6;
				}
				break;
				case STRAIGHT: 
					/*
* straight
*/	
					int [] ret1g = new int[1];
					ret1g[0]=(betpos);
					return ret1g;
				// (betpos-1)/11 picks the formula. Positions 1 to 11 pair n with n+3 starting at 1
				// (1 gives 1, 4), 12 to 22 start at 2 (12 gives 2, 5), and 23 to 33 start at 3 (23
				// gives 3, 6). Positions 34 to 66 pair neighbours in a row (34 gives 1, 2; 46
				// gives 2, 3), and larger positions return the array still holding 0, 0.
				case SPLIT: 
					/*
* split
*/	
					int [] ret2g = new int[2];
					switch ((betpos-1)/11){
					case 0:
						ret2g[0]=(3*betpos-2);
						ret2g[1]=(3*betpos+1);
						return ret2g;
					case 1:
						ret2g[0]=(3*(betpos-11)-1);
						ret2g[1]=(3*(betpos-11)+2);
						return ret2g;
						
					case 2:
						ret2g[0]=(3*(betpos-22));
						ret2g[1]=(3*(betpos-22)+3);
						return ret2g;
						
					case 3:
					case 4:
					case 5:
						ret2g[0]=(3*((betpos - 34) % 12)+1 + ((betpos - 34) / 12));
						ret2g[1]=(3*((betpos - 34) % 12)+2 + ((betpos - 34) / 12));
						return ret2g;
						
					}
					return ret2g;
				// Position n covers 3n-2 to 3n, so 1 gives 1, 2, 3.
				case STREET: 
					/*
* street
*/	
					int [] ret3g = new int[3];
					ret3g[0]=(3*betpos-2);
					ret3g[1]=(3*betpos-1);
					ret3g[2]=(3*betpos);
					return ret3g;
				// Below 12 the square starts at 3n-2 (1 gives 1, 2, 4, 5). From 12 up, m = (n+1) %
				// 12 and it starts at 3m-1 (12 gives 2, 3, 5, 6; 22 gives 32, 33, 35, 36).
				case CORNER:
					/*
* corner
*/
					int [] ret4g = new int[4];
					if (betpos < 12)
					{
						ret4g[0]=(3*betpos-2);
						ret4g[1]=(3*betpos-1);
						ret4g[2]=(3*betpos+1);
						ret4g[3]=(3*betpos+2);
					}
					else
					{
						ret4g[0]=(3*((betpos+1)%12)-1);
						ret4g[1]=(3*((betpos+1)%12));
						ret4g[2]=(3*((betpos+1)%12)+2);
						ret4g[3]=(3*((betpos+1)%12)+3);
					}
					return ret4g;
				// Positions 1 to 9 give fixed sets of two, three or five numbers built from 0, 37,
				// 1, 2 and 3; position 9 covers all five.
				case  FIVE:
					switch (betpos)
					{
					case 1:
					/*
* five numbers
*/
						int [] ret5f1 = new int[2];
						ret5f1[0]=(0);
						ret5f1[1]=(37);
						return ret5f1;
					case 2:
						int [] ret5f2 = new int[2];
						ret5f2[0]=(0);
						ret5f2[1]=(1);
						return ret5f2;
					case 3:
						int [] ret5f3 = new int[2];
						ret5f3[0]=(0);
						ret5f3[1]=(2);
						return ret5f3;
					case 4:
						int [] ret5f4 = new int[2];
						ret5f4[0]=(2);
						ret5f4[1]=(37);
						return ret5f4;
					case 5:
						int [] ret5f5 = new int[2];
						ret5f5[0]=(3);
						ret5f5[1]=(37);
						return ret5f5;
					case 6:
						int [] ret5f6 = new int[3];
						ret5f6[0]=(0);
						ret5f6[1]=(1);
						ret5f6[2]=(2);
						return ret5f6;
					case 7:
						int [] ret5f7 = new int[3];
						ret5f7[0]=(0);
						ret5f7[1]=(37);
						ret5f7[2]=(2);
						return ret5f7;
					case 8:
						int [] ret5f8 = new int[3];
						ret5f8[0]=(2);
						ret5f8[1]=(37);
						ret5f8[2]=(3);
						return ret5f8;
					case 9:
						int [] ret5f9 = new int[5];
						ret5f9[0]=(0);
						ret5f9[1]=(37);
						ret5f9[2]=(1);
						ret5f9[3]=(2);
						ret5f9[4]=(3);
						return ret5f9;
					}
						break; 
				// Position n covers 3n-2 to 3n+3, so 1 gives 1 to 6.
				case LINE: 
					/*
* six numbers
*/
					int [] ret6g = new int[6];
					ret6g[0]=(3*betpos-2);
					ret6g[1]=(3*betpos-1);
					ret6g[2]=(3*betpos);
					ret6g[3]=(3*betpos+1);
					ret6g[4]=(3*betpos+2);
					ret6g[5]=(3*betpos+3);
					return ret6g;
				// Dozens 1 to 3 cover 1 to 12, 13 to 24 and 25 to 36.
				case DOZEN:
					switch (betpos)	{
					case 1:
						/*
* 1dozen dozen
*/
						int [] ret51 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret51[e] = ((e+1));
						}
						return ret51;
						
					case 2:
						/*
* 2dozen dozen
*/
						int [] ret52 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret52[e] = (12+(e+1));
						}
						return ret52;
						
					case 3:
						/*
* 3dozen dozen
*/
						int [] ret53 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret53[e] = (24+(e+1));
						}
						return ret53;
					}
					break;
				// Column k covers 3e+k for e from 0 to 11, so column 1 gives 1, 4, and so on up to
				// 34.
				case COLUMN:
					switch (betpos)
					{
					case 1:
						/*
* first column
*/
						int [] ret81 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret81[e] = (3*e+1);
						}
						return ret81;
					case 2:
						/*
* 2nd column
*/
						int [] ret82 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret82[e] = (3*e+2);
						}
						return ret82;
						
					case 3:
						/*
* 3rd column
*/
						int [] ret83 = new int[12];
						for (int e = 0; e < 12; e++)
						{
							ret83[e] = (3*e+3);
						}
						return ret83;
						}
					break;
					}
				return null;
		
		}
		
	/// <summary>
	/// Override accessors exposing the current chip value, the table-limit flag and the spin flag.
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
