/*
 * Runs the client side of a two-wheel betting table. A chip button sets betAmt, and clicking a
 * board region calls AddSFSBetObject. That call checks position and table limits, takes the stake
 * from the local balance, places a chip object and appends an SFSObject to allBets, with
 * allBetsInfo kept at the same index. sendBetsInfo sends allBets as an "MD" extension request. The
 * "MR" reply carries both wheel results, the win and the new balance; RotateWheel spins until both
 * result flags are set, then CheckIfWheelHasStop records history and applies the server balance.
 * After a spin, bIsnewBet false and bIsRebetNSpinOn true make the next action charge the same bets
 * again.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Requests;
using UnityEngine.UI;
using System.Collections.Generic;

public class DCGameLogic : DCGameManager
{
	/// <summary>
	/// Bet-type codes as stored under betType in each bet object; LINE is 5 and FIVE is 6, the
	/// reverse of their declaration order.
	/// </summary>
	const int OTHERBETS = 0, STRAIGHT = 1, SPLIT = 2, STREET = 3, CORNER = 4, FIVE = 6, LINE = 5, DOZEN = 7, COLUMN = 8;

	/// <summary>
	/// The balance is kept in parts: double_dBalance is the full value, dBalance its whole part
	/// (the part bets are taken from), fractdBalance the remainder, and labels show dBalance +
	/// fractdBalance; for example 123.45 splits into 123 and 0.45.
	/// </summary>
	double double_dBalance;
	double dBalance;
	double fractdBalance;

	DCShowResults results;
	public GameObject spinButton;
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
	/// Win amount parsed from the latest "MR" reply; showResults plays winSound when it is above
	/// zero and trySound otherwise.
	/// </summary>
	double tempval;
	/// <summary>
	/// Balance reported in the "MR" reply, adopted by CheckIfWheelHasStop once the wheels stop
	/// unless a chip refresh arrived during the spin.
	/// </summary>
	double arrivedBalance;
	public Transform ballPosition;
	bool individualMaxFlag;
	bool totalMaxFlag;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	public AudioClip trySound;
	public AudioClip winSound;
	protected Vector3 baseBallPosition;
	protected int numWheelStopMoving;
	int nInnerWheel;
	bool bIsRebet;
	public bool bIsSpAmRoulette;
	Timer t;
	float tot;
	bool totflag;
	/// <summary>
	/// True from the moment results are shown until the player rebets or spins again; while set,
	/// board clicks are refused with a prompt to use Rebet.
	/// </summary>
	bool bIsRebetNSpinOn;
	public bool isWindowopend;
	/// <summary>
	/// Balance from a "refreshChips" message that arrived mid-spin; it replaces arrivedBalance when
	/// the wheels stop.
	/// </summary>
	double tempDBalance;
	public bool isRefreshChips;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refreshAmount values received since the refresh button started blinking, added to the
	/// balance when the player accepts.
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
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	/// <summary>
	/// Zero until the first history row is written, so the extra blank line goes only between rows.
	/// </summary>
	int flag;
	int count;
	bool clr;
	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	double betLimit;
	public Button ButtonHistory;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
	public Text hid;
	public Transform ChipObj;
	public GameObject otherScript;
	BingoAtlas bingoAtlas;
	public GameObject m_gUICam;
	public Transform m_gInnerWheel;
	public Transform m_gOuterWheel;
	public bool ShowOuterwheelResult;
	public bool ShowInnerwheelResult;
	public bool StopRotation;
	public float Speed;
	public float StopSpeed;
	float outerwheelspeed;
	float innerwheelspeed;
	CursorDetection1 m_OCursorDetection1;
	CursorDetection2 m_OCursorDetection2;
	public Text OuterResultLabel;
	public Text InnerResultLabel;
	/// <summary>
	/// Outer result followed by inner result, e.g. "5" and "2" give "52", which selects the object
	/// named "Straight52" to blink.
	/// </summary>
	string CombineResult;
	public GameObject[] m_gOuterResult;
	public GameObject[] m_gInnerResult;
	public GameObject[] m_gStraightResult;
	public GameObject m_gResultAnimation;
	public Text TextResult;
	public GameObject m_gCombineLabel;
	bool spinflag;
	static Dictionary<string, int> kh;

	public string num = "0";
	string winAmt = "0";
	/// <summary>
	/// True while the chips on the table have already been paid from the local balance for the
	/// coming spin; StartWheelRotation clears it, so the next bet, rebet or double first charges
	/// the previous stake again.
	/// </summary>
	bool bIsnewBet = true;
	double minBetAmount = 2;
	string loadLevelLabel = "DoubleChance";
	/// <summary>
	/// Running straight totals per number (indices 0 to 99), compared against STRAIGHTMAX before a
	/// double; cleared by initmaxbets and doubled by doubleStriaghtBets.
	/// </summary>
	double[] doublearrbets = new double[100];
	double STRAIGHTMAX = 500;
	double OUTSTRAIGHTMAX = 50000;
	string comment = "1";
	/// <summary>
	/// pr and pr2 hold the outer and inner results of every spin, newest last; showResults reads
	/// the last 13 of each in step.
	/// </summary>
	LinkedList<string> pr = new LinkedList<string>();
	LinkedList<string> pr2 = new LinkedList<string>();
	/// <summary>
	/// Hand IDs already processed, newest first; seeing one again makes CheckIfWheelHasStop treat
	/// the reply as a network fault.
	/// </summary>
	LinkedList<string> handslist = new LinkedList<string>();

	/// <summary>
	/// Static, so it holds the hash of the instance whose Start ran last; "MR" replies are handled
	/// only by the instance whose hash matches.
	/// </summary>
	static int HashId = -1;

	public bool IsPlacingBet { get; set; }

	/// <summary>
	/// StopAllCoroutines also ends any running result blink and refresh-button blink before the new
	/// spin starts; the results are stored on the cursor objects and kept in m_sBallPos for the
	/// history row.
	/// </summary>
	public void StartRotation(string outter, string inner)
	{
		StopAllCoroutines();
		m_OCursorDetection1.m_sResult1 = outter;
		m_OCursorDetection2.m_sResult2 = inner;
		StartCoroutine("RotateWheel");
		m_sBallPos = outter + " , " + inner;
	}

	/// <summary>
	/// Appends the latest pair, rebuilds both result strips from the last up to 13 entries,
	/// highlights the matching outer, inner and combined cells by object name, plays the outcome
	/// sound and moves the table into the rebet state.
	/// </summary>
	private void showResults()
	{
		pr.AddLast(m_OCursorDetection1.m_sResult1);
		pr2.AddLast(m_OCursorDetection2.m_sResult2);
		OuterResultLabel.text = string.Empty;
		InnerResultLabel.text = string.Empty;
		int shownCount = 13;
		int totalCount = pr.Count;
		bool hasMore = true;
		LinkedList<string>.Enumerator outerEnum = pr.GetEnumerator();
		LinkedList<string>.Enumerator innerEnum = pr2.GetEnumerator();
		if (totalCount < shownCount)
		{
			shownCount = totalCount;
		}
		// Advances both enumerators past the older entries, e.g. with 20 results it skips 7 so
		// that results 8 to 20 are shown.
		for (int i = 0; i < totalCount - shownCount; i++)
		{
			outerEnum.MoveNext();
			innerEnum.MoveNext();
		}
		for (int i = totalCount - shownCount; i < totalCount && hasMore; i++)
		{
			// Either list running out ends the loop after this pass.
			if (!outerEnum.MoveNext())
			{
				hasMore = false;
			}
			if (!innerEnum.MoveNext())
			{
				hasMore = false;
			}
			OuterResultLabel.text = OuterResultLabel.text + "  " + outerEnum.Current;
			InnerResultLabel.text = InnerResultLabel.text + "  " + innerEnum.Current;
		}

		foreach (GameObject outer in m_gOuterResult)
		{
			if (outer.name == "Circle" + m_OCursorDetection1.m_sResult1)
			{
				GameObject found = GameObject.Find(outer.name);
				found.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("CircleGreen");
			}
		}
		foreach (GameObject inner in m_gInnerResult)
		{
			if (inner.name == "Inner" + m_OCursorDetection2.m_sResult2)
			{
				GameObject found = GameObject.Find(inner.name);
				found.GetComponent<Image>().color = new Color(1f, 0f, 0f, 0.8f);
			}
		}
		foreach (GameObject straight in m_gStraightResult)
		{
			if (straight.name == "Straight" + CombineResult)
			{
				GameObject found = GameObject.Find(straight.name);
				ShowCombineResult(found);
			}
		}

		if (tempval > 0)
		{
			GetComponent<AudioSource>().clip = winSound;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().clip = trySound;
			GetComponent<AudioSource>().Play();
		}
		// Clearing both rotating flags here re-enables clear, double and spin handling; the rebet
		// button becomes the only way back into betting.
		bIsWheelRotating = false;
		isWheelRotating = false;
		rebetButton.SetActive(true);
		bIsRebetNSpinOn = true;
	}

	/// <summary>
	/// Called by a wheel coroutine that finds both result flags set; it shows the combined result
	/// text and then settles the round.
	/// </summary>
	private void AnimationCombineResult()
	{
		CombineResult = m_OCursorDetection1.m_sResult1 + m_OCursorDetection2.m_sResult2;
		m_gResultAnimation.SetActive(true);
		if (m_gResultAnimation.activeSelf)
		{
			TextResult.text = CombineResult;
		}
		CheckIfWheelHasStop();
	}

	/// <summary>
	/// Clears the cursor results so that the next round starts without stale values.
	/// </summary>
	private void StopAnimationCombineResult()
	{
		m_gResultAnimation.SetActive(false);
		TextResult.text = string.Empty;
		m_OCursorDetection1.m_sResult1 = string.Empty;
		m_OCursorDetection2.m_sResult2 = string.Empty;
		CombineResult = string.Empty;
	}

	private void ShowCombineResult(GameObject go)
	{
		StartCoroutine("BlinkResult", go);
	}

	/// <summary>
	/// timer is set positive once and never changes, so the loop runs until the coroutine is
	/// stopped by name (HideResult or StartRotation), toggling the cell between opaque and
	/// transparent yellow every 0.5 s.
	/// </summary>
	IEnumerator BlinkResult(GameObject go)
	{
		float timer = 0.0f;
		timer += Time.deltaTime;
		while (timer > 0)
		{
			go.GetComponent<Image>().color = new Color(1f, 1f, 0f, 1f);
			yield return new WaitForSeconds(0.5f);
			go.GetComponent<Image>().color = new Color(1f, 1f, 0f, 0f);
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Resets all highlight visuals; stopping "BlinkResult" by name ends every blink started under
	/// that name on this component.
	/// </summary>
	private void HideResult()
	{
		foreach (GameObject outer in m_gOuterResult)
		{
			outer.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("CircleBlack");
		}
		foreach (GameObject inner in m_gInnerResult)
		{
			inner.GetComponent<Image>().color = new Color(1f, 0f, 0f, 0f);
		}
		foreach (GameObject straight in m_gStraightResult)
		{
			// Stopping inside the loop has the same effect as stopping once; the later passes find
			// nothing running.
			StopCoroutine("BlinkResult");
			straight.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		}
		StopAnimationCombineResult();
	}

	/// <summary>
	/// Spins both wheels in opposite directions, starting at 15 degrees per frame and losing 4 per
	/// second; with StopSpeed at 2 that lasts about (15 - 2) / 4 = 3.25 s. It then hands over to
	/// two constant-speed coroutines that run until each result flag is set.
	/// </summary>
	IEnumerator RotateWheel()
	{
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		// The spin sound loops until one of the wheel coroutines finishes with both results known.
		GetComponent<AudioSource>().loop = true;
		Speed = 15f;
		StopRotation = false;
		while (Speed >= StopSpeed)
		{
			Speed -= Time.deltaTime * 4f;
			m_gInnerWheel.Rotate(Vector3.up, Speed);
			m_gOuterWheel.Rotate(-Vector3.up, Speed);
			yield return null;
		}
		StartCoroutine("OuterWheelRotation");
		StartCoroutine("InnerWheelRotation");
		StopRotation = true;
	}

	/// <summary>
	/// Rotates the outer wheel at 2 degrees per frame and resets its flag first, so the loop ends
	/// only when something sets the public ShowOuterwheelResult to true.
	/// </summary>
	IEnumerator OuterWheelRotation()
	{
		outerwheelspeed = 2f;
		ShowOuterwheelResult = false;
		while (!ShowOuterwheelResult)
		{
			m_gOuterWheel.Rotate(-Vector3.up, outerwheelspeed);
			yield return null;
		}
		if (ShowInnerwheelResult && ShowOuterwheelResult)
		{
			GetComponent<AudioSource>().loop = false;
			AnimationCombineResult();
		}
	}

	/// <summary>
	/// Inner counterpart of OuterWheelRotation, turning the opposite way; whichever of the two sees
	/// both flags set finishes the round.
	/// </summary>
	IEnumerator InnerWheelRotation()
	{
		innerwheelspeed = 2f;
		ShowInnerwheelResult = false;
		while (!ShowInnerwheelResult)
		{
			m_gInnerWheel.Rotate(Vector3.up, innerwheelspeed);
			yield return null;
		}
		if (ShowInnerwheelResult && ShowOuterwheelResult)
		{
			GetComponent<AudioSource>().loop = false;
			AnimationCombineResult();
		}
	}

	/// <summary>
	/// Appends one row to five column labels that line up only by position, so every column must
	/// get exactly one entry per call. The play column uses totalBet as it stands when the round
	/// settles.
	/// </summary>
	public void HistoryContent()
	{
		count++;
		// From the second row on, each column gets one extra newline, leaving a blank line between
		// rows.
		if (flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		m_lBallPosLabel.text = m_lBallPosLabel.text + "\n" + m_sBallPos;
		m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();
		m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
		m_lNoLabel.text = m_lNoLabel.text + "\n" + count.ToString();
		m_lHandIDLabel.text = m_lHandIDLabel.text + "\n" + m_sHandID;
		m_sBallPos = string.Empty;
		m_sWon = string.Empty;
		flag = 1;
	}

	/// <summary>
	/// Refused while a chip refresh is pending. It remembers whether the spin button was visible so
	/// that HideHistory restores the betting buttons only in that case.
	/// </summary>
	public void ShowHistory()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (spinButton.active)
		{
			spinflag = true;
		}
		else
		{
			spinflag = false;
		}
		isWindowopend = true;
		m_gHistory.SetActive(true);
		// In the rebet state only the rebet button is visible, so only that one is hidden.
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(false);
		}
		else
		{
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
			spinButton.SetActive(false);
		}
		// Disables board colliders so that bets cannot be placed behind the window.
		DisableClick();
	}

	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		EnableClick();
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(true);
		}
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
		return dBalance;
	}

	/// <summary>
	/// Finds scene objects, subscribes to extension responses, resets the bet lists and buttons,
	/// then fetches the balance. HashId is set here so that only this instance answers "MR".
	/// </summary>
	override protected void Start()
	{

		try
		{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		catch (Exception e)
		{
		}
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		m_OCursorDetection1 = GameObject.Find("Cursor1").GetComponent<CursorDetection1>();
		m_OCursorDetection2 = GameObject.Find("Cursor2").GetComponent<CursorDetection2>();
		m_gOuterResult = GameObject.FindGameObjectsWithTag("OuterResult");
		m_gInnerResult = GameObject.FindGameObjectsWithTag("InnerResult");
		m_gStraightResult = GameObject.FindGameObjectsWithTag("StraightResult");
		m_gResultAnimation.SetActive(false);

		results = (DCShowResults)FindObjectOfType(typeof(DCShowResults));
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;

		// Paired with reset(), which removes this listener when leaving through LevelSelect.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.gameObject.SetActive(false);

		//initialize bet array object
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		IsPlacingBet = false;
		// Table-wide cap on totalBet, checked when adding, merging and doubling bets.
		maxTotalBetLimit = 1000000;

		bIsSpAmRoulette = true;

		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);

		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);
		HashId = GetHashCode();
		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);

		try
		{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}
		catch (Exception e)
		{
		}
		hideAlertBox();
		initmaxbets();
	}

	private void initmaxbets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] = 0;
		}
	}

	private void hideAlertBox()
	{
		alert.text = string.Empty;
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = string.Empty;
	}

	/// <summary>
	/// Type 1 hides itself after 1.5 s; any other type stays until hideAlertBox runs. Each call
	/// overwrites the text, so only the last message of a burst is seen.
	/// </summary>
	private void showAlertBox(string msg, int type)
	{
		alert.text = "Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if (type == 1)
		{
			StartCoroutine(HideAlert());
		}
	}

	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(1.5f);
		hideAlertBox();
	}
	/// <summary>
	/// Turns the colliders under every object tagged "Disable" back on; DisableClick turns the same
	/// set off.
	/// </summary>
	public void EnableClick()
	{
		foreach (GameObject go in m_gDisableClick)
		{
			Collider[] myCol = go.GetComponentsInChildren<Collider>();
			foreach (Collider mycol2 in myCol)
			{
				mycol2.GetComponent<Collider>().enabled = true;
			}
		}
	}

	public void DisableClick()
	{
		foreach (GameObject go in m_gDisableClick)
		{
			Collider[] myCol = go.GetComponentsInChildren<Collider>();
			foreach (Collider mycol2 in myCol)
			{
				mycol2.GetComponent<Collider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Waits 0.01 s, reads the network manager's chip balance and splits it, e.g. 250.75 becomes
	/// dBalance 250 and fractdBalance 0.75.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time = 0;
		yield return new WaitForSeconds(0.01f);
		time += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		// The int cast truncates toward zero, so only the fraction goes to fractdBalance.
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;

		balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
	}

	/// <summary>
	/// The D shortcut works only while the double button is shown, matching the on-screen button.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
		{
			DoubleBet();
		}
	}
	/// <summary>
	/// Polls the connection on every physics step and handles the C (clear) and Enter (spin)
	/// shortcuts unless a window is open.
	/// </summary>
	void FixedUpdate()
	{
		checkNetWork();
		if (!isWindowopend)
		{
			if (Input.GetKeyDown(KeyCode.C))
			{
				if (clearButton.active)
				{
					ClearAllBet();
				}
			}
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)))
			{
				if (spinButton.activeInHierarchy)
				{
					sendBetsInfo();
				}
			}
		}
	}

	private void checkNetWork()
	{
		// On a lost connection the alert stays up (type 2) and the login screen is reloaded
		// through the network manager.
		if (!sfxServer.IsConnected)
		{
			showAlertBox("Please Wait Network is not Responding", 2);
			networkManager.reLoadLoginScreen();
		}
	}

	private void checkNetWork1()
	{
		showAlertBox("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen();
	}

	private void reLoadLoginScreen()
	{
		showAlertBox("ReLogin Again", 1);
		Application.LoadLevel(0);
	}

	/*
     * Check the bet validness
     * 
     * if balance is non-zero
     * if bet amt is less than balance
     * check if existing bets at this pos + bet amount is greater than the min bet
     * check if existing bets at this pos are less than the max bet
     * 
     * @param minBet Minimum bet amount allowed
     * @param maxBet Maximum bet amount allowed
     * 
     * */
	bool checkValidness(int bettype ,string betpos, int minBet, int maxBet, double betAmt)
	{
		bool retValue = true;

		if (totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel("Max Bet Limit Reached!");
			retValue = false;
		}

		if (dBalance <= 0 || betAmt > dBalance)
		{
			ShowTweenLabel("Insufficient Balance To Place Bet");
			retValue = false;
		}

		if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
		{
			if (dBalance < minBet)
			{
				ShowTweenLabel("Insufficient Balance To Place Bet");
			}
			else
			{
				ShowTweenLabel("Minimum play amount is " + minBet + " Board Bet position");
			}
			retValue = false;
		}


		if (getBetAmtOnPos(bettype, betpos) >= maxBet)
		{
			ShowTweenLabel("Maximum play amount is " + maxBet + " Board Bet position");
			retValue = false;
		}



		return retValue;
	}


	/// <summary>
	/// Sums every entry with the same type and position; CheckForOverrideBet merges repeats, so
	/// normally there is at most one such entry.
	/// </summary>
	double getBetAmtOnPos(int bettype, string betPos)
	{
		double retAmt = 0;
		SFSObject site = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			site = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == site.GetUtfString(betPosition) && bettype == site.GetInt(betType))
			{
				retAmt += site.GetDouble(betAmount);
			}
		}
		return retAmt;
	}

	/// <summary>
	/// After a spin: returns true if the balance covers the previous stake; otherwise it clears the
	/// table, which does not refund because bIsnewBet is false at that point.
	/// </summary>
	bool checkNclearReBet()
	{
		bool retVal = false;
		if (dBalance < prevBetTotal)
		{
			ClearAllBetOnTable();
		}
		else
		{
			retVal = true;
		}
		return retVal;
	}


	/// <summary>
	/// Handles a click on a board region: validates, charges the previous stake again on the first
	/// bet after a spin, trims the chip to the balance if needed, then either merges into an
	/// existing bet or adds a new chip and bet entry.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
		if (bIsRebetNSpinOn)
		{
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		winLabel.text = string.Empty;
		if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
		{
			// First bet after a spin: if the balance allows, the previous bets stay and are
			// charged again before this chip is added; otherwise the table has already been
			// cleared.
			if (!bIsnewBet)
			{
				if (checkNclearReBet())
				{
					totalBet = prevBetTotal;
					prevBetTotal = 0;
					dBalance = dBalance - totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
				}
				else
				{
					prevBetTotal = 0;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
				}
			}

			double tempbetAmount = betAmt;


			// A chip above the position maximum is refused outright, not reduced.
			if (tempbetAmount > _maxBet)
			{
				tempbetAmount = _maxBet;
				ShowTweenLabel("Maximum play amount is " + _maxBet + " Board Bet position");
				return;
			}

			// A chip above the balance is reduced to the balance when the position still reaches
			// its minimum, e.g. balance 7, chip 10, min 2, nothing placed yet gives a bet of 7.
			if (tempbetAmount > dBalance)
			{
				double currBetAmt = getBetAmtOnPos(_betType, _betPos);
				if (currBetAmt + dBalance > _minBet)
				{
					tempbetAmount = dBalance;
				}
				else
				{
					ShowTweenLabel("Insufficient balance to play");
					return;
				}

			}

			// CheckForOverrideBet returns true whenever the position already holds a bet, whether
			// it was raised or refused, so a new chip is created only for an empty position.
			if (!CheckForOverrideBet(_betPos, _betType, tempbetAmount, _maxBet))
			{
				if (totalBet + tempbetAmount > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
					return;
				}
				totalBet += tempbetAmount;
				if (totalBet > maxTotalBetLimit)
				{
					tempbetAmount = maxTotalBetLimit - (totalBet - tempbetAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				totalBetLabel.text = "" + totalBet.ToString();
				dBalance -= tempbetAmount;

				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();


				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);

				// Chips Placing
				Transform chips = Instantiate(ChipObj);
				chips.parent = GameObject.Find("BetRegion").transform;
				chips.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				chips.position = _betCollider.bounds.center;
				chips.localEulerAngles = new Vector3(0, 0, 0);
				Text label = chips.GetComponentInChildren<Text>();
				label.text = tempbetAmount.ToString();
				// bet's info
				betInfo temp = new betInfo(chips, _betCollider, _maxBet, tempbetAmount.ToString(), _betType, _betPos);
				allBetsInfo.Add(temp);

				SFSObject site = new SFSObject();
				site.PutInt(betType, _betType);
				site.PutUtfString(betPosition, _betPos);
				site.PutDouble(betAmount, tempbetAmount);
				site.PutInt(maxbetlimit, _maxBet);

				allBets.AddSFSObject(site);

				// The first chip on an empty table reveals clear, spin and double.
				if (!spinButton.active)
				{
					clearButton.SetActive(true);
					spinButton.SetActive(true);

					doubleButton.SetActive(true);
				}

			}
		}
	}

	/// <summary>
	/// Splits betamt evenly over the listed numbers and reports whether any number would pass
	/// STRAIGHTMAX, e.g. 20 over four numbers adds 5 each, so a number already at 497 gives 502 and
	/// returns true.
	/// </summary>
	bool checkMaxBetForStraightBets(int[] betson, double betamt)
	{
		bool retVal = false;
		double Size = betson.Length;
		double amtPerBet = (betamt / Size);
		for (int i = 0; i < betson.Length && !retVal; i++)
		{
			double oldAmt = Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2);
			double currAmt = Utils.getCustomRoundedNumber(amtPerBet, 2);
			double resAmt = oldAmt + currAmt - STRAIGHTMAX;
			if (resAmt > 0)
			{
				retVal = true;
			}
		}
		return retVal;
	}


	/// <summary>
	/// Adds an even share of amt to each listed number, e.g. 10 over two numbers adds 5 to each.
	/// </summary>
	void updateBetamounts(int[] betson, double amt)
	{
		double Size = betson.Length;
		double amtPerBet = (amt / Size);
		for (int i = 0; i < betson.Length; i++)
		{
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + amtPerBet;
		}
	}

	/// <summary>
	/// Looks for an existing bet on the same type and position and raises it in place by amt,
	/// updating totalBet, the balance, the chip label and the stored amount. It refuses when the
	/// bet is already at its max, the table limit flag is set, or the sum would pass the table or
	/// position limit. For example, 10 on a position with max 50 plus a 5 chip becomes 15, with
	/// totalBet up 5 and balance down 5.
	/// </summary>
	bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
	{
		double Diffresult = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;

		double tempTotalBet = totalBet;
		double holdAmount = 0;

		SFSObject site = new SFSObject();

		for (int i = 0; i < allBets.Size(); i++)
		{
			holdAmount = 0;
			site = (SFSObject)allBets.GetSFSObject(i);


			if (_betPos == site.GetUtfString(betPosition) && _betType == site.GetInt(betType))
			{
				if (site.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
				{
					ShowTweenLabel("Max Bet Limit Reached!");
					return true;
				}
				double tempAmt = amt;
				holdAmount = site.GetDouble(betAmount);
				// From here amt is the new total for this position, while tempAmt keeps the chip
				// value that is charged.
				amt += site.GetDouble(betAmount);

				if (amt + tempTotalBet > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}

				if (amt > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}

				if (amt > _maxBet)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}

				tempTotalBet += tempAmt;


				if (tempTotalBet > maxTotalBetLimit)
				{
					if (!individualMaxFlag)
					{
						Diffresult = _maxBet - totalBet;
						amt = Diffresult + holdAmount;
					}
					ShowTweenLabel("amt" + amt + "TempAmt" + tempAmt + "totalBet" + totalBet + "holdAmount" + holdAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else
				{
					totalBet = tempTotalBet;
				}
				// In the usual path the balance drops by the chip value only; the existing amount
				// was charged when it was first placed.
				if (individualMaxFlag)
				{
					dBalance -= tempAmt;
				}
				else
				{
					if (totalMaxFlag)
					{
						dBalance -= Diffresult;
					}
					else
					{
						dBalance -= tempAmt;
					}
				}

				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
				totalBetLabel.text = "" + totalBet.ToString();


				// Uses index i from allBets to reach the matching chip in allBetsInfo.
				Transform chips = allBetsInfo[i].chipsPlaced;
				Text label = chips.GetComponentInChildren<Text>();
				label.text = amt.ToString();
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);

				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				return true;

			}
		}
		return false;
	}

	/// <summary>
	/// Handles "MR" (round result) only in the "DoubleChance" scene and only for the instance
	/// matching HashId, and handles "refreshChips" for balance top-ups.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params["params"];

		switch (cmd)
		{
			case "MR":
				
				if (Application.loadedLevelName == loadLevelLabel && (GetHashCode() == HashId))
				{
					try
					{
						comment = dataObj.GetUtfString("comment");
					}
					catch (Exception e)
					{
						checkNetWork1();
					}
					string innerwheelResult = string.Empty;
					string outerwheelResult = string.Empty;
					// Runs before the comment check, so prevBetTotal and bIsnewBet are updated
					// even for a failed round.
					StartWheelRotation();
					try
					{
						innerwheelResult = dataObj.GetUtfString("innerwheelresult");
						outerwheelResult = dataObj.GetUtfString("outerwheelresult");
					}
					catch (Exception e)
					{
						checkNetWork1();
					}
					winAmt = dataObj.GetUtfString("winamount");
					tempval = double.Parse(winAmt);
					arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
					
					// A comment of "0" starts the spin; any other value ends the round and clears
					// the table, and because bIsnewBet is set true first, ClearAllBetOnTable
					// refunds totalBet to the balance.
					if ("0" == comment.Trim())
					{
						try
						{
							StartRotation(outerwheelResult, innerwheelResult);
							// t1 is "0", so a hand ID of "0" is shown as the "-----" placeholder,
							// which the duplicate-hand check skips.
							string t1 = 0 + "".Trim();
							string t2 = dataObj.GetUtfString("handid").Trim();

							if (t2 != t1)
							{
								m_sHandID = t2;
							}
							else
							{
								m_sHandID = "-----";
							}
						}
						catch(Exception e)
						{
							
						}
						clr = false;
					}
					else
					{
						m_sHandID = "-----";
						ShowTweenLabel("Internal server problem occured please try again");
						bIsnewBet = true;
						bIsWheelRotating = false;
						isWheelRotating = false;
						ClearAllBet();
						ButtonHistory.interactable = true;
					}
					
					
				}
				break;


			case "refreshChips":
				if (Application.loadedLevelName == loadLevelLabel)
				{
					// Mid-spin, the reported balance is held in tempDBalance and replaces the
					// round's balance when the wheels stop. Otherwise the first message starts the
					// blinking refresh button and later ones add to refreshAmt until the player
					// accepts.
					if (bIsWheelRotating)
					{
						tempDBalance = dataObj.GetDouble("realchips");
						isRefreshChips = true;
					}
					else
					{
						isRefreshChips = true;
						if (!isRefreshTaken)
						{
							try
							{
								refreshAmt = dataObj.GetDouble("refreshAmount");
								strtBlinkRefresh();
								isRefreshTaken = true;
							}
							catch (System.Exception e)
							{
							}
						}
						else
						{
							double tempRefreshAmt = dataObj.GetDouble("refreshAmount");
							refreshAmt += tempRefreshAmt;
						}

					}
				}
				break;
		}
	}

	/// <summary>
	/// Sends every bet entry as one array under "MDOS" in an "MD" extension request to the last
	/// joined room.
	/// </summary>
	public override void SendBetDetails()
	{
		SFSObject data = new SFSObject();
		data.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", data, sfxServer.LastJoinedRoom));

	}

	/// <summary>
	/// Runs once per round (clr is reset when a successful "MR" arrives), puts
	/// results.presultsLabel at the front of pr and shows the first six entries.
	/// </summary>
	void AppendPrevResult()
	{
		if (!clr)
		{
			pr.AddFirst(results.presultsLabel);
			previousResultsLabel.text = string.Empty;
			int i = 0;
			foreach (string s in pr)
			{
				if (i < 6)
				{
					previousResultsLabel.text += s;
				}
				i++;
			}
			clr = true;
		}
	}

	/// <summary>
	/// Sends the bets for a spin. In the rebet state it first charges totalBet again and refuses if
	/// the balance cannot cover it; then it skips when already spinning, with no chip chosen, an
	/// empty table, or balance plus stake under minBetAmount.
	/// </summary>
	public void sendBetsInfo()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (bIsRebetNSpinOn)
		{
			if (dBalance - totalBet >= 0)
			{
				dBalance -= totalBet;
				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
			}
			else
			{
				checkNclearReBet();
				ShowTweenLabel("Not Enough Balance To Rebet");
				return;
			}
		}

		if ((bIsWheelRotating == true) || (betAmt == 0) || (allBetsInfo.Count == 0) || (dBalance + totalBet < minBetAmount))
		{
			return;
		}
		winLabel.text = string.Empty;
		// Set before the request goes out so that clear, double and another spin are blocked until
		// the result is shown.
		bIsWheelRotating = true;
		isWheelRotating = true;
		SendBetDetails();
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		ButtonHistory.interactable = false;
	}

	/// <summary>
	/// Keeps the stake as prevBetTotal and marks the table bets as settled, so the next round must
	/// charge them again.
	/// </summary>
	public override void StartWheelRotation()
	{
		bIsWheelRotating = true;
		isWheelRotating = true;
		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	/// <summary>
	/// Chip buttons map to lastBetChip 1 to 9 in order of value (0 means none), at
	/// betChips[lastBetChip - 1]. The previously chosen chip gets scale 1 and becomes clickable
	/// again; the new one is scaled to 1.3 and made non-interactable.
	/// </summary>
	public void AddChip2()
	{
		betAmt = 2.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 1;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 1;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same as AddChip2 for a chip of 5 at betChips index 1.
	/// </summary>
	public void AddChip5()
	{
		betAmt = 5.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 2;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 2;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 10 at betChips index 2.
	/// </summary>
	public void AddChip10()
	{
		betAmt = 10.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 3;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 3;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 20 at betChips index 3.
	/// </summary>
	public void AddChip20()
	{
		betAmt = 20.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 4;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 4;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 50 at betChips index 4.
	/// </summary>
	public void AddChip50()
	{
		betAmt = 50.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 5;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 5;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 100 at betChips index 5.
	/// </summary>
	public void AddChip100()
	{
		betAmt = 100.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 6;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 6;
			GameObject betCip = GameObject.Find(betChips[lastBetChip - 1].name);
			betCip.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 500 at betChips index 6.
	/// </summary>
	public void AddChip500()
	{
		betAmt = 500.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 7;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 7;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// Same pattern for 1000 at betChips index 7.
	/// </summary>
	public void AddChip1k()
	{
		betAmt = 1000.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 8;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 8;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for 3000 at betChips index 8, the last chip button.
	/// </summary>
	public void AddChip3k()
	{
		betAmt = 3000.00;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject pre = GameObject.Find(betChips[lastBetChip - 1].name);
			pre.transform.localScale = new Vector3(1f, 1f, 1f);
			lastBetChip = 9;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 9;
			GameObject cur = GameObject.Find(betChips[lastBetChip - 1].name);
			cur.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Empties allBets from the end, destroys every chip and re-enables its collider, then resets
	/// totals and buttons. The stake is refunded only when bIsnewBet is true, meaning it was taken
	/// locally for a spin that has not run; after a spin the server has settled it.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		int Size = allBets.Size();
		int toInd = allBets.Size() - 1;
		while (allBets.Size() != 0)
		{
			allBets.RemoveElementAt(toInd);
			toInd = allBets.Size() - 1;
		}

		foreach (betInfo temp in allBetsInfo)
		{
			Destroy(temp.chipsPlaced.gameObject);
			temp.betCollider.enabled = true;
		}

		allBetsInfo.Clear();

		if (bIsnewBet)
		{
			dBalance += totalBet;
			balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
		}

		// prevBetTotal keeps the cleared total before totalBet is zeroed.
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";
		paidAmt.text = string.Empty;
		winLabel.text = string.Empty;
		bIsRebetNSpinOn = false;
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsnewBet = true;
		initmaxbets();
	}

	/// <summary>
	/// Settles a round once the wheels stop. A hand ID seen before (other than "-----") raises a
	/// network alert and returns to login without applying anything.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{


		if (m_sHandID.Trim() != "-----" && handslist.Contains(m_sHandID.Trim()))
		{
            ShowTweenLabel("Network Disconnected");
            checkNetWork1();

        }
        else
		{
			handslist.AddFirst(m_sHandID.Trim());
			numWheelStopMoving++;

			// With the threshold at 0 the settling block runs on every call that passes the
			// duplicate check.
			int numWheelsToStopMoving = 0;

			if (numWheelStopMoving >= (numWheelsToStopMoving))
			{
				numWheelStopMoving = 0;
				// The win is rounded to two decimals for display and history, e.g. "3.14159"
				// becomes "3.14".
				double tempAmt = double.Parse(winAmt);
				winAmt = System.Math.Round(tempAmt, 2) + "";
				m_sWon = winAmt;
				winLabel.text = "" + winAmt;
				HistoryContent();
				// A balance from a mid-spin refresh takes priority over the round's balance and
				// clears the pending refresh.
				if (!isRefreshChips)
				{
					double_dBalance = arrivedBalance;
					dBalance = (int)(double_dBalance);
					fractdBalance = double_dBalance - dBalance;
				}
				else
				{
					double_dBalance = tempDBalance;
					dBalance = (int)(double_dBalance);
					fractdBalance = double_dBalance - dBalance;
					tempDBalance = 0;
					isRefreshChips = false;
				}
				showResults();
				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
				ButtonHistory.interactable = true;
				hid.text = "" + m_sHandID;
				// Cleared so that the next reply supplies fresh values.
				m_sHandID = string.Empty;
				winAmt = string.Empty;
			}

		}
	}

	public void ShowTweenLabel(string label)
	{
		showAlertBox(label, 1);
	}

	/// <summary>
	/// Removes the first bet matching type and position, destroys its chip and drops it from both
	/// lists at the same index. Outside the rebet state the amount is refunded. In the rebet state
	/// after a spin, the remaining total is charged as the new stake, e.g. totalBet 30 minus a
	/// removed 10 charges 20.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{

		SFSObject site = new SFSObject();
		int delInd = 0;
		bool flag = false;
		for (int i = 0; i < allBets.Size(); i++)
		{
			site = (SFSObject)allBets.GetSFSObject(i);
			if (site.GetInt(betType) == _betType && site.GetUtfString(betPosition) == _betPos)
			{
				if (!bIsRebetNSpinOn)
				{
					double temp = site.GetDouble(betAmount);
					totalBet -= temp;
					totalBetLabel.text = "" + totalBet;

					dBalance += temp;
					balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
				}
				else
				{
					double temp = site.GetDouble(betAmount);
					totalBet -= temp;
					if (!bIsnewBet)
					{
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					totalBetLabel.text = "" + totalBet;
					prevBetTotal = totalBet;
				}
				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);


				Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				delInd = i;
				flag = true;
				break;
			}
		}
		// Removing any bet clears the table-limit flag, so further chips can be tried.
		if (flag)
		{
			allBets.RemoveElementAt(delInd);
			allBetsInfo.RemoveAt(delInd);
			if (bIsTableMaxBetLimit)
			{
				bIsTableMaxBetLimit = false;
			}
		}
		try
		{

			// An empty table hides the spin, clear and double buttons and resets the spin caption.
			if (allBets.Size() <= 0 || allBets == null)
			{
				spinButton.GetComponentInChildren<Text>().text = "Spin";
				spinButton.SetActive(false);
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}


		}
		catch (Exception e)
		{

		}

	}

	/// <summary>
	/// Refused while the wheel spins or a refresh is waiting; otherwise it resets straight totals
	/// and clears the table.
	/// </summary>
	public void ClearAllBet()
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

		if (!bIsWheelRotating)
		{
			initmaxbets();
			ClearAllBetOnTable();
		}
	}

	/// <summary>
	/// Charges the previous bets, still on the table, again and returns to normal betting, showing
	/// the bet buttons and clearing last round's highlights. If the balance is short it clears the
	/// table instead, with no refund since bIsnewBet is false.
	/// </summary>
	public void Rebet()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (!bIsWheelRotating)
		{
			if (dBalance - totalBet >= 0)
			{
				dBalance -= totalBet;
				balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
				rebetButton.SetActive(false);

				clearButton.SetActive(true);

				doubleButton.SetActive(true);

				spinButton.SetActive(true);
				winLabel.text = string.Empty;
			}
			else
			{
				ShowTweenLabel("Insufficient Balance");
				rebetButton.SetActive(false);
				ClearAllBet();
				hid.text = "";
				HideResult();
				return;
			}
			hid.text = "";
			HideResult();

		}
	}

	/// <summary>
	/// True if doubling any bet would pass its own stored limit, e.g. 300 with a limit of 500 gives
	/// 600; that limit is kept in betLimit for the message.
	/// </summary>
	public bool isAnyBetReachedMaxBet()
	{
		bool retVal = false;
		SFSObject site = new SFSObject();

		for (int i = 0; i < (allBets.Size()) && !retVal; i++)
		{
			site = (SFSObject)allBets.GetSFSObject(i);
			double tempBetAmt = site.GetDouble(betAmount);
			double maxAmt = 0 + site.GetInt(maxbetlimit);
			double newVals = tempBetAmt + tempBetAmt;

			if (newVals > maxAmt)
			{
				retVal = true;
				betLimit = maxAmt;
			}
		}
		return retVal;
	}


	/// <summary>
	/// Returns false as soon as any straight total, doubled, exceeds STRAIGHTMAX, e.g. 260 doubled
	/// is 520.
	/// </summary>
	bool isStriaghtPlayReached()
	{
		bool retVal = true;
		for (int i = 0; i < doublearrbets.Length && retVal; i++)
		{
			if ((doublearrbets[i] + doublearrbets[i]) > STRAIGHTMAX)
			{
				retVal = false;
			}
		}
		return retVal;
	}

	/// <summary>
	/// Doubles every bet, capping each at its own max. After a spin the player must also cover the
	/// previous stake again, e.g. totalBet 40 needs a balance of at least 80.
	/// </summary>
	public void DoubleBet()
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

		if (!isStriaghtPlayReached())
		{
			ShowTweenLabel("Max Straight Bet Reached ");
			return;
		}

		if ((totalBet + totalBet) >= (maxTotalBetLimit))
		{
			ShowTweenLabel("Spot play Reached MaxBet ");
			return;
		}

		if (isAnyBetReachedMaxBet())
		{
			ShowTweenLabel("Spot play is exceeding maximum play amount  " + betLimit + " for Board Bets");
			return;
		}

		betLimit = 0;

		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowTweenLabel("Insufficient Balance!");
			return;
		}
		if (!bIsWheelRotating && (dBalance - totalBet >= 0))
		{
			// After a spin, the previous stake is charged again before doubling.
			if (dBalance - totalBet >= 0 && !bIsnewBet)
			{
				dBalance -= totalBet;
			}
			bIsnewBet = true;
			spinButton.GetComponentInChildren<Text>().text = "Spin";
			bIsRebetNSpinOn = false;

			SFSObject site = new SFSObject();

			for (int i = 0; i < allBets.Size(); i++)
			{
				site = (SFSObject)allBets.GetSFSObject(i);
				double tempBetAmount = site.GetDouble(betAmount);

				if (totalBet >= (maxTotalBetLimit))
				{
					return;
				}

				if (tempBetAmount == allBetsInfo[i].maxBet)
				{
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				else
				{
					double addlAmount = tempBetAmount;
					// A bet that would reach its max is raised only to the max, e.g. 30 with max
					// 50 adds 20.
					if ((tempBetAmount + tempBetAmount) >= allBetsInfo[i].maxBet)
					{
						addlAmount = allBetsInfo[i].maxBet - tempBetAmount;
						totalBet = totalBet + addlAmount;
						tempBetAmount = allBetsInfo[i].maxBet;
						dBalance -= addlAmount;
						// The loop stops once the balance goes negative, so the later bets are
						// left as they were.
						if (dBalance < 0)
						{
							return;
						}
						balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
					}
					else
					{
						totalBet += tempBetAmount;
						dBalance -= tempBetAmount;
						if (dBalance < 0)
						{
							return;
						}
						balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
						tempBetAmount += tempBetAmount;
					}

					if (totalBet > maxTotalBetLimit)
					{
						tempBetAmount = maxTotalBetLimit - (totalBet - tempBetAmount);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}
					totalBetLabel.text = "" + totalBet.ToString();
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = tempBetAmount.ToString();
					allBets.GetSFSObject(i).PutDouble(betAmount, tempBetAmount);
				}
			}

			// Straight totals are doubled uncapped, even where a bet was limited above.
			doubleStriaghtBets();
		}
	}

	void doubleStriaghtBets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] = doublearrbets[i] * 2;
		}
	}

	/// <summary>
	/// Accepting a refresh adds the collected amount to the balance and hides the button.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();
	}

	private void strtBlinkRefresh()
	{
		RefreshButton.SetActive(true);
		StartCoroutine("blinkButton");
	}
	/// <summary>
	/// Adds refreshAmt to the whole part and splits again so that fractions combine, e.g. 100 + 0.5
	/// with a refresh of 20.25 gives 120.75, split into 120 and 0.75.
	/// </summary>
	private void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;

		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;

		balanceLabel.text = "" + string.Format("{0:00.00}", dBalance + fractdBalance);
		isRefreshTaken = false;
	}
	/// <summary>
	/// Alternates the two refresh sprites every 0.4 s until stopped by name in stopBlinkRefresh or
	/// by StartRotation.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer = 0.0f;
		timer += Time.deltaTime;
		while (timer > 0)
		{
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds(0.4f);
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds(0.4f);
		}
	}

	/// <summary>
	/// Leaves the room, requests chips and removes the response listener so that this object stops
	/// handling replies.
	/// </summary>
	public void LevelSelect()
	{
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		reset();
	}

	void reset()
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	/// <summary>
	/// Accessors that expose the current chip value and the limit and spin flags through the
	/// base-class overrides.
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
