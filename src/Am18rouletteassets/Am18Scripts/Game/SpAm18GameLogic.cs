/*
 * Runs the client side of a roulette table whose numbers run from 0 to 18, plus 19, which the
 * history shows as "00". Chip buttons set the stake, and bet-region clicks arrive through
 * AddSFSBetObject. Each bet is checked against the balance, the per-position limit, the table
 * total and a per-number cap, and is then recorded in two parallel lists: allBets, which goes to
 * the server, and allBetsInfo, which holds the on-table chip objects. sendBetsInfo sends the bets
 * as an "MD" extension request. The "MR" reply starts the wheel, and CheckIfWheelHasStop later
 * applies the result, the balance and the history, then leaves the table in rebet mode. Clear,
 * double, rebet and remove operations must keep totalBet, the split balance and the per-number
 * array in step with those lists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using System.Linq;

/*
 * Logically manage all the information obtained, sent and compared.
 */

public class SpAm18GameLogic : SpAm18GameManager {

	/// <summary>
	/// Bet-type codes that getnos switches on, from 0 to 8; a chip's _betType is one of these
	/// values.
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

	// Player's Balance (Real Chips)
	double double_dBalance;
	/// <summary>
	/// Whole-number part of the player's balance, cut from double_dBalance by an int cast;
	/// fractdBalance holds the rest, and every label shows their sum. For example, 123.45 becomes
	/// 123 plus 0.45, and "{0:00.00}" renders it as "123.45".
	/// </summary>
	double dBalance;
	double fractdBalance;

	//Wheel Object
	public SpAm18BaseRotation innerWheel;
	public SpAm18BaseRotation	baseWheel;

	//Results Window Object
	SpAm18ShowResults results;

	//SpinButton is used to rotate wheel
	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;

	//Paid Amount Of Each Round
	public Text paidAmt;

	public Text winLabel, previousResultsLabel, balanceLabel, playerIDLabel;

	public Text ReloginLabel;

	// Balance returned from server
	double arrivedBalance;

	public Transform ballPosition;

	bool individualMaxFlag = false;
	bool totalMaxFlag = false;
	
	public AudioClip clipSound, SpinSounds;
	protected Vector3 baseBallPosition;
	SpAm18BallSpeedManager ballManager;
	// Number of rotating inner wheel
	protected int numWheelStopMoving;

	int nInnerWheel;
	/// <summary>
	/// Static, so it is shared by every instance; Start stores this instance's hash here, and the
	/// "MR" handler acts only when the two match, so only the most recently started instance reacts
	/// to spin results.
	/// </summary>
	private static int HashId = -1;
	bool bIsRebet;

	//To validate roulette game
	public bool bIsSpAm18Roulette;
	/// <summary>
	/// Status text from the last "MR" reply; "0" means the spin succeeded. It keeps its old value
	/// if reading the field throws.
	/// </summary>
	string comment = "1";
	LinkedList<String> pr = new LinkedList<String>();
	/// <summary>
	/// Hand ids already shown; a repeated id makes CheckIfWheelHasStop treat the result as a
	/// network fault instead of paying it again.
	/// </summary>
	LinkedList<String> handslist = new LinkedList<String>();
	System.Threading.Timer t;
	float tot;
	bool totflag = false;

	/// <summary>
	/// True after a spin has finished while its chips are still on the table but their stakes are
	/// already spent. Placing a new chip is refused until Rebet, Clear or Double moves the table
	/// out of this state.
	/// </summary>
	bool bIsRebetNSpinOn;
	bool isWindowopend=false;

	private double tempDBalance;
	public bool isRefreshChips = false;	
	public GameObject RefreshButton;
	private double refreshAmt = 0;
	private bool isRefreshTaken = false;

	public GameObject m_gRulesWindow;

	//showing alertBox
	private GameObject AlertBox;
	private GameObject AlertLabel;
	public Text alert;

	private GameObject [] m_gDisableClick;
	private GameObject [] m_gBetRegion;
	GameObject m_gHistory;

	public Text m_lBallPosLabel, m_lPlayLabel, m_lWonLabel, m_lNoLabel, m_lHandIDLabel;
	public string m_sBallPos, m_sWon, m_sHandID;
	int flag;
	int count;

	bool clr;

	public Button ButtonHistory,ButtonRules;

	public bool isWheelRotating = false;

	public Text hid;

	public GameObject otherScript;
	BingoAtlas bingoAtlas;

	public Text payoutforstraight, payoutforsplit, payoutforstreet, payoutforcorner, payoutfordozen, payoutforevenodd, payoutforsix, payoutforzerofivebets;

	public string num = "0";

	string winAmt = "0";

	/// <summary>
	/// True while the table's stakes have been taken from dBalance but not yet sent to a spin, so
	/// clearing refunds them. StartWheelRotation sets it to false because the server has consumed
	/// the stakes.
	/// </summary>
	bool bIsnewBet = true;

	/// <summary>
	/// Lowest combined balance and stake that sendBetsInfo will accept before it sends a spin.
	/// </summary>
	double minBetAmount = 2;

	public GameObject m_gUICam;

    bool spinflag;

    private static Dictionary<string, int> lm;
    
	private string loadLevelLabel = "SpecialAmRoulette18";
	
	/// <summary>
	/// Stake spread over each number, indexed by the values getnos returns (0 to 19). A split of
	/// 100, for example, adds 50 to each of its two numbers. This array enforces STRAIGHTMAX, and
	/// it has to be updated whenever a bet is added, removed, doubled or cleared.
	/// </summary>
	private double [] doublearrbets = new double[20];
	private double STRAIGHTMAX = 5000;
	private double OUTSTRAIGHTMAX = 45000;
	public void HistoryContent()
	{
		// count numbers the history rows; flag is set after the first row, so each later row is
		// preceded by an extra newline that leaves a blank line between entries.
		count++;
		
		if(flag !=0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		// Result 19 is the slot displayed as "00"; any other value is shown as received.
		if(double.Parse(m_sBallPos) == 19)
		{
			m_lBallPosLabel.text += "\n00";
		}else
		{
			m_lBallPosLabel.text += "\n" + m_sBallPos;
		}
			
		// Uses totalBet while it still holds the finished round's stake, because
		// CheckIfWheelHasStop calls this before anything resets it.
		m_lPlayLabel.text += "\n" + totalBet.ToString();
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString();
		m_lHandIDLabel.text += "\n" + m_sHandID;				
		m_sBallPos = string.Empty;	m_sWon = string.Empty;
		flag = 1;
	}

	
	
	

	public void ShowHistory()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}

		// Only one window can be open. The other window is closed first, which restores its
		// buttons, so that spinflag below records the real visibility of the spin button.
		if(isWindowopend)
		{
			HideRules();
		}

		if (spinButton.active)
		{
			spinflag=true;
		}
		else
		{
			spinflag=false;
		}
		isWindowopend=true;
		m_gHistory.SetActive(true);


		// In rebet mode only the rebet button is showing, so it is the only button hidden.
		// Otherwise spin, clear and double are hidden, and HideHistory brings them back only if
		// spin was visible before.
		if(bIsRebetNSpinOn)
		{

			rebetButton.SetActive(false);
		}
		else
		{	clearButton.SetActive(false);
			doubleButton.SetActive(false);
			spinButton.SetActive(false);
		}
		


		DisableClick();

	} 
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		EnableClick();
		// Mirrors ShowHistory: either the rebet button or the three betting buttons come back, the
		// latter only when spinflag recorded them as visible.
		if(bIsRebetNSpinOn)
		{

			rebetButton.SetActive(true);
		}
		else if(spinflag)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			spinButton.SetActive(true);
		}
		

		isWindowopend=false;
	}

	public void ShowRules()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}

		if(isWindowopend)
		{
			HideHistory();
		}

		if (spinButton.active)
		{
			spinflag=true;
		}
		else
		{
			spinflag=false;
		}
		isWindowopend=true;

		// Fills in the payout texts each time the window opens, before it is shown.
		updatePayoutsDetails();
		m_gRulesWindow.SetActive(true);

		DisableClick();

		// Same button handling as ShowHistory, so HideRules can restore exactly what was hidden.
		if(bIsRebetNSpinOn)
		{

			rebetButton.SetActive(false);
		}
		else
		{	clearButton.SetActive(false);
			doubleButton.SetActive(false);
			spinButton.SetActive(false);
		}

	} 

	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		EnableClick();
		if(bIsRebetNSpinOn)
		{

			rebetButton.SetActive(true);
		}
		else if(spinflag)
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
	
	protected override void Start()
	{
		try 
		{ 
			// Switches to fullscreen at the current display size; any failure is ignored so that
			// startup continues.
			Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		}catch(Exception){

		}
		results = FindObjectOfType(typeof(SpAm18ShowResults)) as SpAm18ShowResults;

		bingoAtlas = otherScript.GetComponent<BingoAtlas> ();

		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();
		sfxServer = networkManager.SfxServer;
		// Every server extension response from here on goes through OnGameMoveResponse; reset
		// removes this listener when the player leaves the table.
		sfxServer.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		// Tagged objects that DisableClick and EnableClick toggle while a window is open.
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");	
		
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		
		// Bets array to submit to server
		allBets = new SFSArray();
		// allBets and allBetsInfo grow together, one entry per bet spot, and index i of one must
		// describe the same chip as index i of the other, because CheckForOverrideBet, DoubleBet
		// and RemoveBet rely on that.
		allBetsInfo = new List<betInfo>();
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<SpAm18BallSpeedManager>();
		
		maxTotalBetLimit = 	1000000;

		bIsSpAm18Roulette = true;
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);

		GetComponent<AudioSource>().clip = clipSound;

		playerIDLabel.text = networkManager.userID;
		StartCoroutine (GetBalance ()); // Get player's balance from server
		m_gRulesWindow.SetActive(false);

		// Marks this instance as the one allowed to handle "MR" replies.
		HashId = GetHashCode();

		RefreshButton.SetActive(false);

		rebetButton.SetActive(false);
		try
		{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}catch(Exception){}
		hideAlertBox();

		// Starts every number's accumulated stake at zero.
		initmaxbets();
	}

	private void initmaxbets()
	{
		for(int i=0;i<doublearrbets.Length;i++)
		{
			doublearrbets[i] = 0;
		}
	}

	private void hideAlertBox()
	{
		AlertBox.SetActive(false);
		alert.text = string.Empty;
		AlertLabel.GetComponent<Text>().text = string.Empty;
	}


	private void showAlertBox(string msg, int type)
	{
		alert.text = "Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		// Type 1 hides the alert after two seconds; any other type keeps it up, as the network
		// alerts do.
		if(type==1)
		{
			StartCoroutine(HideAlert());
		}
	}

	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(2);
		hideAlertBox();
	}


	
	/// <summary>
	/// Re-enables every Button under the "Disable"-tagged objects and reactivates the bet regions
	/// so chips can be placed again.
	/// </summary>
	public void EnableClick() {
		foreach(GameObject  sprt in m_gDisableClick){
			Component[] child=sprt.GetComponentsInChildren<Button>();
			foreach(Button item in child){
				item.enabled = true;
			}
		}

		foreach(GameObject betRegion in m_gBetRegion)
		{
			betRegion.SetActive(true);
		}

	
	}
	/// <summary>
	/// Turns off the same buttons and deactivates the bet regions so no chip can be placed while a
	/// window is open.
	/// </summary>
	public void DisableClick() {
		foreach(GameObject  sprt in m_gDisableClick){
			Component[] child=sprt.GetComponentsInChildren<Button>();
			foreach(Button item in child){
				item.enabled = false;
			}
		}

		foreach(GameObject betRegion in m_gBetRegion)
		{
			betRegion.SetActive(false);
		}

	}

	IEnumerator  GetBalance()
	{
		// Waits briefly before reading the balance from NetworkManager, then splits it into whole
		// and fractional parts for display.
		float time = 0; yield return new WaitForSeconds(0.01f); time += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
	}

	void Update () {
		// The D key acts like the double button, but only while that button is visible.
		if(Input.GetKeyDown(KeyCode.D))
		{
			if(doubleButton.active)
			{
				DoubleBet();
			}
		}
	}
	void FixedUpdate()
	{
		// Checked on every physics step, so a lost connection sends the player back to login right
		// away.
		checkNetWork ();

		

		if(Input.GetKeyDown(KeyCode.C))
		{
			if(clearButton.active)
			{
				ClearAllBet();
			}
		}
		
		// Enter spins only while the spin button is active in the hierarchy; returning skips
		// nothing else in this step.
		if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter))
			{
			   if(spinButton.activeInHierarchy)
			   {
				  sendBetsInfo();
				  return;
				}
			}
		
	}

	void checkNetWork()
	{
		if(!(sfxServer.IsConnected))
		{
			// Type 2 keeps this alert on screen until the login screen reloads.
			showAlertBox("Please Wait Network is not Responding",2);
			
			networkManager.reLoadLoginScreen();
		}
	}

	void checkNetWork1()
	{
			showAlertBox("Please Wait Network is not Responding",2);			
			networkManager.reLoadLoginScreen();
	}
	void reLoadLoginScreen()
	{
		showAlertBox("ReLogin Again",1);
		Application.LoadLevel(0);
	}

	private bool checkValidness(int bettype, string betpos,int minBet, int maxBet,double betAmt) 
	{
		// All checks run even after one fails. Each failing check calls ShowTweenLabel, which
		// overwrites the alert text, so the message left on screen comes from the last failing
		// check.
		bool flag = true;

		if (totalBet >= maxTotalBetLimit) 
		{
			ShowTweenLabel ("Max Bet Limit Reached!"); flag = false;
		}
		
		if(dBalance <=0 || betAmt > dBalance)
		{
			ShowTweenLabel("Insufficient Balance To Place Bet"); flag = false;	
		}

		// The spot's total after this chip must reach the position's minimum. For example, minBet
		// 10, nothing on the spot and a chip of 5 gives 5, which is less than 10, so the bet is
		// refused.
		if(getBetAmtOnPos(bettype,betpos)+betAmt< minBet)
		{
			if(dBalance < minBet)
			{
				ShowTweenLabel("Insufficient Balance To Place Bet");	
			}else
			{
				ShowTweenLabel("Minimum Bet Amount is :"+minBet);
			}
			
			 flag = false;
		}

		// Refused once the spot already holds its maximum; the chip amount itself is clamped later
		// in AddSFSBetObject.
		if(getBetAmtOnPos(bettype,betpos) >= maxBet)
		{
			ShowTweenLabel("Maximum Bet Amount is :"+maxBet); flag = false;	
		}
		

		return flag;

		
	
	}

	private double getBetAmtOnPos(int bettype,string betPos)
	{
		// Sums every allBets entry with the same position and bet type. Since CheckForOverrideBet
		// merges chips on one spot, this is normally a single entry.
		double amt = 0;
		SFSObject tempobj = new SFSObject();
		for(int i = 0; i < allBets.Size(); i++)
		{
			tempobj = (SFSObject)allBets.GetSFSObject(i);
		
			
			if(betPos == tempobj.GetUtfString(betPosition) && bettype ==  tempobj.GetInt(betType))
			{
				amt += tempobj.GetDouble(betAmount);
			}
		}
		return amt;

	}

	private bool checkNclearReBet()
	{
		bool flag = false;
		// If the balance cannot cover the last round's stake again, the table is cleared and false
		// is returned; otherwise true tells the caller it may charge prevBetTotal again.
		if(dBalance< prevBetTotal)
		{
			ClearAllBetOnTable();
			AppendPrevResult();
		}else
		{
			flag= true;
		}
		return flag;
	}

	
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet) 
	{
		// After a finished spin, new chips are refused until the rebet choice is made.
		if(bIsRebetNSpinOn)
		{
			ShowTweenLabel("Please Click on Rebet button"); return;
		}

		// Uses the selected chip value, before any clamping below, spread over the numbers this
		// bet covers. getnos parses the position as an integer, so _betPos must be numeric.
		if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt))
		{
			ShowTweenLabel("Max straight bet amount is "+STRAIGHTMAX);
			return;
		}

		winLabel.text = "";
		

		// Check for validness of bets
		if (!checkValidness (_betType, _betPos,_minBet,_maxBet,betAmt))
			return;


		// When the previous round's stakes have been consumed but their chips are still on the
		// table, the first new chip either charges those stakes again, making totalBet equal to
		// prevBetTotal, or, if the balance is too low, checkNclearReBet clears the table.
		if(!bIsnewBet)
		{
			if(checkNclearReBet())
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
		
		double amt = betAmt;

		// The chip is cut down to the spot's maximum and then to the remaining balance. The
		// balance cut is allowed only if the spot would then exceed its minimum: with 3 on the
		// spot, a balance of 8 and a minimum of 10, 3 + 8 = 11 > 10, so 8 is staked.
		if (amt > _maxBet) 
		{
			amt = _maxBet;
			ShowTweenLabel ("Max Bet Limit Reached!");
					
		}
		
		if (amt > dBalance) 
		{
			
			if(getBetAmtOnPos(_betType,_betPos)+dBalance>_minBet)
			{
				amt = dBalance;
				
			}else
			{
				ShowTweenLabel ("Insufficient balance to play");
				return;
			}
		}

		

		// When the spot already has a chip, CheckForOverrideBet adds to it or refuses, and either
		// way returns true, so no second chip object is created.
		if (CheckForOverrideBet (_betPos, _betType, amt, _maxBet)) 
		{
			return;
		}
		else 
		{
			if(totalBet+amt>maxTotalBetLimit)
			{
				ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
				return ;
			}
			
			totalBet += amt;
			
			if (totalBet > maxTotalBetLimit) 
			{
				amt = maxTotalBetLimit - (totalBet - amt);
				totalBet = maxTotalBetLimit;
				
				bIsTableMaxBetLimit = true;
				ShowTweenLabel ("Max Bet Limit Reached!");
			}
		}

		GetComponent<AudioSource>().clip = clipSound; GetComponent<AudioSource>().Play();
		totalBetLabel.text = ""+ totalBet.ToString ();
		
		// The stake leaves the displayed balance as soon as it is placed; ClearAllBetOnTable gives
		// it back only while bIsnewBet is true.
		dBalance -= amt;
		int [] testarr =getnos(_betType,int.Parse(_betPos));

		updateBetamounts(testarr,amt);

		balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
		// Creates the visible chip under the "BetRegion" object, at the centre of the clicked
		// collider, with the amount printed on it.
		Transform go = 		(Transform)Instantiate (chipPlacedPrefab);
		go.parent = GameObject.Find("BetRegion").transform;
		go.localScale = new Vector3(1.5f,1.5f,1.5f);
		go.position = _betCollider.bounds.center;
		go.localEulerAngles = new Vector3(0,0,0);
		Text betLabel = go.GetComponentInChildren<Text>(); betLabel.text = ""+ amt.ToString ();
		allBetsInfo.Add(new betInfo(go, _betCollider, _maxBet, amt.ToString(), _betType, _betPos));
		
		// The server entry carries type, position, amount and the spot's maximum; DoubleBet and
		// isAnyBetReachedMaxBet read that maximum back.
		SFSObject betObj = new SFSObject();
		// Add bet information to SFSObject which are to be submitted to server		
		betObj.PutInt (betType, _betType);		
		betObj.PutUtfString (betPosition, _betPos);
		betObj.PutDouble(betAmount, amt);
		betObj.PutInt(maxbetlimit, _maxBet);
		allBets.AddSFSObject (betObj);
		
		
		// The first chip on an empty table reveals the clear, spin and double buttons.
		if(!spinButton.active)
		{
			clearButton.SetActive(true);
			spinButton.SetActive(true);
			doubleButton.SetActive(true);
		}
	}



	private bool checkMaxBetForStraightBets(int [] betson , double betamt)
	{
		bool flag = false;
		double noofbets = betson.Length;
		// Spreads the stake evenly over the covered numbers and reports true if any number would
		// go over STRAIGHTMAX. For example, a split of 1000 adds 500 to each number; if one of
		// them already holds 4600, then 4600 + 500 - 5000 is positive and the bet is refused.
		double betperposonAbet = betamt/noofbets;
		for(int i=0;i<betson.Length && !flag ;i++)
		{
			double valuetocheck = Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2)+ Utils.getCustomRoundedNumber(betperposonAbet, 2) - STRAIGHTMAX;
			if(valuetocheck > 0)
			{
				flag = true; 
			}
			
		}
		return flag;
	}

	private void updateBetamounts(int [] betson , double amt)
	{
		
		double noofbets = betson.Length;
		// Adds each covered number's equal share; a street of 300 adds 100 to each of its three
		// numbers.
		double betperposonAbet = amt/noofbets;
		for(int i=0;i<betson.Length;i++)
		{
			doublearrbets[betson[i]]+= betperposonAbet;
		}
		
	}




	
	
	bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet) 
	{
		double outBetValue = 0;
		// Reset on every call; the total-limit branch below sets totalMaxFlag, which decides how
		// much is charged.
		individualMaxFlag = false;
		totalMaxFlag = false;
		double tempAmtHolder = totalBet;
		double individualBetAddAmount = 0;

		SFSObject tempobj = new SFSObject ();		
		
		for (int i = 0; i < allBets.Size (); i++) 
		{
			individualBetAddAmount = 0;
			
			tempobj = (SFSObject)allBets.GetSFSObject(i);
			
			
			// Check if clicked position already contain a chip, then
			// increment value only for that object
			if (_betPos == tempobj.GetUtfString (betPosition)  && _betType == tempobj.GetInt(betType)) 
			{
				// A spot already at its own maximum, or a table that has reached the total limit,
				// takes no more chips.
				if(tempobj.GetDouble(betAmount)== _maxBet || bIsTableMaxBetLimit)
				{
					ShowTweenLabel ("Max Bet Limit Reached!");
					return true;
				}
				double tempAmt = amt;
				individualBetAddAmount = tempobj.GetDouble (betAmount);
				// amt now holds the spot's combined stake, and tempAmt holds the new chip alone.
				// For example, with 200 on the spot and a 100 chip, amt is 300 and tempAmt is 100.
				amt += tempobj.GetDouble (betAmount);
				
				// Compares the combined spot stake plus the current table total against the table
				// limit.
				if (amt+ tempAmtHolder > maxTotalBetLimit) 
				{
					ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					
					return true;
				}
				
				if (amt > maxTotalBetLimit) 
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
				}
				
				// The combined stake may not pass the spot's own maximum; with a maximum of 250,
				// the 300 from the example above is refused.
				if (amt > _maxBet) 
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
										return true;
				}
				
				// The table total grows only by the new chip, because the existing stake is
				// already counted in totalBet.
				tempAmtHolder += tempAmt;
				
				if (tempAmtHolder > maxTotalBetLimit) 
				{
					if(!individualMaxFlag)
					{
						outBetValue = _maxBet - totalBet;
						amt = outBetValue + individualBetAddAmount;
					}
					ShowTweenLabel("amt"+amt +"TempAmt" + tempAmt+"totalBet"+totalBet+ "holdAmount" + individualBetAddAmount);
					totalBet = maxTotalBetLimit;
					
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else 
				{
					totalBet = tempAmtHolder;
				}
				
				
				// Only the amount actually added is charged and spread over the numbers. That is
				// tempAmt normally, or outBetValue when the table limit was hit.
				if(individualMaxFlag)
				{
					dBalance -= tempAmt;
					int [] testarr = getnos(_betType,int.Parse(_betPos));
					
					updateBetamounts(testarr,tempAmt);
				}else if(totalMaxFlag)
				{
					dBalance -= outBetValue;
					int [] testarr = getnos(_betType,int.Parse(_betPos));
					
					updateBetamounts(testarr,outBetValue);
				}else
				{
					dBalance -= tempAmt;
					int [] testarr = getnos(_betType,int.Parse(_betPos));
					
					updateBetamounts(testarr,tempAmt);
				}
				
				
				balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
	
				totalBetLabel.text = ""+ totalBet.ToString ();
				
				// Reuses the spot's existing chip object, which shares index i with the server
				// entry, and stores the combined amount in both.
				Transform go = allBetsInfo[i].chipsPlaced;
				Text betValue = go.GetComponentInChildren<Text>();
				betValue.text= amt.ToString();
				allBets.GetSFSObject(i).PutDouble (betAmount, amt);
				GetComponent<AudioSource>().clip = clipSound; GetComponent<AudioSource>().Play();
				
				return true;
			}
		}
		return false;
	}
	
	
	
	// Server Response
	protected override void OnGameMoveResponse (BaseEvent evt) 
	{
		// Fetch Command from the parameter
		string cmd = (string)evt.Params["cmd"];					
		
		// Parameters from the response
		ISFSObject resObj = (SFSObject)evt.Params["params"];	
		switch (cmd) 
		{			
		
		case "MR":	
			
			// Handles a spin result only in this table's scene and only in the instance registered
			// in HashId.
			if(Application.loadedLevelName == loadLevelLabel && GetHashCode()== HashId)
			{

				try
				{
					comment = resObj.GetUtfString("comment");
				}catch (Exception)
				{

				}
			
				string ballPositon =string.Empty;
				// The wheel starts only when the status is "0"; a missing "wheelresult" sends the
				// player to the reconnect path instead.
				if("0" == comment.Trim())
				StartWheelRotation();	

				try
				{
					ballPositon = resObj.GetUtfString("wheelresult");
				}
				catch (Exception)
				{
					
					checkNetWork1();
				}
				// Stored here and applied only in CheckIfWheelHasStop, so the displayed balance
				// changes when the ball stops rather than when the reply arrives.
				arrivedBalance = double.Parse(resObj.GetUtfString("realchips"));
				
				if("0" ==comment.Trim())
				{
					try
					{
						DestFinalWheelPosition(ballPositon,string.Empty, string.Empty);
					}
					catch (Exception)
					{
						
						checkNetWork1();
					}
					ballPositon = string.Empty;
					
					winAmt = resObj.GetUtfString("winamount");
					try
					{
						// A hand id of "0" is shown as "-----", which CheckIfWheelHasStop also
						// skips in its duplicate-hand check.
						string handid = resObj.GetUtfString("handid").Trim(); 
						if(handid!= null && handid != "0".Trim())	{
							m_sHandID = handid;						
						}else
						{
							m_sHandID = "-----";
						}
					}

					catch (Exception)	
					{						
					}
					
					// Lets AppendPrevResult record this round's result once, at the next clear,
					// rebet, double or spin.
					clr = false;
				}
				else
				{
					// Failed spin: the table is unlocked and ClearAllBet runs while bIsnewBet is
					// true, so the stakes are refunded.
					ShowTweenLabel("Internal server problem occured please try again");
				
					bIsnewBet = true;
					bIsWheelRotating = false;
					isWheelRotating = false;
					ClearAllBet();
					ButtonHistory.interactable = true;
					ButtonRules.interactable = true;
				}}break;

		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel)
			{
				// During a spin the new balance is only kept in tempDBalance, and
				// CheckIfWheelHasStop uses it in place of arrivedBalance. isRefreshChips blocks
				// spinning, clearing, doubling, rebetting and opening windows until it is cleared.
				if(bIsWheelRotating)
				{
					tempDBalance = (double)resObj.GetDouble("realchips");
					isRefreshChips = true;
				}else
				{
					isRefreshChips = true;
					// The first refresh starts the blinking button; later ones arriving before the
					// player accepts are added to the pending amount.
					if(!isRefreshTaken)
					{
						try
						{
							refreshAmt = (double)resObj.GetDouble("refreshAmount");
							strtBlinkRefresh();

							isRefreshTaken = true;
						}
						catch (Exception)
						{
							
						}
					}else
					{
						double tempamt = (double)resObj.GetDouble("refreshAmount");
						refreshAmt += tempamt;
					}
				}
			}
			break;
		
		}
	}
	public override void SendBetDetails()
	{
		// Create Sfs request and send bets informations to server
		SFSObject reqObj = new SFSObject ();
		// The whole bet list goes to the room in one "MD" request; the reply comes back as "MR".
		reqObj.PutSFSArray ("MDOS", allBets);	// MDOS : MoveDataObject 

		sfxServer.Send (new ExtensionRequest ("MD", reqObj,sfxServer.LastJoinedRoom));
	}
	
	public void DestFinalWheelPosition (string r1Pos, string r2Pos="",string r3Pos="")
	{
		// The server's ball number sets both the wheel's and the ball's stopping point, and is
		// kept for the history row.
		nInnerWheel = int.Parse(r1Pos);
		innerWheel.SetResult (int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos = r1Pos;
		r1Pos = string.Empty;
	}
	
	void AppendPrevResult()
	{
		// clr makes this run once per round. It pushes the last result to the front of the list
		// and rebuilds the label from the five newest entries.
		if(!clr)
		{
			pr.AddFirst(results.previewsResult);
			previousResultsLabel.text = string.Empty; int count=0;
			foreach(var item in pr)
			{
				if(count<5)
				{
					
					previousResultsLabel.text += (item);
				}
				count++;
			}
			clr = true;
		}
	}
	
	public void sendBetsInfo ()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}

		// In rebet mode the chips are still on the table but their stakes were spent on the last
		// spin, so spinning again charges totalBet once more. If the balance is short, the table
		// may be cleared instead.
		if (bIsRebetNSpinOn)
		{
			if((dBalance-totalBet)>=0){
				dBalance -= totalBet;

				balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
			}else
			{
				checkNclearReBet();
		
				ShowTweenLabel("Not Enough Balance To Rebet");
				return ;
			}
			
		}
		// No spin while the wheel turns, with no chip value selected, with no chips down, or when
		// balance plus stake is below minBetAmount.
		if (bIsWheelRotating || betAmt == 0  || allBetsInfo.Count == 0 ||dBalance+totalBet < minBetAmount) {
		
			return ;
		}	
		
		AppendPrevResult();
		results.ClearBet();
		
		winLabel.text = "";
		// Both rotation flags stay set until CheckIfWheelHasStop or a failed "MR" reply clears
		// them.
		bIsWheelRotating = true;
		isWheelRotating = true;
		// Wheel is rotating
		SendBetDetails ();
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		
		
		// Disbale Buttons while wheel is Spinning
		ButtonHistory.interactable = false;
		ButtonRules.interactable = false;
	}


	public override void StartWheelRotation () 
	{
		GetComponent<SpAm18CloseCam>().m_bGetBallPos = false;
		// Resets the ball to its starting position, gives it speed and starts the base wheel; the
		// spin sound loops until something else replaces the clip.
		SpAm18BaseRotation.m_bkeepRotating = false;
		
		GetComponent<AudioSource>().clip = SpinSounds; GetComponent<AudioSource>().Play(); GetComponent<AudioSource>().loop = true;
		
		// Move ball to position
		
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		ballManager.OnBallAddVelocity();

		baseWheel.StartRotating();
		
		// The stake just spent is kept in prevBetTotal for rebet, and bIsnewBet = false marks it
		// as no longer refundable.
		prevBetTotal = totalBet;
		
		bIsnewBet = false;
		
	}
	public void AddChip2 () 
	{
		// Each AddChip method follows the same pattern: set the stake, restore the previously
		// selected chip button (lastBetChip is its 1-based index, 0 for none) to normal size and
		// clickable, then enlarge this one and make it unclickable.
		betAmt = 2;
		if (lastBetChip != 0) 
		{	
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip2 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip2.transform.localScale = new Vector3(1f,1f,1f);
			
		} 
		
		lastBetChip = 1;
		GameObject chip22 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip22.transform.localScale = new Vector3(1.3f,1.3f,1.3f);			
		
		betChips [lastBetChip - 1].interactable = false;
	}
	
	
	public void AddChip5 () 
	{
		betAmt = 5;
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip5 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip5.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 2;

		GameObject chip55 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip55.transform.localScale = new Vector3(1.3f,1.3f,1.3f);

		betChips [lastBetChip - 1].interactable = false;
	}
	
	public void AddChip10 () 
	{
		betAmt = 10;
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip10 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip10.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 3;

		GameObject chip100 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip100.transform.localScale = new Vector3(1.3f,1.3f,1.3f);	

		betChips [lastBetChip - 1].interactable = false;
	}
	
	public void AddChip50 () 
	{
		betAmt = 50;
		
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip50 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip50.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 4;

		GameObject chip500 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip500.transform.localScale = new Vector3(1.3f,1.3f,1.3f);	
		betChips [lastBetChip - 1].interactable = false;
	}
	
	
	public void AddChip100 () 
	{
		betAmt = 100;
		
		
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip100 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip100.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 5;

		GameObject chip1000 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip1000.transform.localScale = new Vector3(1.3f,1.3f,1.3f);

		betChips [lastBetChip - 1].interactable = false;
	}
	
	public void AddChip500 () 
	{
		betAmt = 500;
		
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip50 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip50.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 6;

		GameObject chip500 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip500.transform.localScale = new Vector3(1.3f,1.3f,1.3f);	
		betChips [lastBetChip - 1].interactable = false;
	}
	
	public void AddChip1k () 
	{
		betAmt = 1000;		
		
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip500 = GameObject.Find(betChips [lastBetChip - 1].name);
			chip500.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 7;

		GameObject chip1000 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip1000.transform.localScale = new Vector3(1.3f,1.3f,1.3f);

		betChips [lastBetChip - 1].interactable = false;
	}
	
	public void AddChip3k () 
	{
		betAmt = 3000;
		
		if (lastBetChip != 0) 
		{
			betChips [lastBetChip - 1].interactable = true;
			GameObject chip3k = GameObject.Find(betChips [lastBetChip - 1].name);
			chip3k.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		lastBetChip = 8;
		GameObject chip3000 = GameObject.Find(betChips [lastBetChip - 1].name);
		chip3000.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
		betChips [lastBetChip - 1].interactable = false;
	}
	
	
	
	
	// Clear Bet Array Info which was to be submitted to show results
	
	protected override void ClearAllBetOnTable() 
	{
		int size = allBets.Size();
		int bisize = allBets.Size()-1;
		// Removes server entries from the end until the array is empty.
		while (allBets.Size() != 0) 
		{
			allBets.RemoveElementAt(bisize);
			bisize = allBets.Size()-1;
		}
		
		foreach (betInfo bInfo in allBetsInfo) 
		{
			Destroy (bInfo.chipsPlaced.gameObject);
			// Re-enables each spot's collider as its chip object is destroyed.
			bInfo.betCollider.enabled = true;
		}
		allBetsInfo.Clear();
		// Stakes come back only if they have not been sent to a spin; after a spin they are
		// already gone.
		if(bIsnewBet) {
			dBalance += totalBet ;

			balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
		}

		// Keeps the cleared total before it is zeroed.
		prevBetTotal = totalBet;
		
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		
		totalBetLabel.text = "";
		paidAmt.text = "";
		winLabel.text = "";
		results.ClearBet();
		bIsRebetNSpinOn = false;
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		
	
		bIsnewBet = true;

		//clear bet amounts array
		initmaxbets();
	}
	
	
	public override void CheckIfWheelHasStop()
	{
		//here check handid param is matching with handlist for wrong entry

		if(m_sHandID.Trim() != "-----" && handslist.Contains(m_sHandID.Trim()))
		{
			
			ShowTweenLabel("Network Disconnected");
			checkNetWork1();
		}else{
			handslist.AddFirst(m_sHandID.Trim());
			numWheelStopMoving++;
			int param = 0;
			if (numWheelStopMoving >= param) 
			{
				if (bIsSpAm18Roulette) 
				{
				}
				
				numWheelStopMoving = 0;
				// The win is rounded to two decimals for both the label and the history row.
				double doublewinamt = double.Parse(winAmt);
				winAmt = (Math.Round(doublewinamt ,2) +"");
				winLabel.text =  "" +winAmt;
				m_sWon = winAmt;
				// Must run before the balance and hand id below are replaced, because it reads
				// totalBet and m_sHandID.
				HistoryContent();
				
				// A refresh received during the spin replaces the spin's balance and ends the
				// refresh state; otherwise the balance from the "MR" reply is used.
				if(!isRefreshChips)
				{
					double_dBalance = arrivedBalance;
					dBalance = (int)(double_dBalance);
					fractdBalance = double_dBalance - dBalance;

				}else
				{
					double_dBalance = tempDBalance;
					dBalance = (int)(double_dBalance);
					fractdBalance = double_dBalance - dBalance;
					tempDBalance = 0;
					isRefreshChips = false;
				}
				balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
				
				bIsWheelRotating = false;
				isWheelRotating = false;
				// The round ends in rebet mode: chips stay on the table and only the rebet button
				// is offered.
				rebetButton.SetActive(true);
				bIsRebetNSpinOn = true;
				
				ButtonHistory.interactable = true;
				ButtonRules.interactable = true;

				
				hid.text = "" + m_sHandID; m_sHandID = string.Empty; winAmt = string.Empty;

			}

		}
	}



	public void ShowTweenLabel (string label) 
	{
		showAlertBox(label,1);
	}

	private void updatePayoutsDetails()
	{
		// Each payout getter's value is shown multiplied by 10.
		int multiple =10;

		payoutforstraight.text = ""+ WheelGamesPayoutDetails.getStraightBet()*multiple;	
		payoutforsplit.text = ""+ WheelGamesPayoutDetails.getSplitBet()*multiple;	
		payoutforstreet.text = ""+ WheelGamesPayoutDetails.getStreetBet()*multiple;
		payoutforcorner.text = ""+ WheelGamesPayoutDetails.getCarnorBet()*multiple;	
		payoutfordozen.text = ""+ WheelGamesPayoutDetails.getDozenBet()*multiple;	
		payoutforevenodd.text = ""+ WheelGamesPayoutDetails.getEvenoddBet()*multiple;	
		payoutforsix.text = ""+ WheelGamesPayoutDetails.getSixBet()*multiple;	
		payoutforzerofivebets.text = ""+ WheelGamesPayoutDetails.getDoublezeroonerowBet()*multiple;	
	
	}
	
	public void RemoveBet(int _betType, string _betPos) 
	{
		// Remove bet only if any bet made previously
		// Bet can't be removed, after spinning
		SFSObject betObj = new SFSObject ();
		int listCount = 0;
		bool flag = false;	
		for (int i = 0; i < allBets.Size (); i++)
		{
			betObj = (SFSObject)allBets.GetSFSObject(i);
			
			if(betObj.GetInt(betType)== _betType && betObj.GetUtfString(betPosition) == _betPos )
			{
				// If not rebet
				if (!bIsRebetNSpinOn)
				{
					
					double betamt = betObj.GetDouble (betAmount);
					
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),betamt);
					
					totalBet -= betamt;
					totalBetLabel.text =	"" + totalBet	;
					
					dBalance += (betamt);
					
					balanceLabel.text =  "" + String.Format("{0:00.00}",dBalance+fractdBalance );
				}
				else
				{
					double betamt = betObj.GetDouble (betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),betamt);
					totalBet -= betamt;
					if(!bIsnewBet) {
						prevBetTotal = 0;
						dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					
					totalBetLabel.text =	"" + totalBet	;
					prevBetTotal = totalBet;
					
				}

				balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
				
				// Only the first matching spot is handled; its index is used to drop the server
				// entry after the loop.
				Destroy (allBetsInfo[i].chipsPlaced.gameObject);
				listCount = i;
				flag = true;
				break;
			}
		}

		if(flag)
		{
			allBets.RemoveElementAt(listCount);
			// Also removes the matching chip entries so the two lists stay aligned index by index.
			removeFromAllbetsinfo(_betType,_betPos);

			if(bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
		
		try
		{
			// With no bets left, the betting buttons are hidden and the spin label is reset.
			if (allBets.Size ()<=0 || allBets == null)
			{
				spinButton. GetComponentInChildren<Text>().text = "Spin";
				spinButton.SetActive(false);
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
			
		}catch(Exception){}
		
	}


	public void removeFromAllbetsinfo(int betType,string betPos)
	{
		for(int j=0;j<allBetsInfo.Count;j++)
		{
			betInfo tempBetInfo = allBetsInfo[j];
			// Removes every entry with this type and position and destroys its chip object.
			if(tempBetInfo.bettype == betType && tempBetInfo.betpos == betPos)
			{
				Destroy (allBetsInfo[j].chipsPlaced.gameObject);
				allBetsInfo.RemoveAt(j);
			}
		}
	}
	public void ClearAllBet() 
	{
		if(isWheelRotating) {
			ShowTweenLabel("Please wait");
			return;
		}


		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}
		
		// Resets the per-number totals and records the last result before clearing, which refunds
		// stakes only while bIsnewBet is true.
		if (!bIsWheelRotating)
		{
			initmaxbets();
			AppendPrevResult();
			ClearAllBetOnTable();
		}
	}

	void AnimateChipClear() 
	{
		
		StartCoroutine("WaitAndClear");
	}

	void RestorePreviousResults() 
	{
		previousResultsLabel.text = "-----";
	}

	IEnumerator WaitAndClear(){

		yield return new WaitForSeconds(0.0f);
		ClearAllBetOnTable();
	}
	public void Rebet()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}
		
		if (!bIsWheelRotating)
		{
			
			// Charges the stake of the chips still on the table again. bIsnewBet = true makes a
			// later clear refund that stake, and the betting buttons come back in place of rebet.
			if((dBalance-totalBet)>=0){
				
				dBalance -= totalBet;

				balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
				
				bIsnewBet= true;
				AppendPrevResult();
				results.ClearBet();
				bIsRebetNSpinOn = false;
				
				rebetButton.SetActive(false);
				clearButton.SetActive(true);
				doubleButton.SetActive(true);
				spinButton.SetActive(true);
				winLabel.text="";
				
				
			}else
			{
				
				// Not enough balance: rebet mode ends and the table is cleared.
				ShowTweenLabel("Insufficient Balance");
				rebetButton.SetActive(false);
				ClearAllBet();
				return ;
				
			}
			hid.text = "";
		}
		
	}

	public bool isAnyBetReachedMaxBet()
	{
				SFSObject testObj = new SFSObject ();
				bool flag = false;
				for (int i = 0; i < allBets.Size () && (!flag); i++) 
				{
						testObj = (SFSObject)allBets.GetSFSObject (i);
						double bet = testObj.GetDouble (betAmount);
						double maxbet = 0 + testObj.GetInt (maxbetlimit);
				
						// True when doubling any spot would pass its stored maximum; with 300 on a
						// spot whose maximum is 500, 600 > 500, so true.
						if (bet + bet > maxbet) 
						{
								flag = true;
						}
				}
				return flag;
		
	}


	private bool isStriaghtPlayReached()
	{
		bool flag = true;
		
		// Returns false, not true, when doubling any number's total would pass STRAIGHTMAX; 2600
		// doubled to 5200 fails, for example.
		for(int i=0;i<doublearrbets.Length && flag ;i++)
		{
			if(doublearrbets[i]+doublearrbets[i] > STRAIGHTMAX)
			{
				flag = false;
			}
		}
		return flag;
	}
	
	public void DoubleBet()
	{
		
		if (isWheelRotating) {
			ShowTweenLabel("Please wait");
			return;
		}


		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return ;
		}
		
		if(isAnyBetReachedMaxBet())
		{
			ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
			return ;
		}
		
		if(!isStriaghtPlayReached())
		{
			ShowTweenLabel("Max Straight Bet Reached ");
			return ;
		}

		// After a spin the stake must be charged again and then doubled, so twice totalBet is
		// needed; before a spin only one more totalBet is needed.
		if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowTweenLabel("Insufficient Balance!");
			return;
		}


		if (!bIsWheelRotating && (dBalance - totalBet) >= 0) 
		{	
			// Charges the stake of the chips still on the table again when they were spent by the
			// last spin.
			if (((dBalance - totalBet) >= 0)  && !bIsnewBet ) 
			{
				dBalance -= totalBet;
			
			}
			bIsnewBet = true;
			results.ClearBet();
			AppendPrevResult();
			
			spinButton. GetComponentInChildren<Text>().text = "Spin";
			
			bIsRebetNSpinOn = false;
			
			SFSObject sfso = new SFSObject ();
			
			// Fetch DoubleBets value and make the
			// Required changes
			
			
			for (int i = 0; i < allBets.Size (); i++)
			{
				sfso = (SFSObject)allBets.GetSFSObject(i);
				
				// Bet amount which was placed
				double amt = sfso.GetDouble(betAmount);
				
				
				if(totalBet >= maxTotalBetLimit) {
					return;
				}
				
				// Relies on index i matching between allBets and allBetsInfo to read each spot's
				// maximum.
				if(amt ==allBetsInfo[i].maxBet) 
				{
					ShowTweenLabel("Max Bet Limit Reached!");
					continue;
				}
				
				double doubledAmt = amt;

				//below case is when the doubling value reaches maxbetlimit of that bet
				if(amt+amt >= allBetsInfo[i].maxBet)
				{
					doubledAmt = allBetsInfo[i].maxBet - amt;

					totalBet += doubledAmt;
					amt= allBetsInfo[i].maxBet;

					dBalance -= doubledAmt;
					if(dBalance < 0) {
						return ;
					}
					balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
				}else
				{


					totalBet += amt;
					
					dBalance -= amt;
					if(dBalance < 0) {
						return ;
					}

					balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
					amt+=amt;
				}
				
				
				if(totalBet > maxTotalBetLimit) 
				{
					amt = maxTotalBetLimit- (totalBet-amt);
					totalBet = maxTotalBetLimit;
					
					bIsTableMaxBetLimit = true;
					
				}
				
				// Add doubled amount to balance, total bet and totalbet label
				
				totalBetLabel.text = "" + totalBet.ToString();
				
				
				Transform go = allBetsInfo[i].chipsPlaced;
				Text betValue = go.GetComponentInChildren<Text>();
				betValue.text= amt.ToString();
				
				allBets.GetSFSObject(i).PutDouble (betAmount, amt);
				
			}
			
			// Every number's accumulated stake is doubled to match the doubled bets.
			doubleStriaghtBets();

		}
	}
	private void doubleStriaghtBets()
	{
		for(int i =0;i<doublearrbets.Length;i++)
		{
			doublearrbets[i] = doublearrbets[i]*2;
		}
	}

	public void RefreshChips()
	{
	
		stopBlinkRefresh();

	}
	void strtBlinkRefresh()
	{
		RefreshButton.SetActive(true);
		// Started by name so stopBlinkRefresh can stop it by name.
		StartCoroutine("blinkButton");
	
	}
	void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		// Adds the refresh to the balance and re-splits it. For example, with 100 whole, 0.25
		// fractional and a refresh of 50.5, the sum is 150.75, which becomes 150 and 0.75.
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)(double_dBalance);
		fractdBalance = double_dBalance - dBalance;

		

		balanceLabel.text = "" + String.Format("{0:00.00}",dBalance+fractdBalance );
		isRefreshTaken = false;
	}

	IEnumerator blinkButton()
	{
		// timer is never reset inside the loop, so the two sprites alternate every 0.4 seconds
		// until the coroutine is stopped.
		float timer = 0;
		timer += Time.deltaTime;
		while(timer >0)
		{
			RefreshButton.GetComponent<Image>().sprite=  bingoAtlas.GetSpriteOfName("refresh");

			yield return new WaitForSeconds(0.4f);
			
			RefreshButton.GetComponent<Image>().sprite=  bingoAtlas.GetSpriteOfName("refresh2");
			
			yield return new WaitForSeconds(0.4f);
		}
	}

	
	public void LevelSelect()
	{
		
		// Leaves the room, asks the server for the chip balance, and then stops listening for
		// extension responses.
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips",new SFSObject()));
		reset();
	}
	
	
	



	void reset()
	{
		sfxServer.RemoveEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
	}

	
	
	
	void clearBetamountsArray(int [] clearson ,double betamt)
	{
		
		double noofbets = clearson.Length;
		double betperposonAbet = betamt/noofbets;
		for(int i=0;i<clearson.Length;i++)
		{
			// Takes each number's share off only when the rounded current total is at least the
			// rounded share. For example, 300 minus 150 leaves 150, and a number with less than
			// its share is left unchanged.
			if( Math.Round( doublearrbets[clearson[i]]) >= Math.Round(betperposonAbet))
			{
				doublearrbets[clearson[i]]-= betperposonAbet;
			}
			else
			{
			}
			
		}
		
	}
	
	public int [] getnos(int bettype ,int betpos)
	{
		// Maps a bet type and position to the numbers it covers, using 19 for "00". It returns
		// null for an unrecognised type or for a position these cases do not list.
		switch (bettype) {
		case 0:
			{
				switch (betpos)
				{
				// Position 1 gives 1, 3, 5, 7, 9, 12, 14, 16, 18, and position 2 gives 2, 4, 6, 8,
				// 10, 11, 13, 15, 17.
				case 1:
				{
					int [] redat = new int[9];
					for(int i=0;i<9;i++)
					{
						if(i<5)
						{
							redat[i]=2*i+1;
						}else
						{
							redat[i]=2*(i+1);
						}
					}
					return redat;
				}
				case 2:
				{
					int [] blackat = new int[9];
					for(int i=0;i<9;i++)
					{
						if(i<5)
						{
							blackat[i]=2*(i+1);
						}else
						{
							blackat[i]=2*i+1;
						}
					}
					return blackat;
				}
				// Positions 3 to 6 give the evens 2 to 18, the odds 1 to 17, then 1 to 9 and 10 to
				// 18.
				case 3:
				{
					int [] evenat = new int[9];
					for(int i=0;i<9;i++)
					{
						evenat[i]=2*(i+1);
					}
					return evenat;
				}
				case 4:
				{
					int [] oddat = new int[9];
					for(int i=0;i<9;i++)
					{
						oddat[i]=2*i+1;
					}
					return oddat;
				}
				case 5:
				{
					int [] lowat = new int[9];
					for(int i=0;i<9;i++)
					{
						lowat[i]=i+1;
					}
					return lowat;
				}
				case 6:
				{
					int [] highat = new int[9];
					for(int i=0;i<9;i++)
					{
						highat[i]=i+10;
					}
					return highat;
				}
				default:
				{
					break;
				}
				}
				break;
			}
			case 1:
			{
				int [] lineat = new int [1];
				lineat[0] = betpos;
				return lineat;
			}
			case 2:
			{
				int [] splitat = new int[2];
				// Positions 1 to 5, 6 to 10 and 11 to 15 each use their own formula, and 16 to 30
				// use a fourth. Position 1 gives 1 and 4, 6 gives 2 and 5, 11 gives 3 and 6, 16
				// gives 1 and 2, and 22 gives 2 and 3.
				switch ((betpos-1)/5)
				{
				case 0:
				{
					splitat[0] = 3*betpos-2 ;
					splitat[1] = (3*betpos+1);
					return splitat;
				}
				case 1:
				{
					splitat[0] = (3*(betpos-5)-1);
					splitat[1] = (3*(betpos-5)+2);
					return splitat;
				}
				case 2:
				{
						splitat[0] = (3*(betpos-10));
						splitat[1]= (3*(betpos-10)+3);
						return splitat;
				}
				case 3:
				case 4:
				case 5:
				{

					splitat[0]= (3*((betpos-16)%6)+1+(betpos-16)/6);
					splitat[1] = (3*((betpos-16)%6)+2+(betpos-16)/6);
					return splitat;
				}
				default:
				{
						return splitat;
				}
				}
			}
				case 3:
				{
					int [] streat = new int [3];
					// Position p gives 3p-2 to 3p; position 2 gives 4, 5, 6.
					streat[0] = (3*betpos-2);
					streat[1] = (3*betpos-1);
					streat[2]=(3*betpos);
					return streat;
				}
		case 4:
		{
			int [] doral = new int[4];
			// Below 6, position p gives 3p-2, 3p-1, 3p+1, 3p+2, so position 1 gives 1, 2, 4, 5.
			// From 6 on, (p+1)%6 picks the block, so position 6 gives 2, 3, 5, 6.
			if(betpos < 6){

			doral[0] = (3* betpos-2);
			doral[1] = (3* betpos-1);
			doral[2] = (3* betpos+1);
			doral[3] = (3* betpos+2);
			return doral;
			}else
			{
				doral[0]=(3*((betpos+1)%6)-1);
				doral[1]=(3*((betpos+1)%6));
				doral[2]=(3*((betpos+1)%6)+2);
				doral[3]=(3*((betpos+1)%6)+3);
				return doral;
			}
		}
			case 5:
			{
				// Fixed sets that mix 0 and 19 with the lowest numbers, from two to five numbers
				// each.
				switch (betpos)
				{
				case 1:
				{
					int [] fiveat = new int[2];
					fiveat[0] = 0; 
					fiveat[1] = 19;
					return fiveat;
				}
				case 2:
				{
					int [] fiveat = new int[2];
					fiveat[0] = 0; 
					fiveat[1] = 1;
					return fiveat;
				}
				case 3:
				{
					int [] fiveat = new int[2];
					 fiveat[0] = 0 ;
					 fiveat[1] = 2;
					return fiveat;
				}
				case 4:
				{
					int [] fiveat = new int[2];
					fiveat[0] =  2; 
					fiveat[1] = 19;
					return fiveat;
				}
				case 5:
				{
					int [] fiveat = new int[2];
					fiveat[0] = 3 ;
					fiveat[1] = 19;
					return fiveat;
					
				}
				case 6:
				{
					int [] fiveat = new int[3];
					fiveat[0] = 0; 
					fiveat[1] = 1;
					fiveat[2] = 2;
					return fiveat;
					
				}
				case 7:
				{
					int [] fiveat = new int[3];
					 fiveat[0] = 0; 
					 fiveat[1] = 19;
					 fiveat[2] = 2; 
					return fiveat;
					
				}
					
				case 8:
				{
					int [] fiveat = new int[3];
					fiveat[0] = 2;
					fiveat[1] = 19;
					fiveat[2] = 3; 
					return fiveat;
					
				}
				case 9:
				{
					int [] fiveat = new int[5];
					fiveat[0] = 0;  
					fiveat[1] = 19;
					fiveat[2] = 1; 
					fiveat[3] = 2; 
					fiveat[4] = 3;  
					return fiveat;
					
				}
				default:
					{
					break;
					}
					
				}
			break;
			}
			case 6:
			{

			// Position p covers the six numbers 3p-2 to 3p+3; position 1 covers 1 to 6.
			int [] LinetoatplaceLineat = new int [6];
			LinetoatplaceLineat[0] = (3*betpos-2);
			LinetoatplaceLineat[1] = (3*betpos-1);
			LinetoatplaceLineat[2] = (3*betpos);
			LinetoatplaceLineat[3] = (3*betpos+1);
			LinetoatplaceLineat[4] = (3*betpos+2);
			LinetoatplaceLineat[5] = (3*betpos+3);
			
			return LinetoatplaceLineat;
		
			}
			case 7:
			{			
					// Positions 1 to 3 cover 1 to 6, 7 to 12 and 13 to 18.
					switch (betpos)
					{
					case 1:
						{
							int [] doseat = new int[6];
							for(int i=0;i<6;i++)
							{
								doseat[i]=i+1;
							}
							return doseat;
						}
	
					case 2:
					{
							int [] threeat = new int[6];
						for(int i=0;i<6;i++)
						{
							threeat[i]=6+(i+1);

						}
						return threeat;
					}
	
					case 3:
					{
						int [] elatio = new int[6];
						for(int i=0;i<6;i++)
						{
							elatio[i]=12+(i+1);
							
						}
						return elatio;
					}
					
					default:
						{
	
						
						
					break;
	
					}
					}
			break;
			}
			
			case 8:
				{
					// Position k covers the six numbers 3i+k for i from 0 to 5; position 1 covers
					// 1, 4, 7, 10, 13, 16.
					switch(betpos)
					{
						case 1:
						{
							int [] doxat = new int[6];
							for(int i=0;i<6;i++)
							{
								doxat[i]=3*i+1;
								
							}
							return doxat;
						}
			
						case 2:
						{
							int [] colat = new int[6];
							for(int i=0;i<6;i++)
							{
								colat[i]=3*i+2;
								
							}
							return colat;
						}
			
						case 3:
						{
							int [] colat = new int[6];
							for(int i=0;i<6;i++)
							{
								colat[i]=3*i+3;
								
							}
							return colat;
						}
						default:
						{
							break;
						}
					}
					break;
				}
			default:
				{
					return null;
				}
		}
	
		return null;
	}




	public override double BetAmt()
	{
		return betAmt;
	}
	
	public override bool BIsTableMaxBetLimit()
	{
		return bIsTableMaxBetLimit;
	}
	
	// Whether wheel is spinning
	public override bool BIsWheelRotating()
	{
		return bIsWheelRotating;
	}
}
