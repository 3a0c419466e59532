/*
 * Runs one player's side of a timed two-wheel betting table. Chip taps reach AddSFSBetObject,
 * which records each stake twice at the same index: an SFSObject in allBets, which is sent to the
 * server, and a betInfo holding the on-screen chip in allBetsInfo, while dBalance and totalBet
 * change locally. FixedUpdate turns a per-second counter (tot) into a 60-second betting phase,
 * colours the clock, closes betting in the last 10 seconds and sends the stakes with an "MD"
 * request at second 54. The server's "MR" reply spins both wheels in coroutines, and once both
 * report stopping, CheckIfWheelHasStop shows the result, writes history and replaces the balance
 * with the server's figure.
 */
using UnityEngine;
using System.Collections;
using System;
using Sfs2X.Util;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Entities.Variables;
using System.Collections.Generic;
using UnityEngine.UI;


public class DCTimerGameLogic : DCGameManager {
	
	/// <summary>
	/// Full balance as a double; it is split into a whole part (dBalance) and a fraction
	/// (fractdBalance). For 123.45 that gives 123 and 0.45, and labels print their sum with
	/// "{0:00.00}", so 5.5 shows as "05.50".
	/// </summary>
	private double double_dBalance;
	/// <summary>
	/// Whole-number part of the balance, which all local stake arithmetic is done against; the
	/// fraction is only added back for display.
	/// </summary>
	private double dBalance;
	private double fractdBalance;
	
	private DCShowResults results;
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
	/// Win amount parsed from the last "MR" reply; showResults plays winSound when it is above zero
	/// and trySound otherwise.
	/// </summary>
	double tempval = 0;
	/// <summary>
	/// Server balance from the last "MR" reply, held until the wheels stop so the display doesn't
	/// change mid-spin.
	/// </summary>
	double arrivedBalance = 0;
	private bool individualMaxFlag = false;
	private bool totalMaxFlag = false;
	
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	public AudioClip trySound;
	public AudioClip winSound;
	
	private string winAmt = "0";
	/// <summary>
	/// False from StartWheelRotation until the next new stake, meaning the chips on the table
	/// belong to a spun round and their total has not been charged again locally;
	/// ClearAllBetOnTable refunds only while this is true.
	/// </summary>
	private bool bIsnewBet = true;
	private double minBetAmount = 2;
	protected Vector3 baseBallPosition;                 // Initial position of the ball.
	/// <summary>
	/// Counts wheel coroutines that have finished; CheckIfWheelHasStop acts when it reaches
	/// numWheelCheck (2) and resets it.
	/// </summary>
	protected int numWheelStopMoving = 0;				// Wheels that already stop rotating
	
	/// <summary>
	/// Scene name that "MR" and "refreshChips" replies must match before they are acted on.
	/// </summary>
	private string loadLevelLabel = "DoubleChanceTimer";
	
	private int nInnerWheel = 0;
	/// <summary>
	/// Per-slot straight stake totals for 100 slots; DoubleBet doubles every slot and refuses when
	/// any slot would pass STRAIGHTMAX after doubling.
	/// </summary>
	private double[] doublearrbets = new double[100];
	private bool bIsRebet = false;
	/// <summary>
	/// Set at round end when a stake was on the table; while set, new chips, removal rules, clear
	/// and double are redirected toward the Rebet button.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	public bool isWindowopend = false;
	private double STRAIGHTMAX = 500;
	private double OUTSTRAIGHTMAX = 50000;
	
	/// <summary>
	/// Balance received by "refreshChips" during the result window, applied by CheckIfWheelHasStop
	/// instead of arrivedBalance.
	/// </summary>
	private double tempDBalance;
	
	public GameObject RefreshButton;
	/// <summary>
	/// Pending refresh credit; later "refreshChips" replies add to it until the player accepts it
	/// through RefreshChips.
	/// </summary>
	private double refreshAmt = 0;
	private bool isRefreshTaken = false;
	
	//Rules
	public GameObject m_gRulesWindow;
	
	//AlertBox
	GameObject AlertBox;
	GameObject AlertLabel;
	public Text alert;
	
	//Refresh
	public Transform WinScreen;
	public Text LblWinScreen;
	
	//bet region
	private GameObject[] m_gDisableClick;
	//History
	private GameObject[] m_gBetRegion;
	//HistoryWindow
	private GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos { get; set; }
	public string m_sWon { get; set; }

	string m_sHandID;
	/// <summary>
	/// Zero until the first history row is written; afterwards each new row is preceded by an extra
	/// blank line.
	/// </summary>
	int flag = 0;
	int count;
	
	public bool IsPlacingBet { get; set; }
	
	private bool clr = false;
	public bool isRefreshChips { get; set; }
	
	private double betLimit = 0;
	
	public Button ButtonHistory;
	
	private string comment = "1";
	
	//History
	private LinkedList<string> pr = new LinkedList<string>();
	private LinkedList<string> pr2 = new LinkedList<string>();
	private LinkedList<string> handslist = new LinkedList<string>();
	
	/// <summary>
	/// Written by FixedUpdate from the clock phase; clear, rebet and double refuse while it is
	/// false.
	/// </summary>
	public bool BetAcceptFlag { get; private set; }
	
	private bool emptyflag = true;
	/// <summary>
	/// Second of the round at which the stakes are sent to the server.
	/// </summary>
	private int deltatime = 54;
	
	/// <summary>
	/// True after a clear, so the next send carries the table's stakes; FixedUpdate clears it once
	/// a non-empty stake has been sent.
	/// </summary>
	private bool bIsInitbet = true;
	
	private int numWheelCheck = 2;
	
	protected override void Start()
	{
		try {
			// A failed resolution change is ignored so the rest of the setup still runs.
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		} catch(Exception) {
		}
		isRefreshChips = false;
		bIsWheelRotating = false;
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		m_gOuterResult = GameObject.FindGameObjectsWithTag("OuterResult");
		m_gInnerResult = GameObject.FindGameObjectsWithTag("InnerResult");
		m_gStraightResult = GameObject.FindGameObjectsWithTag("StraightResult");
		m_gResultAnimation.SetActive(false);
		IsPlacingBet= false;
		results = (DCShowResults)FindObjectOfType(typeof(DCShowResults));
		ClockTimer = GameObject.Find("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		// Every extension reply from the shared connection reaches OnGameMoveResponse; the
		// listener is removed again in OnDestroy and reset.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		
		maxTotalBetLimit = 1000000;
		
		WinScreen.gameObject.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);

		GetComponent<AudioSource>().clip = clipSound;
		
		playerIDLabel.text = networkManager.userID;
		
		// The balance is read from NetworkManager after a short wait rather than inline.
		StartCoroutine(GetBalance());
		
		m_gRulesWindow.SetActive(false);
		
		
		// Static, so the most recently started instance owns it; "MR" replies are ignored by any
		// instance whose hash code differs.
		HashId = GetHashCode();
	
		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);
		
		try {
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		} catch(Exception) {
			
		}
		
		// AlertBox and AlertLabel must have been found above, or hiding them fails here.
		hideAlertBox();
		
		initmaxbets();
		
	}
	
	void OnDestroy() {
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	public GameObject m_CUICamera;
	
	public Text hid;
	public Transform ChipObj;
	public GameObject otherScript;
	private BingoAtlas bingoAtlas;
	
	public GameObject m_gUICam;
	
	//Ball position
	public Transform m_gInnerWheel;
	public Transform m_gOuterWheel;
	
	//Stop Wheel anim
	public bool ShowOuterwheelResult = false;
	public bool ShowInnerwheelResult = false;
	public bool StopRotation = false;
	
	//Speed
	public float Speed = 0;
	public float StopSpeed = 0;
	
	private float outerwheelspeed = 0;
	private float innerwheelspeed = 0;

	//Wheel Cursor
	public DCTimerCursor m_Cursor1;
	public DCTimerCursor m_Cursor2;
	
	//Previous History
	public Text OuterResultLabel;
	public Text InnerResultLabel;
	private string CombineResult;
	
	public GameObject[] m_gOuterResult;
	public GameObject[] m_gInnerResult;
	public GameObject[] m_gStraightResult;
	public GameObject m_gResultAnimation;
	public Text TextResult;
	public GameObject m_gCombineLabel;
	
	private bool isclearenable;
	
	/// <summary>
	/// Appends the latest outer and inner results to the two history lists, prints the last 13 of
	/// each, then highlights the winning outer circle, inner segment and combined straight cell.
	/// Must run after AnimationCombineResult, which builds CombineResult, and before
	/// StopAnimationCombineResult clears the cursor results.
	/// </summary>
	private void showResults() {
		pr.AddLast(m_Cursor1.m_sResult);
		pr2.AddLast(m_Cursor2.m_sResult);
		OuterResultLabel.text = string.Empty;
		InnerResultLabel.text = string.Empty;
		int count = 13;
		int size = pr.Count;
		bool flag = true;
		LinkedList<string>.Enumerator it = pr.GetEnumerator();
		LinkedList<string>.Enumerator it2 = pr2.GetEnumerator();
		if(size < count) {
			count = size;
		}
		// Both lists grow together, so skipping the same count on each keeps them aligned; with 20
		// entries, 7 are skipped and entries 8 to 20 are printed.
		for(int i = 0; i < size - count; i++) {
			it.MoveNext();
			it2.MoveNext();
		}
		// Stops as soon as either enumerator runs out.
		for(int j = size-count; j < size && flag; j++) {
			if(!it.MoveNext()) {
				flag = false;
			}
			if(!it2.MoveNext()) {
				flag = false;
			}
			OuterResultLabel.text += "  " + it.Current;
			InnerResultLabel.text += "  " + it2.Current;
		}
		foreach(GameObject go in m_gOuterResult)
		{
			// Cells are matched by name, so a result of "7" lights the object named "Circle7".
			if(go.name == "Circle" + m_Cursor1.m_sResult)
			{
				GameObject go1 = GameObject.Find(go.name);
				go1.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName ("CircleGreen");
			}
		}
		foreach(GameObject go in m_gInnerResult)
		{
			if(go.name == "Inner" + m_Cursor2.m_sResult)
			{
				GameObject go1 = GameObject.Find(go.name);
				go1.GetComponent<Image>().color = new Color(1,0,0,1);
			}
		}
		
		foreach(GameObject go in m_gStraightResult)
		{
			if(go.name == "Straight" + CombineResult)
			{
				GameObject go1 = GameObject.Find(go.name);
				ShowCombineResult(go1);
			}
		}
		
		if(tempval > 0) {
			GetComponent<AudioSource>().clip = winSound;
			GetComponent<AudioSource>().Play();
		} else {
			GetComponent<AudioSource>().clip = trySound;
			GetComponent<AudioSource>().Play();
		}
		
		
	}
	// History end
	
	bool isAnimationPlaying = false;
	/// <summary>
	/// Joins the two wheel results into one label, so outer "3" and inner "7" give "37", which also
	/// names the straight cell that showResults blinks.
	/// </summary>
	private void AnimationCombineResult()
	{
		GetComponent<AudioSource>().loop = false;
		isAnimationPlaying = true;
		CombineResult = m_Cursor1.m_sResult + m_Cursor2.m_sResult;
		m_gResultAnimation.SetActive(true);
		TextResult.text = CombineResult;
		isAnimationPlaying = false;
	}
	
	/// <summary>
	/// Clears the cursor results as well as the banner, so it must not run before showResults has
	/// read them.
	/// </summary>
	private void StopAnimationCombineResult()
	{
		m_gResultAnimation.SetActive(false);
		TextResult.text = string.Empty;
		
		m_Cursor1.m_sResult = string.Empty;
		m_Cursor2.m_sResult = string.Empty;
		CombineResult = string.Empty;
	}
	
	private void ShowCombineResult(GameObject go)
	{
		StartCoroutine("BlinkResult", go);
	}

	/// <summary>
	/// The timer is positive after the first addition and never changed in the loop, so the cell
	/// keeps toggling between opaque and transparent yellow every half second until HideResult
	/// stops it by name.
	/// </summary>
	IEnumerator BlinkResult(GameObject go)
	{
		float timer = 0;
		timer += Time.deltaTime;
		while(timer > 0)
		{
			go.GetComponent<Image>().color = new Color(1,1,0,1);
			yield return new WaitForSeconds(0.5f);
			go.GetComponent<Image>().color = new Color(1,1,0, 0);
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Returns every result cell to its idle look; FixedUpdate calls it once when betting closes,
	/// and Rebet calls it when the stake is replayed.
	/// </summary>
	private void HideResult()
	{
		//For outer result
		foreach(GameObject go in m_gOuterResult)
		{
			go.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("CircleBlack");
		}
		//For Inner result
		foreach(GameObject go in m_gInnerResult)
		{
			go.GetComponent<Image>().color = new Color(1,0,0,0);
		}
		
		foreach(GameObject go in m_gStraightResult)
		{
			// Stopping by name halts every BlinkResult started with the string overload on this
			// component.
			StopCoroutine("BlinkResult");
			go.GetComponent<Image>().color = new Color(1,1,1,0);
		}
		
		StopAnimationCombineResult();		
	}
	
	bool totflag;
	bool mrflag;
	
	bool sendSpin = false;
	bool sendFlag = false;
	bool sentStatusFlag = false;
	
	bool refreshatend = true;
	
	bool totInitFlag = true;
	
	/// <summary>
	/// Appends one row to each history column using the fields set during the round; the stake
	/// shown is totalBet, which still holds the round's stake when CheckIfWheelHasStop calls this.
	/// </summary>
	public void HistoryContent() {
		count++;
		if(flag != 0) {
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		m_lBallPosLabel.text += "\n"+m_sBallPos;
		m_lPlayLabel.text += "\n"+totalBet.ToString();
		m_lWonLabel.text += "\n"+m_sWon;
		m_lNoLabel.text += "\n"+count.ToString();
		m_lHandIDLabel.text += "\n"+m_sHandID;
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		flag = 1;
		
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		m_sHandID = string.Empty;
	}
	
	/// <summary>
	/// Refused while a refresh credit is pending. Clear and double are hidden while the window is
	/// open, and isclearenable records that they were visible so HideHistory can restore them.
	/// </summary>
	public void ShowHistory() {
		if(isRefreshChips) {
			ShowAlert("Accept Refresh Amount");
			return;
		}
		isWindowopend = true;
		m_gHistory.SetActive(true);
		if(bIsRebetNSpinOn) {
			rebetButton.SetActive(false);
		} else {
			if(clearButton.active) {
				clearButton.SetActive (false);
				doubleButton.SetActive (false);
				isclearenable = true;
			}
		}
	}
	
	public void HideHistory() {
		m_gHistory.SetActive(false);
		if(bIsRebetNSpinOn) {
			rebetButton.SetActive(true);
		} else {
			if(isclearenable) {
				clearButton.SetActive (true);
				doubleButton.SetActive (true);
				isclearenable = false;
			}
		}
		isWindowopend = false;
	}
	
	/// <summary>
	/// Returns only the whole-number part; the fraction is kept separately.
	/// </summary>
	public double getDBalance() {
		return dBalance;
	}
	
	private void initmaxbets() {
		for (int i = 0; i < doublearrbets.Length; i++) {
			doublearrbets[i] = 0;
		}	
	}
	
	/// <summary>
	/// Turns on every collider under the objects tagged "Disable"; DisableClick below turns them
	/// off.
	/// </summary>
	public void EnableClick() {
		foreach(GameObject go in m_gDisableClick) {
			Collider[] cols = go.GetComponentsInChildren<Collider>();
			foreach(Collider col in cols) {
				col.GetComponent<Collider>().enabled = true;
			}
		}
	}
	
	public void DisableClick() {
		foreach(GameObject go in m_gDisableClick) {
			Collider[] cols = go.GetComponentsInChildren<Collider>();
			foreach(Collider col in cols) {
				col.GetComponent<Collider>().enabled = false;
			}
		}
	}
	
	public Text TimerLabel;
	private GameObject ClockTimer;
	private float tot;
	
	/// <summary>
	/// Waits 0.01 s, then splits NetworkManager's real-chip balance into whole and fractional parts
	/// and shows it.
	/// </summary>
	private IEnumerator GetBalance()
	{
		float time = 0;
		yield return new WaitForSeconds(0.01f);
		time += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
		
	}
	
	int correction = 0;
	
	/// <summary>
	/// Shifts NetworkManager's time value so the clock reads v seconds. With 100 s elapsed and a
	/// time value of 5, calling with 60 gives a correction of 60 - 105 = -45. The field is reset to
	/// 0 so FixedUpdate doesn't add it again.
	/// </summary>
	private void SetTime(int v) {
		correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
		networkManager.timeValue += correction;
		correction = 0;
		
	}
	bool bMsgDirty = false;
	private static Dictionary<string, int> ki;
	
	private static int HashId = -1;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.D))
			if(!isWindowopend)
				DoubleBet ();
	}
	/// <summary>
	/// Runs the round clock. tot is the current second. Under 35 the clock is green and betting is
	/// open; from 35 to 49 it is yellow; from 50 it is red, betting closes and buttons hide. At 54
	/// the stakes are sent, and after 60 the result phase lasts until networkManager.Amtimervalue.
	/// </summary>
	void FixedUpdate () {
		if(networkManager.waitFlag) {
			int v = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			networkManager.setTimeValue(v);
			v = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
			
			tot = v + networkManager.getTimeValue;
			checkNetWork();

			// The first step after start, or after the round wraps, skips the send and wrap
			// checks.
			if(totInitFlag) {
				totInitFlag = false;
			} else {
				// sentStatusFlag makes this fire once per round; it is reset near the end of the
				// result phase.
				if(tot == deltatime && !sentStatusFlag) {
					sendFlag = true;
					sentStatusFlag = true;
					bIsWheelRotating = false;
				}
				if(tot == networkManager.Amtimervalue) {
					try {
						totInitFlag = true;
					} catch(Exception) {
					}
				}
			}
			
			// Prompts the player at the start of the betting phase, choosing the message from the
			// pending-refresh, rebet and chip-selection states.
			if(tot == 0) {
				if(isRefreshChips) {
					ShowAlert("Accept Refresh Amount");
				} else {
					if(totalBet > 0 && bIsRebetNSpinOn) {
						ShowAlert("Please click on Rebet button");
					} else {
						if(betAmt == 0) {
							ShowAlert("Please select a Chip before placing bets!");
						} else {
							ShowAlert("Please Place The Bet");
						}
						
					}
				}
			}
			
			if(!networkManager.totflag) {
				if(tot >= 0 && tot <= 60) {
					// 60 - tot is the time left. At tot = 42, 18 seconds remain, which falls in
					// the yellow band.
					if(60-tot<=25 && 60-tot>10) {
						if(!ButtonHistory.interactable){
							ButtonHistory.interactable = true;
						}
						BetAcceptFlag = true;
						ClockTimer.GetComponent<Image>().color = Color.yellow;
					}else if(60-tot<=10) {
						// BetAcceptFlag is still true from the previous step only on the first red
						// step, so the previous result is hidden once.
						if(BetAcceptFlag) {
							HideResult();
						}
						BetAcceptFlag = false;
						ClockTimer.GetComponent<Image>().color = Color.red;
						ButtonHistory.interactable = false;
						if(isWindowopend) {
							HideHistory ();
						}
						if(rebetButton.active) {
							rebetButton.SetActive(false);
						}
						if(clearButton.active) {
							clearButton.SetActive (false);
							doubleButton.SetActive (false);
						}
					} else {
						if(!ButtonHistory.interactable) {
							ButtonHistory.interactable = true;
						}
						BetAcceptFlag = true;
						ClockTimer.GetComponent<Image>().color = Color.green;
						if(bIsRebetNSpinOn && !rebetButton.active) {
							rebetButton.SetActive(true);
						}
					}
					// Drains the clock ring as time passes; at tot = 15 the fill is 0.75.
					ClockTimer.GetComponent<Image>().fillAmount = 1 - (tot/60) ;
					if(tot == 60) {
						networkManager.totflag = true;
						BetAcceptFlag = false;
					}
					TimerLabel.text = "Time Left: "+(60-tot);
				}
			} else {
				if(tot > 60 && tot <= networkManager.Amtimervalue) {
					BetAcceptFlag = false;
					ClockTimer.GetComponent<Image>().color = Color.clear;
					TimerLabel.text = " " ;
					ClockTimer.GetComponent<Image>().fillAmount = 0 ;
				}
				// Near the end of the result phase the send guard is reset. The stake is cleared
				// if the balance can't cover it, and any stake left puts the table into rebet
				// mode.
				if(tot >= networkManager.Amtimervalue - 1) {
					sentStatusFlag = false;
					checkNclearReBet();
					if(totalBet > 0) {
						bIsRebetNSpinOn = true;
					}
					ClockTimer.GetComponent<Image>().fillAmount = 0 ;
				}
			}
			
			if(sendSpin) {
				try {
					sendSpin = false;
				} catch(Exception) {
				}
			}

			// Decides what the server receives. A pending rebet or fresh stakes are sent as they
			// are, or as an empty list when the total is zero. Otherwise the previous round's
			// chips are cleared and an empty list is sent, so unreplayed stakes aren't bet again.
			// sendFlag is cleared only by the send methods, so an exception leaves it set for the
			// next step.
			if(sendFlag) {
				try {
					if(bIsRebet || bIsInitbet) {
						if(bIsRebet) {
							bIsRebet = false;
						} else if(totalBet > 0) {
							bIsInitbet = false;
						}
						
						if(totalBet > 0) {
							SendBetDetails();
						} else {
							SendEmptyBetDetails();
						}
					} else {
						ClearAllBetOnTable();
						SendEmptyBetDetails();
					}
				} catch(Exception) {
				}

			}
			
			//hotkey
			if(Input.GetKeyDown(KeyCode.C))
				if(!isWindowopend)
					ClearAllBet();

		}
		
		
		
	}
	
	
	
	/// <summary>
	/// When the connection is lost, shows a message that stays up (type 2) and asks NetworkManager
	/// to reload the login screen.
	/// </summary>
	private void checkNetWork() {
		if(!sfxServer.IsConnected) {
			showAlertBox("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen();
		}
	}
	
	private void checkNetWork1() {
		showAlertBox("Please Wait Network is not Responding",2);
		networkManager.reLoadLoginScreen();
	}
	
	/// <summary>
	/// Shows a self-hiding message and loads the first scene in the build.
	/// </summary>
	private void reLoadLoginScreen() {
		showAlertBox("ReLogin Again",1);
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Runs every check rather than stopping at the first failure, but showAlertBox ignores new
	/// messages while one is shown, so only the first failing message appears. For example, with
	/// minBet 10, 5 already on the spot and a 2 chip, 7 &lt; 10 fails.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt) {
		bool returnValue = true;
		
		if(totalBet >= maxTotalBetLimit) {
			ShowAlert("Max Bet Limit Reached!");
			returnValue = false;
		}
		
		if(dBalance <= 0 || betAmt > dBalance) {
			ShowAlert("Insufficient Balance To Place Bet");
			returnValue = false;
		}
		
		if(getBetAmtOnPos(bettype, betpos) + betAmt < minBet) {
			if(dBalance < minBet) {
				ShowAlert ("Insufficient Balance To Place Bet");
			} else {
				ShowAlert ("Minimum play amount is " + minBet + " Board Bet position");
			}
			returnValue = false;
		}
		
		if(getBetAmtOnPos(bettype, betpos) >= maxBet) {
			ShowAlert ("Maximum play amount is " + maxBet + " Board Bet position");
			returnValue = false;
		}
		
		return returnValue;
	}
	
	/// <summary>
	/// Sums the stakes in allBets that match both the bet type and the position string; 0 when none
	/// match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos) {
		double returnValue = 0;
		SFSObject bet = new SFSObject();
		for(int i = 0 ; i < allBets.Size() ; i++) {
			bet = (SFSObject)allBets.GetSFSObject(i);
			if(betPos == bet.GetUtfString(betPosition) && bettype == bet.GetInt(betType)) {
				returnValue += bet.GetDouble(betAmount);	
			}
		}
		return returnValue;
	}
	
	/// <summary>
	/// Returns false and clears the table when the balance can't cover the previous stake;
	/// otherwise leaves the stake in place and returns true.
	/// </summary>
	private bool checkNclearReBet() {
		bool returnValue = false;
		
		if(dBalance < prevBetTotal) {
			ClearAllBetOnTable();
		} else {
			returnValue = true;
		}
		
		return returnValue;
	}

	/// <summary>
	/// Entry point for a tap on a board spot. In rebet mode new chips are refused. The first chip
	/// after a spin re-charges the previous stake still on the table, when the balance covers it,
	/// before the new chip is added.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet){
		if(bIsRebetNSpinOn) {
			ShowAlert("Please Click on Rebet button");
			return;
		} else {
			winLabel.text = string.Empty;
			bool validness = checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt);
			if(validness) {
				if(!bIsnewBet) {
					if(checkNclearReBet()) {
						totalBet = prevBetTotal;
						dBalance = dBalance - totalBet;
					}
					prevBetTotal = 0;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
				}
				
				double tempBetAmt = betAmt;
				// A chip larger than the spot's maximum is refused outright rather than trimmed.
				if(tempBetAmt > _maxBet) {
					tempBetAmt = _maxBet;
					ShowAlert("Maximum play amount is " + _maxBet + " Board Bet position");
					return;
				} else {
					if(tempBetAmt > dBalance) {
						if((getBetAmtOnPos(_betType, _betPos) + dBalance) > _minBet) {
							tempBetAmt = dBalance;
						} else {
							ShowAlert("Insufficient balance to play");
							return;
						}
					}
					
				}
				
				// Returns true when the spot already holds a stake, which was then topped up or
				// refused there; only false leads to a new chip object.
				if(!CheckForOverrideBet(_betPos, _betType, tempBetAmt, _maxBet)) {
					
					if(totalBet + tempBetAmt > maxTotalBetLimit) {
						ShowAlert ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
						return;
					}
					
					totalBet += tempBetAmt;
					if(totalBet > maxTotalBetLimit) {
						tempBetAmt = (maxTotalBetLimit) - (totalBet - tempBetAmt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
						ShowAlert("Max Bet Limit Reached!");
					} 
					totalBetLabel.text = string.Empty + totalBet.ToString();
					
					dBalance -= tempBetAmt;
					
					GetComponent<AudioSource>().clip = clipSound;
					GetComponent<AudioSource>().Play();
					
					
					balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
					Transform chips = (Transform) Instantiate(ChipObj);
					chips.parent = GameObject.Find("BetRegion").transform;
					chips.localScale = new Vector3(1.5f, 1.5f, 1.5f);
					chips.position = _betCollider.bounds.center;
					chips.localEulerAngles = new Vector3(0, 0, 0);
					Text chipbetlabel = chips.GetComponentInChildren<Text>();
					chipbetlabel.text = tempBetAmt.ToString();
					
					// The two lists are appended together so index i names the same bet in both;
					// RemoveBet and CheckForOverrideBet rely on that.
					allBetsInfo.Add(new betInfo(chips, _betCollider, _maxBet, tempBetAmt.ToString(), _betType, _betPos));
					
					SFSObject bet = new SFSObject();
					bet.PutInt(betType, _betType);
					bet.PutUtfString(betPosition, _betPos);
					bet.PutDouble(betAmount, tempBetAmt);
					bet.PutInt(maxbetlimit, _maxBet);
					allBets.AddSFSObject(bet);
					
					if(!clearButton.active) {
						clearButton.SetActive (true);
						doubleButton.SetActive (true);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Splits the stake evenly across the covered slots and reports whether any slot would pass
	/// STRAIGHTMAX. With 30 over 3 slots, each gets 10, so a slot already at 495 gives 495 + 10 -
	/// 500 = 5 &gt; 0 and the result is true.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson, double betamt) {
		bool returnValue = false;
	
		double denom = (double)betson.Length;
		double newamt = betamt / denom;
		for (int i = 0; i < betson.Length && !returnValue; i++) {
			double overflowval = Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(newamt, 2) - STRAIGHTMAX;
			if(overflowval > 0) {
				returnValue = true;
			}
		}
		
		return returnValue;
	}
	
	/// <summary>
	/// Adds an equal share of the amount to each covered slot; 30 over 3 slots adds 10 to each.
	/// </summary>
	private void updateBetamounts(int[] betson, double amt) {
		double newamt = amt/(double)betson.Length;
		for (int i = 0; i < betson.Length; i++) {
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + newamt;
		}
	}
	
	/// <summary>
	/// Tops up an existing stake on the same type and position in place, charging only the new
	/// chip. With 20 on the spot, a 10 chip, spot max 100 and totalBet 50, the spot becomes 30,
	/// totalBet 60 and dBalance drops by 10. The spot is refused once it equals its max or the
	/// table limit is set, and also when the new amount would pass the spot's max or the total
	/// limit.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet) {
		double tempVal = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		
		double tempTotalBet = totalBet;
		double existingbet = 0;
		for(int i = 0 ;i < allBets.Size() ; i++) {
			existingbet = 0;
			SFSObject bet = (SFSObject)allBets.GetSFSObject(i);
			
			if(_betPos == bet.GetUtfString(betPosition) && _betType == bet.GetInt(betType)) {
				if(bet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit) {
					ShowAlert("Max Bet Limit Reached!");
					return true;
				}
				
				double tempamt = amt;
				
				existingbet = bet.GetDouble(betAmount);
				amt += bet.GetDouble(betAmount);
				if(amt + tempTotalBet > maxTotalBetLimit) {
					ShowAlert ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				
				if(amt > maxTotalBetLimit) {
					ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				
				if(amt > _maxBet) {
					ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				
				tempTotalBet += tempamt;
				if(tempTotalBet > maxTotalBetLimit) {
					if(!individualMaxFlag) {
						tempVal = _maxBet - totalBet;
						amt = tempVal + existingbet;
					}
					
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				} else {
					totalBet = tempTotalBet;
				}
				
				if(individualMaxFlag) {
					dBalance -= tempamt;
				} else if(totalMaxFlag) {
					dBalance -= tempVal;
					amt = amt;
				} else {
					dBalance -= tempamt;
				}
				
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
				totalBetLabel.text = string.Empty + totalBet.ToString();
				
				Transform chips = allBetsInfo[i].chipsPlaced;
				Text chipbetlabel = chips.GetComponentInChildren<Text>();
				chipbetlabel.text = amt.ToString();
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				return true;
			}
		}
		return false;
		
	}
	
	
	
	
	
	/// <summary>
	/// Handles the server's round reply ("MR") and refresh notices ("refreshChips"); each is acted
	/// on only while this game scene is loaded.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) {
			string cmd = (string)evt.Params[ "cmd" ];
			ISFSObject param = (SFSObject)evt.Params[ "params" ];
			
			switch ( cmd )
			{
				
			case "MR":
				// The hash check lets only the instance that last ran Start handle the result.
				if(Application.loadedLevelName.Equals(loadLevelLabel) && GetHashCode() == HashId) {
					Debug.Log("MR called");
					
					try {
						comment = param.GetUtfString("comment").Trim();
					} catch(Exception) {
						checkNetWork1();
					}
					
					string randomnum = string.Empty;
					string wheelresult = string.Empty;
					try {
						randomnum = param.GetUtfString("innerwheelresult");
						wheelresult = param.GetUtfString("outerwheelresult");
					} catch(Exception) {
						checkNetWork1();
					}
					winAmt = param.GetUtfString("winamount");
					Debug.Log("Result - Outer wheel: " + wheelresult + " Inner wheel: " + randomnum + " Win Amount: " + winAmt);
					tempval = double.Parse(winAmt);
					
					// These two flags mark the result window, which changes how a "refreshChips"
					// reply is applied.
					refreshatend = false;
					mrflag = true;

					arrivedBalance = double.Parse(param.GetUtfString("realchips"));
					
					try {
						StartWheelRotation();
					
						StartRotation(wheelresult, randomnum);
						
						string temp = param.GetUtfString("handid").Trim();
						Debug.Log("MR - Hand id: " + temp);

						// A hand id of "0" means the round carried no accepted stake, so the table
						// is cleared and no history row is written. A hand id seen before is
						// treated as a network fault and sends the player back to login.
						if(temp != "0") {
							m_sHandID = temp;
							if(handslist.Contains(m_sHandID)) {
								ShowAlert("Network Disconnected");
								checkNetWork1();
							} else {
								handslist.AddFirst(m_sHandID);
							}
						} else {
							m_sHandID = "0";
							ClearAllBetOnTable();
						}
						
						
						

					} catch(Exception) {
					}
					
					clr = false;
					// Re-syncs the clock to second 60 when the result arrives.
					SetTime(60);
					sendSpin = true;
					
				}
				break;
			// At second 60 after a result, or in the result window, the new balance is stashed for
			// CheckIfWheelHasStop. From 51 to 59 the notice is ignored. Otherwise the refresh
			// amount is added to the pending credit and the refresh button starts blinking, so 20
			// then 30 leaves 50 to accept.
			case "refreshChips":
				if(Application.loadedLevelName == loadLevelLabel) {
					if(tot == 60) {
						if(mrflag) {
							tempDBalance = param.GetDouble("realchips");
							isRefreshChips = true;
						}
					}  else if(tot >= 51 && tot <= 60) {
						
					} else {
						if(tot > 60) {
							if(refreshatend) {
								isRefreshChips = true;
								if(!isRefreshTaken) {
									try {
										refreshAmt = param.GetDouble("refreshAmount");
										strtBlinkRefresh();
										isRefreshTaken = true;
									} catch(Exception) {
										
									}
								} else {
									double tmp = param.GetDouble("refreshAmount");
									refreshAmt += tmp;
								}
							} else {
								if(mrflag) {
									tempDBalance = param.GetDouble("realchips");
									isRefreshChips = true;
								}
							} 
						} else {
							
							isRefreshChips = true;
							if(!isRefreshTaken) {
								try{
									refreshAmt = param.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}catch(Exception){
									
								}
							} else {
								double tmp = param.GetDouble("refreshAmount");
								refreshAmt += tmp;
							}
						
							
						} 
					}
					
					
			}
				break;
			}
			
			
				
			
	}
	
	/// <summary>
	/// Sends the whole allBets array under "MDOS" as extension command "MD" to the last joined room
	/// and clears the send request.
	/// </summary>
	public override void SendBetDetails() {
				
		sendFlag = false;
		emptyflag = false;
		SFSObject data = new SFSObject();
		
		data.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", data, sfxServer.LastJoinedRoom));
	}
	
	/// <summary>
	/// Same request as SendBetDetails but with an empty array, telling the server no stake is
	/// placed this round.
	/// </summary>
	public void SendEmptyBetDetails() {
		
		sendFlag = false;
		emptyflag = true;
		SFSObject data = new SFSObject();
		
		SFSArray emptyarr = new SFSArray();
		data.PutSFSArray("MDOS", emptyarr);
		sfxServer.Send(new ExtensionRequest("MD", data, sfxServer.LastJoinedRoom));
	}
	
	
	
	/// <summary>
	/// Runs once per result, guarded by clr, which each "MR" resets; puts the latest result first
	/// and prints the first six entries.
	/// </summary>
	private void AppendPrevResult(){
		if(!clr){
				pr.AddFirst(results.presultsLabel);
				previousResultsLabel.text = string.Empty;
				
				int numResult = 0;
				foreach(string go in pr) {
					if(numResult < 6)
						previousResultsLabel.text += go;
					numResult++;
				}
				
				
				clr = true;
		}
	} 
	
	/// <summary>
	/// Marks the stake as spun: prevBetTotal keeps the amount for a later rebet, bIsnewBet goes
	/// false so clearing won't refund it, and clear, double and history are disabled.
	/// </summary>
	public override void StartWheelRotation() {
		sendSpin = false;
		bIsWheelRotating = true;
		prevBetTotal = totalBet;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		ButtonHistory.interactable = false;	
		
		bIsnewBet = false;
	}
	
	/// <summary>
	/// Stores the results on the cursors before the spin starts, and the ball-position text for the
	/// history row.
	/// </summary>
	public void StartRotation(string outer, string inner)
	{
		m_Cursor1.m_sResult = outer;
		m_Cursor2.m_sResult = inner;
		StartCoroutine("RotateWheel");
		m_sBallPos = outer+" , "+inner;
	}
	
	/// <summary>
	/// Spins both wheels in opposite directions, slowing by 1 per second of real time from 6. With
	/// StopSpeed 3 this fast phase lasts about 3 seconds before the two steady-speed coroutines
	/// take over.
	/// </summary>
	private IEnumerator RotateWheel()
	{
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		Speed = 6.0f;
		StopRotation = false;
		
		while(Speed >= StopSpeed)
		{
			Speed -= Time.deltaTime;
			m_gInnerWheel.Rotate(Vector3.up, Speed);
			m_gOuterWheel.Rotate(-Vector3.up, Speed);
			yield return null;
		}
		
		StartCoroutine("OuterWheelRotation");
		StartCoroutine("InnerWheelRotation");
		StopRotation = true;
	}
	
	/// <summary>
	/// Turns the outer wheel until ShowOuterwheelResult becomes true; this class only sets it
	/// false, so the loop runs until it is set through the public field. Then it reports the stop.
	/// </summary>
	private IEnumerator OuterWheelRotation()
	{
		outerwheelspeed = 3f;
		ShowOuterwheelResult = false;
		while(!ShowOuterwheelResult)
		{
			m_gOuterWheel.Rotate(-Vector3.up, outerwheelspeed);
			yield return null;
		}
		CheckIfWheelHasStop();	
	}
	
	/// <summary>
	/// Same as the outer loop for the inner wheel; the second report to arrive is the one that
	/// finishes the round.
	/// </summary>
	private IEnumerator InnerWheelRotation()
	{
		innerwheelspeed = 3f;
		ShowInnerwheelResult = false;
		while(!ShowInnerwheelResult)
		{
			m_gInnerWheel.Rotate(Vector3.up, innerwheelspeed);
			yield return null;
		}
		CheckIfWheelHasStop();	
	}
	
	/// <summary>
	/// Selects a chip by its 1-based button index. The previously selected button is restored to
	/// normal size and made clickable, and the new one is enlarged to 1.3 and made non-clickable. A
	/// lastBetChip of 0 means no chip was selected yet.
	/// </summary>
	private void AddChip(int _amt, int _chip) {
		betAmt = _amt;
		if(lastBetChip != 0) 
		{
			betChips[(lastBetChip - 1)].interactable = true;
			GameObject tmp = GameObject.Find(betChips[(lastBetChip - 1)].name);
			tmp.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		
		
		lastBetChip = _chip;
		GameObject go = GameObject.Find(betChips[(lastBetChip - 1)].name);
		go.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		betChips[(lastBetChip - 1)].interactable = false;
	}
	
	/// <summary>
	/// Each wrapper pairs a chip value with its button position; AddChip50, for example, selects
	/// value 50 on betChips[4].
	/// </summary>
	public void AddChip2() {
		AddChip(2,1);
	}
	
	public void AddChip5() {
		AddChip(5,2);
	}
	
	public void AddChip10() {
		AddChip(10,3);
	}
	
	public void AddChip20() {
		AddChip(20,4);
	}
	
	public void AddChip50() {
		AddChip(50,5);
	}	
	
	public void AddChip100() {
		AddChip(100,6);
	}
	
	public void AddChip500() {
		AddChip(500,7);
	}
	
	public void AddChip1k() {
		AddChip(1000,8);
	}
	
	public void AddChip3k() {
		AddChip(3000,9);
	}
	
	/// <summary>
	/// Removes every stake from the end of allBets, destroys the chip objects and re-enables their
	/// colliders. totalBet is refunded only when it was charged locally and not yet spun
	/// (bIsnewBet). prevBetTotal keeps the cleared total before totalBet is zeroed, and all rebet
	/// and send flags return to their fresh state.
	/// </summary>
	protected override void ClearAllBetOnTable() {
		int length = allBets.Size();
		int index = allBets.Size() - 1;
		while(allBets.Size() != 0) {
			allBets.RemoveElementAt (index);
			index = allBets.Size() - 1;
		}
		foreach(betInfo bi in allBetsInfo) {
			Destroy(bi.chipsPlaced.gameObject);
			bi.betCollider.enabled = true;
		}
		allBetsInfo.Clear();
		
		if(bIsnewBet) {
			dBalance += totalBet;
			balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
		}
		
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = string.Empty;
		
		paidAmt.text = string.Empty;
		winLabel.text = string.Empty;
		bIsRebetNSpinOn = false;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsnewBet = true;
		bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive(false);
	}
	
	/// <summary>
	/// Called by each wheel coroutine; only the second call finishes the round.
	/// </summary>
	public override void CheckIfWheelHasStop() {
		numWheelStopMoving++;
		if(numWheelStopMoving >= numWheelCheck)
		{
			numWheelStopMoving = 0;
			AnimationCombineResult();
			
			double displayAmt = Double.Parse(winAmt);
			// The win text is rounded to two places, so "7.456" displays as 7.46; a positive win
			// also shows the win banner.
			winAmt = System.Math.Round(displayAmt, 2) + string.Empty;
			if(displayAmt > 0) {
				ShowTweenLabel(winAmt);
			}
			m_sWon = winAmt;
			if(!m_sHandID.Equals("0")) {
				winLabel.text = string.Empty + winAmt;
				hid.text = string.Empty + m_sHandID;
				
				HistoryContent();
				
			} else {
				winLabel.text = string.Empty;
				hid.text = "-----";
			}
			
			// The balance shown after a spin is the server's, or the balance stashed by a refresh
			// notice, which clears the pending refresh.
			if(!isRefreshChips) {
				double_dBalance = arrivedBalance;
				dBalance = (int)(double_dBalance);
				fractdBalance = double_dBalance - dBalance;
			} else {
				double_dBalance = tempDBalance;
				dBalance = (int)(double_dBalance);
				fractdBalance = double_dBalance - dBalance;
				tempDBalance = 0;
				isRefreshChips = false;
			}
			showResults();
			
			balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
			
			// Chips are hidden rather than destroyed, so Rebet can show the same objects again.
			if(allBetsInfo != null) {
				foreach(betInfo bet in allBetsInfo)
				{
					bet.chipsPlaced.gameObject.SetActive(false);
				}
				totalBetLabel.text = string.Empty;
			}
			bIsWheelRotating = false;
			m_sHandID = string.Empty;
			winAmt = "0";
			mrflag = false;
			refreshatend = true;
			 
		}
	}
	
	private void hideAlertBox() {
		alert.text = string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = string.Empty;
		bMsgDirty = false;
	}
	
	/// <summary>
	/// Only one message at a time is shown: while bMsgDirty is set, new alerts are dropped. Type 1
	/// hides itself after 1.5 s; other types stay until hideAlertBox runs.
	/// </summary>
	private void showAlertBox(string msg, int type) {
		if(bMsgDirty) {
			return;
		}
		bMsgDirty = true;
		alert.text = "Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if(type == 1) {
			StartCoroutine(HideAlert());
		}
	}
	
	private IEnumerator HideAlert() {
		
		yield return new WaitForSeconds(1.5f);
		hideAlertBox();
	}
	
	public void ShowAlert(string label) {
		showAlertBox(label,1);
	}
	
	/// <summary>
	/// Shares bMsgDirty with alerts, so a win banner and an alert can't show together, and each
	/// blocks the other for 1.5 s.
	/// </summary>
	private void ShowTweenLabel(string label) {
		if(!bMsgDirty){
			bMsgDirty = true;
			WinScreen.gameObject.SetActive(true);
			LblWinScreen.text = label;
			StartCoroutine(ResetWinScreen());
		}
	}
	
	private IEnumerator ResetWinScreen() {
		yield return new WaitForSeconds(1.5f);
		LblWinScreen.text = string.Empty;
		WinScreen.gameObject.SetActive(false);
		bMsgDirty = false;
	}
	
	/// <summary>
	/// Removes the first stake matching type and position from both lists at the same index. In
	/// normal play it refunds that stake. In rebet mode it drops the amount from totalBet and, if
	/// the stake was spun, charges the remainder and leaves rebet mode; removing 10 from 30 charges
	/// 20 and sets prevBetTotal to 20.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos) {
		SFSObject _betDetails = new SFSObject();
		int index = 0;
		bool flag = false;
		
		for(int i = 0; i < allBets.Size(); i++) {
			_betDetails = (SFSObject)allBets.GetSFSObject(i);
			if(_betDetails.GetInt(betType) == _betType && _betDetails.GetUtfString(betPosition) == _betPos) {
				if(!bIsRebetNSpinOn) {	
					double tempamt = _betDetails.GetDouble(betAmount);
					totalBet -= tempamt;
					totalBetLabel.text = string.Empty + totalBet;
					
					dBalance += tempamt;
						
					balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
				} else {
					double tempamt = _betDetails.GetDouble(betAmount);
					totalBet -= tempamt;
					if(!bIsnewBet) {
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					
					totalBetLabel.text = string.Empty + totalBet;
					
					prevBetTotal = totalBet;
				}
				
				balanceLabel.text = "" + string.Format("{0:00.00}",(dBalance + fractdBalance));
				Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				index = i;
				flag = true;
				break;
			}
		}
		
		if(flag) {
			allBets.RemoveElementAt(index);
			allBetsInfo.RemoveAt(index);
			
			
			
			if(bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
		try{
			// Clear and double are hidden once no stakes remain.
			if(allBets.Size() <= 0 || allBets == null) {
				clearButton.SetActive(false);
				doubleButton.SetActive (false);
			}
		}catch(Exception){
			
		}
	}
	
	/// <summary>
	/// Refused while spinning, after betting closes, with a refresh pending or in rebet mode;
	/// otherwise resets the straight totals and clears the table.
	/// </summary>
	public void ClearAllBet() {
		if(bIsWheelRotating) {
			ShowAlert("Please wait");
			return;
		} else {
			if(!BetAcceptFlag) {
				ShowAlert("No More Play Please");
				return;
			}
			
			if(isRefreshChips) {
				ShowAlert("Accept Refresh Amount");
				return;
			}
			
			if(bIsRebetNSpinOn) {
				ShowAlert("Please Click on Rebet button");
				return;
			} else {
				initmaxbets();
				ClearAllBetOnTable();
			}
		}
	}
	
	/// <summary>
	/// Replays the previous stake: totalBet still holds it, so that amount is charged and the
	/// hidden chips are shown again. bIsnewBet makes a later clear refund it, and bIsRebet makes
	/// FixedUpdate send the stakes at second 54.
	/// </summary>
	public void Rebet() {
		if(!BetAcceptFlag) {
			ShowAlert("No More Play Please");
			return;
		}
		
		if(isRefreshChips) {
			ShowAlert("Accept Refresh Amount");
			return;	
		}
		
		if(!bIsWheelRotating) {
			if(dBalance - totalBet >= 0) {
				dBalance -= totalBet;
				balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
				bIsnewBet = true;
				bIsInitbet = false;
				bIsRebetNSpinOn = false;
				rebetButton.SetActive(false);
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				
				foreach(betInfo bet in allBetsInfo) {
					bet.chipsPlaced.gameObject.SetActive(true);
				}
				
				totalBetLabel.text = string.Empty + prevBetTotal;
				bIsRebet = true;
				
				winLabel.text = string.Empty;
				
			} else {
				ShowAlert("Insufficient Balance");
				rebetButton.SetActive(false);
				ClearAllBet();
				hid.text = string.Empty;
				HideResult();
				return;
			}
			hid.text = string.Empty;
			HideResult();
		}
	}
	
	/// <summary>
	/// True when doubling any stake would pass its own limit; 60 on a spot with limit 100 gives 120
	/// &gt; 100, and betLimit records 100 for the message.
	/// </summary>
	public bool isAnyBetReachedMaxBet() {
		
		bool returnValue = false;
		
		SFSObject bet = new SFSObject();
		for(int i = 0; i < allBets.Size() && !returnValue; i++) {
			bet = (SFSObject)allBets.GetSFSObject(i);
			double tempamt = bet.GetDouble(betAmount);
			
			double maxBetLimit = 0 + bet.GetInt(maxbetlimit);
			if((tempamt + tempamt) > maxBetLimit) {
				returnValue = true;
				betLimit = maxBetLimit;
			}
		}
		return returnValue;
	}
	
	
	/// <summary>
	/// Returns true while doubling every slot keeps each within STRAIGHTMAX; a slot at 260 would
	/// become 520 &gt; 500 and gives false.
	/// </summary>
	private bool isStriaghtPlayReached() {
		bool returnValue = true;
		for (int i = 0; i < doublearrbets.Length && returnValue; i++) {
			double overflowamt = doublearrbets[i] + doublearrbets[i];
			if(overflowamt > STRAIGHTMAX) {
				returnValue = false;
			}
		}
		
		return returnValue;
	}
	
	/// <summary>
	/// Doubles every stake on the table after a series of guards.
	/// </summary>
	public void DoubleBet() {
		
		if(bIsWheelRotating) {
			ShowAlert("Please wait");
			return;
		}
		
		if(!BetAcceptFlag) {
			ShowAlert("No More Play Please");
			return;
		}
		
		if(isRefreshChips) {
			ShowAlert("Accept Refresh Amount");
			return;	
		}
		
		if(bIsRebetNSpinOn) {
			ShowAlert("Please Click on Rebet button");
			return;
		}
		
		if(!isStriaghtPlayReached()) {
			ShowAlert("Max Straight Bet Reached ");
			return;
		}
		
		if(totalBet + totalBet >= maxTotalBetLimit) {
			ShowAlert("Spot play Reached MaxBet ");
			return;
		}
		
		if(isAnyBetReachedMaxBet()) {
			ShowAlert("Spot play is exceeding maximum play amount  "+ betLimit+" for Board Bets");
			return;
		}
		betLimit = 0;
		// A stake already charged needs only totalBet more to double; a spun stake not yet
		// re-charged needs twice that. With bIsnewBet set, a 40 total and a balance of 35, it
		// refuses.
		if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
			ShowAlert("Insufficient Balance!");
			return;
		}
		if(!bIsWheelRotating && ((dBalance - totalBet) >= 0 && BetAcceptFlag)) {
				// A spun stake is first charged again, then doubled below.
				if(dBalance - totalBet >= 0 && !bIsnewBet) {
					dBalance -= totalBet;
				}
				
				bIsnewBet = true;
				
				bIsRebetNSpinOn = false;
				SFSObject betdetails = new SFSObject();
				for(int i = 0; i < allBets.Size(); i++) {
					betdetails = (SFSObject)allBets.GetSFSObject(i);
					double amt = betdetails.GetDouble(betAmount);
					
					if(totalBet >= maxTotalBetLimit) {
						return;
					}
					
					if(amt == allBetsInfo[i].maxBet) {
						ShowAlert("Max Bet Limit Reached!");
						continue;
					}
					
					double tempamt = amt;
					// Stakes that would reach their spot limit are raised only to it; 60 with
					// limit 100 adds 40 and becomes 100.
					if((amt + amt) >= allBetsInfo[i].maxBet) {
						tempamt = allBetsInfo[i].maxBet - amt;
						totalBet += tempamt;
						amt = allBetsInfo[i].maxBet;
						dBalance -= tempamt;
						if(dBalance < 0) {
							return;
						}
						balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
					} else {
						totalBet += amt;
						
						dBalance -= amt;
						if(dBalance < 0) {
							return;
						}
						balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
						amt += amt;
					}
					
					if(totalBet > maxTotalBetLimit) {
						amt = (maxTotalBetLimit) - (totalBet - amt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}
					totalBetLabel.text = string.Empty + totalBet.ToString();
				
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = amt.ToString();
					allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				}
				doubleStriaghtBets();
		}
	}
	
	/// <summary>
	/// Keeps the straight totals in step with the doubled table.
	/// </summary>
	private void doubleStriaghtBets() {
		for (int i = 0; i < doublearrbets.Length; i++) {
			doublearrbets[i] = doublearrbets[i] * 2;
		}
	}
		
	/// <summary>
	/// Button handler that accepts the pending refresh credit.
	/// </summary>
	public void RefreshChips() {
		stopBlinkRefresh();
	}
	
	private void strtBlinkRefresh() {
		RefreshButton.SetActive(true);
		StartCoroutine("blinkButton");
	}
	
	/// <summary>
	/// Adds the pending credit to the whole part, then re-splits the balance. With 100 + 0.5 and a
	/// credit of 20.25, the total is 120.75, split into 120 and 0.75.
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
		balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
		
		isRefreshTaken = false;
	}
	
	/// <summary>
	/// Alternates the refresh button's two sprites every 0.4 s. Between seconds 50 and 59 the
	/// credit is accepted automatically, so it is already in the balance when stakes are sent at
	/// 54.
	/// </summary>
	private IEnumerator blinkButton() {
		float timer = 0;
		timer += Time.deltaTime;
		
		while(timer > 0) {
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds(0.4f);
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds(0.4f);
			if(tot>=50 && tot <60)
			{
				stopBlinkRefresh();
			}
		}
	}
	
	/// <summary>
	/// Leaves the room, asks the server for the chip balance and stops listening for replies.
	/// </summary>
	public void LevelSelect() {
		sfxServer.Send(new LeaveRoomRequest() );
		
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		
		reset();
	}
	
	private void reset() {
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	
	/// <summary>
	/// These overrides expose this component's current chip value and state flags to the base
	/// class.
	/// </summary>
	public override double BetAmt()
	{
		return betAmt;
	}
	
	public override bool BIsTableMaxBetLimit()
	{
		return bIsTableMaxBetLimit;
	}
	
	public override bool BIsWheelRotating()
	{
		return bIsWheelRotating;
	}
}
