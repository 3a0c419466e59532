/*
 * Runs a six-table bingo betting screen in Unity and exchanges every round with a SmartFoxServer
 * extension. Table clicks or number keys add one unit to a table; SendSpinDetails packs the stakes
 * into allBets, and SendBetDetails sends them as the "MD" request. OnGameMoveResponse handles the
 * "MR" reply, sets the state from the server's prevstate, and dispatches to the spin, double-up
 * card, take or jackpot-take result display. The private state field links these steps: 0 bets and
 * spins, 1 takes a win, 2 doubles up Big or Small, 3 takes the jackpot, and 10 waits for the
 * player's choice after a win. A "refreshChips" message blocks most actions until RefreshChips
 * credits the pending amount.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Logging;
using Sfs2X.Login;
using Sfs2X.Entities;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using Sfs2X.Requests;
using Sfs2X.Entities.Variables;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.UI;
 

/// <summary>
/// Extends BingoGameManager, from which it inherits networkManager, sfxServer, allBets, totalBet,
/// maxTotalBetLimit, totalBetLabel and the bettype and betAmount keys used below, and overrides its
/// request and response hooks.
/// </summary>
public class BingoGameLogic : BingoGameManager {

	public GameObject[] m_gTicket;
	public Transform TicketRes;
	private AnimateTexture m_oAnimateTexture;
	private Jackpot m_oJackpot;


	/// <summary>
	/// Compared with Application.loadedLevelName so that server replies are acted on only while
	/// this scene is loaded.
	/// </summary>
	private string loadlevelName = "Bingo";
	/// <summary>
	/// Every table click adds this many units to one table, and every single-bet removal takes the
	/// same amount back off.
	/// </summary>
	int minbet=1;
	/// <summary>
	/// True when the next AddSFSBetObject call must first add a header object holding the current
	/// state. It is reset to true on each "MR" reply, so each request carries exactly one header.
	/// </summary>
	bool isValid=true;
	/// <summary>
	/// Sprite name for the face-down double-up card; a new spin or a clear puts the card back to
	/// it, and ShowCardAnim turns the card only while it shows this face.
	/// </summary>
	string emptycard="--";
	string remBetValue=string.Empty;
	string action=string.Empty;
	string handid=string.Empty;
	/// <summary>
	/// Result text written into the history row: "r1-r2-r3-r4-r5" after a spin, or the raw
	/// double-up card string after a double-up.
	/// </summary>
	string histResult=string.Empty;
	public Transform m_tCard;
	public string m_sBonus =string.Empty;
	/// <summary>
	/// Raw win-position string from the server, parsed by WinOnTicket to pick which ticket cells
	/// blink; emptied when a new spin starts or the bets are cleared.
	/// </summary>
	public string m_sWinOn =string.Empty; 

	//GameObjects 
	public Text balanceLabel;
	public Text paidAmt;
	public Text winLabel;
	public Text WinAmtLable1;
	public Text WinAmtLable2;
	public Text WinAmtLable3;
	public Text WinAmtLable4;
	public Text WinAmtLable5;
	public Text WinAmtLable6;
	public Text betLableOne;
 	public Text betLableTwo;
	public Text betLableThree;
	public Text betLableFour;
	public Text betLableFive;
	public Text betLableSix;
	public Text DoubleLable;
	public Text playerName;
	public GameObject startButton;
	public GameObject clearButton;
	public GameObject bigButton;
	public GameObject smallButton;
	public GameObject takeButton;
	public GameObject jackpotButton;
	public Button table1;
	public Button table2;
	public Button table3;
	public Button table4;
	public Button table5;
	public Button table6;
	public Transform Card;
	/// <summary>
	/// Locally displayed balance. Bet clicks lower it at once, and it is replaced by the server's
	/// realchips whenever a result is shown.
	/// </summary>
	double dBalance;
	int jacktemp;
	public bool m_bCardMove;
	/// <summary>
	/// Per-table stakes for tables one to six, each a whole number of minbet units; table n is sent
	/// to the server as bet type n-1.
	/// </summary>
	double tbet1=0;
	double tbet2=0;
	double tbet3=0;
	double tbet4=0;
	double tbet5=0;
	double tbet6=0;
	/// <summary>
	/// The five ticket cell names that StopResultTicket hides, filled by InitializedStopResult.
	/// </summary>
	int []m_iresult=new int[5];
	bool isRemoved=false;
	/// <summary>
	/// Becomes true once a spin has been sent. From then on, the stakes still on the tables are
	/// carried over to the next round, and their total has not yet been taken out of dBalance. The
	/// bet, clear and spin methods take it out, or skip the refund, based on this flag.
	/// </summary>
	bool bisnewBet = false;
	/// <summary>
	/// Round phase: 0 betting or spinning, 1 take, 2 double-up, 3 jackpot take, 10 a win awaiting
	/// Take, Big or Small. It chooses both what AddSFSBetObject sends and which branch handles the
	/// reply.
	/// </summary>
	int state;
	/// <summary>
	/// Bet type sent with a double-up or jackpot request: BigMoney sets 11 and SmallMoney sets 10.
	/// </summary>
	int btype;
	/// <summary>
	/// Jackpot progress count from the server; ShowSuite turns that many of the ten star images
	/// red.
	/// </summary>
	int jackpot;
	/// <summary>
	/// Win amount captured when Take or Take Jackpot is pressed, shown in the Won column of the
	/// history row for that action.
	/// </summary>
	double takeTemp;
	/// <summary>
	/// Win amount at the moment Big or Small was pressed, shown as the stake in the double-up
	/// history row.
	/// </summary>
	double devtemp;

	/// <summary>
	/// The five drawn numbers from a spin; each is used as a child object name to find the matching
	/// cell on every ticket.
	/// </summary>
	public int m_iResult1;
	public int m_iResult2;
	public int m_iResult3;
	public int m_iResult4;
	public int m_iResult5;
	public double winAmount;

	public AudioClip bingBell;
	public AudioClip clipSound;
	public AudioClip trySound;
	public AudioClip winSound;
	public AudioClip takeSound;

	public Transform m_tStartButton;
	public Transform m_tClearButton;
	public Transform m_tTakeButton;
	public Transform m_tBigButton;
	public Transform m_tSmallButton;
	/// <summary>
	/// False while a spin's ticket highlights are on screen; the next spin or clear resets the
	/// tickets once and sets it back to true.
	/// </summary>
	public bool m_bStopShowResult;

	public GameObject suiteobject;
	/// <summary>
	/// Set by ClearOneBet. The next table-bet click then only resets this flag and adds nothing, so
	/// one click that removes a unit does not also add one back.
	/// </summary>
	bool test=false;

	//Table History
	GameObject m_gHistory;
	public Text hist_ResultLabel;
	public Text hist_PlayPositionLabel;
	public Text hist_WonLabel;
	public Text hist_NoLabel;
	public Text hist_HandIDLabel;
	public Text hist_TotalBetLabel;
	public Text handidtext;
	/// <summary>
	/// Server flag. When it is false, the reply's prevstate becomes the local state and the pending
	/// bet list is emptied; the history row shows the hand id only when it is true.
	/// </summary>
	bool isgameover;
	/// <summary>
	/// State reported by the server for the reply; it also picks the layout of the history row in
	/// HistoryContent.
	/// </summary>
	int prevstate;
	/// <summary>
	/// Zero until the first history row is written; every later row gets an extra newline first,
	/// which separates rows in each column.
	/// </summary>
	int flag=0;
	int countNo;
	double tempDBalance;

	//Refresh
	bool isRefreshChips;
	public GameObject RefreshButton;
	/// <summary>
	/// Sum of refresh amounts received while the refresh is pending; stopBlinkRefresh adds it to
	/// dBalance and sets it back to zero.
	/// </summary>
	double refreshAmt;
	/// <summary>
	/// Tells the first refresh message, which stores the amount and starts the blinking button,
	/// apart from later ones, which only add to the stored amount.
	/// </summary>
	bool isRefreshTaken;

	//get real chips
	double realchips;

	//AlertMsg
	GameObject AlertBox;
	GameObject AlertLabel;

	//Window open
	bool isWindowopend;
	private GameObject m_gRulesWindow;
	/// <summary>
	/// Objects tagged "Disable", whose child Buttons EnableClick and DisableClick switch on and
	/// off.
	/// </summary>
	private GameObject[] m_gDisableClick;
	private GameObject[] m_gBetRegion;

	public Button ButtonHistory;
	public Button ButtonRules;

	/// <summary>
	/// Static, so it holds the hash of the instance whose Start ran last. Replies reaching any
	/// other instance that is still subscribed fail the check in OnGameMoveResponse and are
	/// ignored.
	/// </summary>
	private static int HashId=-1;

	//Other Script
	public GameObject otherScript;
	private ResultPlaneAnimation slotAnimScript;
	private CardsAtlas cardAtlas;
	private BingoAtlas bingoAtlas;
	private bool m_bPressed;
	/// <summary>
	/// When true, the table handlers clear that table's whole stake through ClearBetField instead
	/// of adding a unit.
	/// </summary>
	private bool m_bRemoveBet;

	/// <summary>
	/// Keyboard shortcuts call the same handlers as the on-screen controls. Each key acts only when
	/// its button is interactable or active, so keys follow the same enable rules as the UI: 1 to 6
	/// for the tables, B, S, Delete or keypad period to take, C to clear, and Enter to spin.
	/// </summary>
	private void Update(){
		if(!isWindowopend){
			if(Input.GetKeyDown(KeyCode.Alpha1)||Input.GetKeyDown(KeyCode.Keypad1))
			{
				if(table1.interactable)
				BetOnTableOne();
			}
			if(Input.GetKeyDown(KeyCode.Alpha2)||Input.GetKeyDown(KeyCode.Keypad2))
			{
				if(table2.interactable)
				BetOnTableTwo();
			}
			if(Input.GetKeyDown(KeyCode.Alpha3)||Input.GetKeyDown(KeyCode.Keypad3))
			{
				if(table3.interactable)
				BetOnTableThree();
			}
			if(Input.GetKeyDown(KeyCode.Alpha4)||Input.GetKeyDown(KeyCode.Keypad4))
			{
				if(table4.interactable)
				BetOnTableFour();
			}
			if(Input.GetKeyDown(KeyCode.Alpha5)||Input.GetKeyDown(KeyCode.Keypad5))
			{
				if(table5.interactable)
				BetOnTableFive();
			}
			if(Input.GetKeyDown(KeyCode.Alpha6)||Input.GetKeyDown(KeyCode.Keypad6))
			{
				if(table6.interactable)
				BetOnTableSix();
			}
			if(Input.GetKeyDown(KeyCode.B))
			{
				if(bigButton.active)
				BigMoney();
			}
			if(Input.GetKeyDown(KeyCode.S))
			{
				if(smallButton.active)
				SmallMoney();
			}
			if(Input.GetKeyDown(KeyCode.Delete)||Input.GetKeyDown(KeyCode.KeypadPeriod))
			{
				if(takeButton.active)
				TakeMoney();
			}
			if(Input.GetKeyDown(KeyCode.C))
			{
				if(clearButton.active)
				ClearAllBets();			}
			if(Input.GetKeyDown(KeyCode.KeypadEnter)||Input.GetKeyDown(KeyCode.Return))
			{
				if(startButton.active)
				{
					SendSpinDetails();
				}
			}
		}
	}

	/// <summary>
	/// Gets the NetworkManager and registers the reply listener before any request can be sent. It
	/// then sets the 2000-unit total bet limit, schedules the balance read, and starts with the
	/// win, jackpot, start and clear buttons hidden and the tables enabled.
	/// </summary>
	protected override void Start() {
		Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		allBets = new SFSArray();
		cloneArray = new SFSArray();
		maxTotalBetLimit = 2000;
		betAmt = 0;
		totalBet = 0;
		StartCoroutine(GetBalance());
		playerName.text=""+networkManager.userID;

		slotAnimScript=otherScript.GetComponent<ResultPlaneAnimation>();
		cardAtlas =otherScript.GetComponent<CardsAtlas>();
		bingoAtlas=otherScript.GetComponent<BingoAtlas>();
		m_oJackpot=otherScript.GetComponent<Jackpot>();
		setWinButtons(false);
		setTableButtons(true);
		setJackpotButton(false);
		startButton.SetActive(false);
		clearButton.SetActive(false);

		// Records this instance as the one allowed to handle "MR" replies.
		HashId = GetHashCode();
		// The rules window and the history window are each found by name before being deactivated,
		// because GameObject.Find does not return inactive objects.
		m_gRulesWindow =GameObject.Find("BingoRules");
		m_gDisableClick=GameObject.FindGameObjectsWithTag("Disable");
		m_gRulesWindow.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		RefreshButton.SetActive(false);

		//Get Tickets
		m_gTicket=GameObject.FindGameObjectsWithTag("Ticket");

		//Alert msg
		try{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel=GameObject.Find("AlertMsg");
		}catch(Exception e){}
		// The alert box starts hidden; showAlertBox and hideAlertBox rely on both objects found
		// just above.
		hideAlertBox();
	}

	/// <summary>
	/// Blocked while a refresh is pending, and opens the rules only if no other window is open, so
	/// isWindowopend is never set twice.
	/// </summary>
	public void ShowRules()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(!isWindowopend){
			isWindowopend=true;
			m_gRulesWindow.SetActive(true);
			}
		}
	}

	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		isWindowopend=false;
	}

	/// <summary>
	/// Sets enabled on every Button under each Disable-tagged object and logs each name;
	/// DisableClick below does the reverse.
	/// </summary>
	public void EnableClick(){
		foreach (GameObject go in m_gDisableClick) {
			Button[] click = go.GetComponentsInChildren<Button>();
			foreach(Button but in click){
				but.enabled=true;
				UnityEngine.MonoBehaviour.print("Enabled "+but.name);
			}
		}
	}
	public void DisableClick(){
		foreach (GameObject go in m_gDisableClick) {
			Button[] click = go.GetComponentsInChildren<Button>();
			foreach(Button but in click){
				but.enabled=false;
				UnityEngine.MonoBehaviour.print("Disable "+but.name);
			}
		}
	}

   /// <summary>
   /// Waits 0.3 seconds, then copies the NetworkManager's real chip balance into dBalance and shows
   /// it with two decimals.
   /// </summary>
   private IEnumerator GetBalance() {
	   float time = 0f;
	   yield return  new WaitForSeconds(0.3f);
	   time += Time.deltaTime;
		dBalance = networkManager.DRealChips;
		balanceLabel.text = ""+string.Format("{0:0.00}",dBalance);
	}
	
	/// <summary>
	/// Removes one table's whole stake, chosen by the names "table1" to "table6". It uses
	/// table1.interactable as the lock for all six tables, because setTableButtons always switches
	/// them together. Example: tbet3 = 4, totalBet = 6, dBalance = 20 and bisnewBet false gives
	/// totalBet 2 and dBalance 24. With bisnewBet true, the balance stays at 20 because the carried
	/// stake was never taken out. An unknown name matches no case and changes nothing.
	/// </summary>
	public  void ClearBetField(string f_name)
	{
		if(!table1.interactable)
		{
			return;
		}
		double betValue = 0;
		Text betLabel = null;
		switch(f_name)
		{
		case "table1":
			betValue = tbet1;
			betLabel = betLableOne;
			break;
		case "table2":
			betValue = tbet2;
			betLabel = betLableTwo;
			break;
		case "table3":
			betValue = tbet3;
			betLabel = betLableThree;
			break;
		case "table4":
			betValue = tbet4;
			betLabel = betLableFour;
			break;
		case "table5":
			betValue = tbet5;
			betLabel = betLableFive;
			break;
		case "table6":
			betValue = tbet6;
			betLabel = betLableSix;
			break;
		}

		// A null label means the name matched no table, so totals and balance are left alone.
		if(betLabel!=null)
		{
			totalBet =totalBet-betValue;
			if(!bisnewBet)
			dBalance+=betValue;
			balanceLabel.text = ""+string.Format("{0:0.00}",dBalance);
			paidAmt.text=""+totalBet;
			betValue=0;
			betLabel.text = "";
		}

		// Writes the zeroed stake back to the field chosen in the first switch; the label field is
		// reassigned to the same object.
		switch(f_name)
		{
		case "table1":
			tbet1 = betValue;
			betLableOne = betLabel;
			break;
		case "table2":
			tbet2 = betValue;
			betLableTwo = betLabel;
			break;
		case "table3":
			tbet3 = betValue;
			betLableThree = betLabel;
			break;
		case "table4":
			tbet4 = betValue;
			betLableFour = betLabel;
			break;
		case "table5":
			tbet5 = betValue;
			betLableFive = betLabel;
			break;
		case "table6":
			tbet6 = betValue;
			betLableSix = betLabel;
			break;
		}

		// With nothing left staked, there is nothing to spin or clear.
		if(totalBet <= 0)
		{
			startButton.SetActive(false);
			clearButton.SetActive(false);
		}
	}
	
   /// <summary>
   /// Adds one unit to table one. If the stakes are carried over (bisnewBet), it first takes their
   /// total from dBalance, so the carried bets become real bets again. Example: dBalance 10 with 3
   /// units carried gives 10 - 3 - 1 = 6, totalBet 4 and tbet1 + 1. The check against
   /// maxTotalBetLimit happens before the add, so the total can reach 2000 but not go past it.
   /// </summary>
   public  void BetOnTableOne(){
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table1");
			}
			else{
				// A balance under one unit refuses the bet. A pending ClearOneBet flag also
				// absorbs this click, clearing the flag without placing a bet.
				if(dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						// When the carried total already equals the balance, taking it out would
						// leave nothing for the new unit, so the bet is refused.
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet1 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableOne.text = "" + tbet1;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);

							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Same flow as BetOnTableOne, applied to tbet2 and its label.
	/// </summary>
	public  void BetOnTableTwo()
	{ 
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table2");
			}
			else{
				if( dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet2 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableTwo.text = "" + tbet2;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);
							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Same flow as BetOnTableOne, applied to tbet3 and its label.
	/// </summary>
	public  void BetOnTableThree()
	{ 
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table3");
			}
			else{
				if( dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet3 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableThree.text = "" + tbet3;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);
							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Same flow as BetOnTableOne, applied to tbet4 and its label.
	/// </summary>
	public  void BetOnTableFour()
	{ 
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table4");
			}
			else{
				if( dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet4 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableFour.text = "" + tbet4;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);
							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Same flow as BetOnTableOne, applied to tbet5 and its label.
	/// </summary>
	public  void BetOnTableFive()
	{ 
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table5");
			}
			else{
				if( dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet5 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableFive.text = "" + tbet5;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);
							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Same flow as BetOnTableOne, applied to tbet6 and its label.
	/// </summary>
	public  void BetOnTableSix()
	{ 
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(m_bRemoveBet){
				ClearBetField("table6");
			}
			else{
				if( dBalance < 1.0 || test == true)
				{
					if(dBalance < 1.0)
					{
						ShowTweenLabel("Insufficient Balance");
					}
					test = false;
				}
				else
				{
					if(totalBet < maxTotalBetLimit)
					{
						if (bisnewBet == true && totalBet == dBalance)
						{
							ShowTweenLabel("Insufficient Balance");
						}
						else
						{
							if(bisnewBet == true)
							{ 
								dBalance -= totalBet;
							}
							bisnewBet = false;
							tbet6 += minbet;
							totalBet += minbet;
							dBalance -= minbet;
							betLableSix.text = "" + tbet6;
							balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
							paidAmt.text = "" + totalBet;
							PlayAudio(clipSound,false);
							clearButton.SetActive(true);
							startButton.SetActive(true);
							handidtext.text=string.Empty;
						}
					}
					else
					{
						ShowTweenLabel("Max Bet Limit Reached!");
					}
				}
			}
		}
	}
	
	  /// <summary>
	  /// All sounds share one AudioSource, so each call replaces and cuts off the sound playing
	  /// before. A looping clip, such as the bell started by ShowResultsOne, plays until StopAudio.
	  /// </summary>
	  private void PlayAudio(AudioClip clip,bool loop)
	{
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = loop;
	}
	
	  private void StopAudio()
	{
		GetComponent<AudioSource>().loop = false;
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Sends every kind of request. It is called by the Start button and also by Take, Big, Small
	/// and the jackpot actions after they set the state. It refuses to run while a refresh is
	/// pending, when the balance is negative (all bets are cleared) or when under one unit is
	/// staked. It then locks the bet controls and builds the request for the current state.
	/// </summary>
	public  void SendSpinDetails()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if (dBalance < 0.0)
			{
				ShowTweenLabel("Invalid bet");
				ClearAllBets();
			}
			else
			{
				if (totalBet < 1)
				{
					ShowTweenLabel("Plase make a bet");
				}
				else
				{ 
					m_sWinOn = string.Empty;
					clearButton.SetActive(false);
					startButton.SetActive(false);
					setTableButtons(false);
					// State 0: rebuilds allBets from nothing as one entry per staked table, using
					// indices 0 to 5. Example: tbet1 = 2 and tbet4 = 1 give [{state:0}, {type 0,
					// amount 2}, {type 3, amount 1}].
					if(getState() == 0)
					{
						RemoveSfsObjects();
						if(tbet1>0)
						{
							AddSFSBetObject(0,tbet1);
						}
						
						if(tbet2>0)
						{
							AddSFSBetObject(1,tbet2);
						}
						
						if(tbet3>0)
						{
							AddSFSBetObject(2,tbet3);
						}
						
						if(tbet4>0)
						{
							AddSFSBetObject(3,tbet4);
						}
						
						if(tbet5>0)
						{
							AddSFSBetObject(4,tbet5);
						}
						
						if(tbet6>0)
						{
							AddSFSBetObject(5,tbet6);
						}
						
						// On a repeat spin the carried stakes have not been charged yet, so they
						// are taken from the balance here before sending.
						if(bisnewBet)
						{
							dBalance = dBalance - totalBet;
							balanceLabel.text = "" + string.Format("{0:0.00}",dBalance);
						}
						handidtext.text=string.Empty;
						SendBetDetails();
					}
					else if(getState() == 3)
					{
						// For states 3, 1 and 2, AddSFSBetObject sends the request itself, using
						// btype; the table stakes are not sent again.
						AddSFSBetObject(btype,totalBet);
					}
					else
					{
						AddSFSBetObject(btype,totalBet);
					}
					if(((Image)Card.GetComponent ("Image")).sprite.name!=emptycard)
					{
						((Image)Card.GetComponent ("Image")).sprite=cardAtlas.GetSpriteOfName(emptycard);
					}
					// After any send, the stakes still on the tables count as carried over for the
					// next round.
					bisnewBet = true;
					// Hides and stops the highlights of the previous spin only once, if they are
					// still showing.
					if(!m_bStopShowResult)
					{
						StopShowResultTicket();
						stopBlinkWinOn();
						m_bStopShowResult=true;
					} 
				}
			}
        }
    }

	  /// <summary>
	  /// Always returns 0 in this class.
	  /// </summary>
	  public  override double BetAmt()
	{
		return 0;
	}
	

	  /// <summary>
	  /// Appends to allBets according to the state. A header {state} comes first when isValid is
	  /// set. In state 0 the method only collects {bettype, betAmount} entries, and the caller
	  /// sends them. In state 2 it adds {bettype} without an amount and sends. In states 1 and 3 it
	  /// sends the list as it is. The list is emptied by the next state-0 spin or by a reply with
	  /// gameover false.
	  /// </summary>
	  public override void AddSFSBetObject(int _betType, double betAmt)
	{
		SFSObject stateSfsObj = new SFSObject();
		
		if(isValid)
		{
			SFSObject betData = new SFSObject();
			betData.PutInt("state",getState());
			allBets.AddSFSObject(betData);
			isValid=false;
		}
		
		if(getState() == 0)
		{
			SFSObject sfsObj = new SFSObject();
			sfsObj.PutInt(bettype,_betType);
			sfsObj.PutDouble(betAmount, betAmt);
			allBets.AddSFSObject(sfsObj);
		}
		else if(getState() == 2)
		{
			SFSObject sfsObj = new SFSObject();
			sfsObj.PutInt(bettype,_betType);
			allBets.AddSFSObject(sfsObj);
			SendBetDetails();
		}
		else if (getState() == 1 || getState() == 3)
		{
			SendBetDetails();
		}
    }

	/// <summary>
	/// Handles "MR" round results and "refreshChips" top-ups. For "MR", it stores the server's win,
	/// jackpot, balance and hand id. Unless the game is over, it takes the server's prevstate as
	/// the current state. It then shows the result for that state, and any win under one unit
	/// returns the screen to betting (state 0).
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) {
		string cmd = (string)evt.Params["cmd"];
		ISFSObject param = (SFSObject)evt.Params["params"];
		switch(cmd) {
		case "MR" :
			// Acts only in the bingo scene and only in the instance recorded in HashId.
			if(Application.loadedLevelName==loadlevelName&&HashId==GetHashCode())
			{
				SFSObject result = new SFSObject();
				prevstate=param.GetInt("prevstate");
				int jackpot = param.GetInt("jackpot");
				isgameover=param.GetBool("gameover");
				double win_Amount = param.GetDouble("winamount");
				double jack_Amount = param.GetDouble("jackpotamt");
				realchips=param.GetDouble("realchips");
				winAmount=win_Amount;
				string onCorner = param.GetUtfString("oncorners");
				handid=param.GetUtfString("handid");
				// Lets the next request start with a fresh state header.
				isValid=true;
				setJackpot(jackpot);
				if(!isgameover){
					setState(prevstate);
					RemoveSfsObjects();
				}
				// A spin result adds the jackpot win to the regular win, so the win label and
				// buttons treat them as one amount.
				if(getState() == 0)
				{
					int result1 = param.GetInt("result1");
					int result2 = param.GetInt("result2");
					int result3 = param.GetInt("result3");
					int result4 = param.GetInt("result4");
					int result5 = param.GetInt("result5");

					bool bonusimage = param.GetBool("bonusimage");
					string winontickets = param.GetUtfString("winontickets");
					string winon = param.GetUtfString("winon");
					double jackpotwinamt = param.GetDouble("jackpotwinamount");
					winAmount=winAmount + jackpotwinamt;
						ShowResultsOne(result1,result2,result3,result4,result5,bonusimage,winontickets,winon,winAmount,jack_Amount,jackpotwinamt);
						histResult=result1+"-"+result2+"-"+result3+"-"+result4+"-"+result5;
				}
				else if(getState() == 2)
				{
					string doubleupCard = param.GetUtfString("doubleupcard");
					ShowCard(doubleupCard,winAmount,jack_Amount);
				}
				else if (getState() == 1)
				{
					ShowTakeResult(winAmount,jack_Amount);
				}
				else if(getState()==3)
				{
					ShowJackpotTakeResult(winAmount,jack_Amount);
				}
				if(winAmount<1)
				{
					setState(0);
				}
			}
			break;
		case "refreshChips":
			// Accepted only in the betting phase. The first message stores the amount and starts
			// the blinking Refresh button; later ones before acceptance add to the stored amount.
			if(Application.loadedLevelName==loadlevelName&&getState()==0)
			{
				isRefreshChips=true;
				if(!isRefreshTaken)
				{
					try{
			refreshAmt=param.GetDouble("refreshAmount");
							strtBlinkRefresh();
							isRefreshTaken=true;
						}catch(Exception e){}
				}else{
					double tempChips=param.GetDouble("refreshAmount");
					refreshAmt+=tempChips;
				}	
			}
			break;
		}
	}
	
	/// <summary>
	/// Wraps the whole allBets array under the key "MDOS" into the "MD" extension request for the
	/// last joined room.
	/// </summary>
	protected  override void SendBetDetails()
	{
        SFSObject sfsObj = new SFSObject();
        sfsObj.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", sfsObj, sfxServer.LastJoinedRoom));
    }


	  public override void PlayAnimation()
	{
	}
	
	  private void setState(int st)
	{
		state = st;
	}

	  private int getState()
	{
		return state;
	}
	
	  /// <summary>
	  /// Stores the five numbers and the win-position string, starts the looping bell and the slot
	  /// and jackpot animations, then hands the reveal to the ShowResultTicket coroutine.
	  /// </summary>
	  private void ShowResultsOne(int result1,int result2,int result3,int result4,int result5,bool bonusimage,string winontickets,string winon,double winamount,double jackpotamt,double jackwinamt)
	{
		m_iResult1=result1;
		m_iResult2=result2;
		m_iResult3=result3;
		m_iResult4=result4;
		m_iResult5=result5;
		if(bonusimage==true){
			m_sBonus="true";}
		else{
			m_sBonus="false";
		}
		m_sWinOn=winon;
		PlayAudio(bingBell,true);
		slotAnimScript.PlayButton();
		try{
			m_oJackpot.play();
		}catch(Exception e){}
		ShowResultOnTickets(winontickets,winamount,jackpotamt,jackwinamt,winon);
	}

	/// <summary>
	/// Turns the double-up card about Y at 120 degrees per second while it shows the face-down
	/// sprite, until it passes 90 degrees, which takes about 0.75 seconds from 0. It then snaps the
	/// angle back and shows the sprite named by the card string reversed, so "xy" looks up "yx".
	/// After that it updates history and either offers the win buttons again or returns to betting.
	/// </summary>
	private IEnumerator ShowCardAnim(string doubleupcard,double winamount,double jackpotamt)
	{
		while(Card.localEulerAngles.y <= 90)
		{
			if(((Image)Card.GetComponent ("Image")).sprite.name==emptycard)
			{
				Card.localEulerAngles = new Vector3(Card.localEulerAngles.x,(Card.localEulerAngles.y+(Time.deltaTime*120)),Card.localEulerAngles.z);
			}
			yield return null;
		}
		Card.localEulerAngles = new Vector3(Card.localEulerAngles.x,0f,Card.localEulerAngles.z);
		string outputString = new string(doubleupcard.ToCharArray().Reverse().ToArray());
		((Image)Card.GetComponent ("Image")).sprite=cardAtlas.GetSpriteOfName(outputString);
		histResult=doubleupcard;
		HistoryContent();

		if(winamount >= 1)
		{
			setWinButtons(true);
			setTableButtons(false);
		}
		else
		{
			setWinButtons(false);
			setTableButtons(true);
			// Drops the carried stakes when they exceed the balance. The comparison uses dBalance
			// before realchips is copied in below.
			if(bisnewBet && totalBet > dBalance)
			{
				BalanceLess();
				totalBet=0;
			}
			else{
				startButton.SetActive(true);
				clearButton.SetActive(true);
			}
			PlayAudio(trySound,false);
		}
		ShowSuite();
		winLabel.text = ""+winamount;
		dBalance= realchips;
		balanceLabel.text = ""+string.Format("{0:0.00}",dBalance); 
		DoubleLable.text =""+ jackpotamt;

		if(winamount < 1)
		{
			WinAmtLable1.text = ""; 
			WinAmtLable2.text = ""; 
			WinAmtLable3.text = ""; 
			WinAmtLable4.text = ""; 
			WinAmtLable5.text = "";
			WinAmtLable6.text = "";
		}
	}

	/// <summary>
	/// Starts the card coroutine so the turn animation runs over several frames.
	/// </summary>
	private void ShowCard(string doubleupcard,double winamount,double jackpotamt)
	{
        StartCoroutine(ShowCardAnim(doubleupcard,winamount,jackpotamt));
    }

	/// <summary>
	/// Takes the current win: state 1 makes SendSpinDetails send the request at once. takeTemp is
	/// stored after the send, while the reply is still pending, for the history row.
	/// </summary>
	public  void TakeMoney()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		setState(1);
		setWinButtons(false);
		SendSpinDetails();
		takeTemp= winAmount;
		slotAnimScript.stopBonusImageAnim();
		}
	}

	/// <summary>
	/// Takes the jackpot: state 3, hides the jackpot button, and records the amount for history the
	/// same way TakeMoney does.
	/// </summary>
	public  void TakeJackpot()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		setState(3);
		setJackpotButton(false);
		SendSpinDetails();
		takeTemp= winAmount;
		slotAnimScript.stopBonusImageAnim();
		}
	}
	
	/// <summary>
	/// Doubles up on Big: state 2 and bet type 11 go out with the request; the "Big" label and the
	/// staked win are kept for the history row.
	/// </summary>
	public  void BigMoney()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		setState(2);
		btype=11;
		setWinButtons(false);
		SendSpinDetails();
		action="Big";
		devtemp=winAmount;
		}
	}
	/// <summary>
	/// Doubles up on Small, with bet type 10; otherwise the same as BigMoney.
	/// </summary>
	public  void SmallMoney()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		setState(2);
		btype=10;
		setWinButtons(false);
		SendSpinDetails();
		action="Small";
		devtemp=winAmount;
		}
	}

	  /// <summary>
	  /// Sends a state 3 request with whatever bet type btype still holds, hiding the win buttons
	  /// but not the jackpot button.
	  /// </summary>
	  public  void JockpotMoney()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		setState(3);
		setWinButtons(false);
		SendSpinDetails();
		}
	}

	
	private void setJackpot(int jp)
	{
		jackpot=jp;
	}
	private int getJackpot()
	{
		return jackpot;
	}
	  /// <summary>
	  /// Removes elements from the end until allBets is empty, emptying the shared list in place.
	  /// </summary>
	  private void RemoveSfsObjects()
	{
		int i=allBets.Size()-1;
		while(allBets.Size()!=0)
		{
			allBets.RemoveElementAt(i);
			i=allBets.Size()-1;
		}
		isRemoved=true;
	}

	/// <summary>
	/// Zeroes every table stake. If the stakes are carried over, they were never charged, so no
	/// refund is made and the card face is reset. Otherwise the placed total goes back to the
	/// balance: bets of 1 and 2 with dBalance 17 give 20. In both cases the win labels, highlights
	/// and carried-over flag are cleared.
	/// </summary>
	public  void ClearAllBets()
	{
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
		if(bisnewBet)
		{	
			tbet1=tbet2=tbet3=tbet4=tbet5=tbet6=totalBet=0;
			betLableOne.text = "";
			betLableTwo.text = "";
			betLableThree.text = "";
			betLableFour.text = "";
			betLableFive.text = "";
			betLableSix.text = "";
			paidAmt.text = "" + totalBet;
			if(((Image)Card.GetComponent ("Image")).sprite.name!=emptycard.ToString())
			{
				((Image)Card.GetComponent ("Image")).sprite=cardAtlas.GetSpriteOfName(emptycard);
			}
		}
		else
		{
			dBalance += totalBet;
			tbet1=tbet2=tbet3=tbet4=tbet5=tbet6=totalBet=0;
			betLableOne.text = "";
			betLableTwo.text = "";
			betLableThree.text = "";
			betLableFour.text = "";
			betLableFive.text = "";
			betLableSix.text = "";
			balanceLabel.text = "" + string.Format("{0:0.00}",dBalance);
		   paidAmt.text = "" + totalBet;
		}
		WinAmtLable1.text = ""; 
		WinAmtLable2.text = ""; 
		WinAmtLable3.text = ""; 
		WinAmtLable4.text = ""; 
		WinAmtLable5.text = "";
		WinAmtLable6.text = "";
		m_sWinOn=string.Empty;
		startButton.SetActive(false);
		clearButton.SetActive(false);
		bisnewBet=false;
		handidtext.text=string.Empty;
		if(!m_bStopShowResult)
		{
			StopShowResultTicket();
			stopBlinkWinOn();
			m_bStopShowResult=true;
		}
		}
	}

	/// <summary>
	/// Shows or hides Take, Small and Big together. The blinkers are started by name, so the first
	/// stopBlinkButton call stops all three, and each call resets its button to the yellow sprite.
	/// </summary>
	private void setWinButtons(bool flag)
	{
		takeButton.SetActive(flag);
		smallButton.SetActive(flag);
		bigButton.SetActive(flag);
		if(flag)
		{
			strtBlinkButton(m_tBigButton);
			strtBlinkButton(m_tSmallButton);
			strtBlinkButton(m_tTakeButton);
		}
		else
		{
			stopBlinkButton(m_tBigButton);
			stopBlinkButton(m_tSmallButton);
			stopBlinkButton(m_tTakeButton);
		}
	}
	
	/// <summary>
	/// On hide, the button gets the "jack-pot" sprite and zero fill first, but stopBlinkJackpot
	/// then sets the "Btn_Green" sprite, so that one is left showing.
	/// </summary>
	private void setJackpotButton(bool flag)
	{
		jackpotButton.SetActive(flag);
		if(!flag)
		{
		((Image)jackpotButton.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("jack-pot");
		((Image)jackpotButton.GetComponent ("Image")).fillAmount=0;
		}
		if(flag)
		{
			strtBlinkJackpot();
		}
		else
		{
			stopBlinkJackpot();
		}
	}
	
	/// <summary>
	/// Locks or unlocks all six tables at once; ClearBetField reads only table1 because of this.
	/// </summary>
	private void setTableButtons(bool flag)
	{
		table1.interactable = flag;
		table2.interactable = flag;
		table3.interactable = flag;
		table4.interactable = flag;
		table5.interactable = flag;
		table6.interactable = flag;
	}

	/// <summary>
	/// Runs the ticket reveal as a coroutine so the numbers appear one after another.
	/// </summary>
	public void ShowResultOnTickets(string winontickets,double winamount,double jackpotamt,double jackwinamt,string winon)
	{
		StartCoroutine(ShowResultTicket(winontickets,winamount,jackpotamt,jackwinamt,winon));
	}

	public void StopShowResultTicket()
	{
		StartCoroutine(StopResultTicket());
	}

	/// <summary>
	/// A result of 0 is looked up as ticket child "26"; any other number is used as it stands.
	/// </summary>
	private void InitializedShowResult()
	{
		if(m_iResult1==0)
		{
			m_iResult1=26;
		}
		else{
			m_iResult1=m_iResult1;
		}
		if(m_iResult2==0)
		{
			m_iResult2=26;
		}
		else{
			m_iResult2=m_iResult2;
		}
		if(m_iResult3==0)
		{
			m_iResult3=26;
		}
		else{
			m_iResult3=m_iResult3;
		}
		if(m_iResult4==0)
		{
			m_iResult4=26;
		}
		else{
			m_iResult4=m_iResult4;
		}
		if(m_iResult5==0)
		{
			m_iResult5=26;
		}
		else{
			m_iResult5=m_iResult5;
		}
	}

	/// <summary>
	/// Copies the five results into m_iresult with the same 0-to-26 mapping, so StopResultTicket
	/// hides the same cells the reveal lit.
	/// </summary>
	private void InitializedStopResult()
	{
		if(m_iResult1==0)
		{
			m_iresult[0]=26;
		}
		else{
			m_iresult[0]=m_iResult1;
		}
		if(m_iResult2==0)
		{
			m_iresult[1]=26;
		}
		else{
			m_iresult[1]=m_iResult2;
		}
		if(m_iResult3==0)
		{
			m_iresult[2]=26;
		}
		else{
			m_iresult[2]=m_iResult3;
		}
		if(m_iResult4==0)
		{
			m_iresult[3]=26;
		}
		else{
			m_iresult[3]=m_iResult4;
		}
		if(m_iResult5==0)
		{
			m_iresult[4]=26;
		}
		else{
			m_iresult[4]=m_iResult5;
		}
	}
	
	/// <summary>
	/// Waits 1.6 seconds, then lights the five numbers on every ticket 0.3 seconds apart by
	/// enabling each matching child's image and text, about 2.8 seconds in all. After the last
	/// number it marks the highlights as showing, fills the per-ticket win amounts and starts the
	/// win-position blinking.
	/// </summary>
	private IEnumerator ShowResultTicket(string winontickts,double winamount,double jackpotamt,double jackwinamt,string winon)
	{
		InitializedShowResult();
		yield return new WaitForSeconds(1.6f);
		foreach(GameObject go in m_gTicket)
		{
			TicketRes = go.transform.FindChild(m_iResult1.ToString());
			TicketRes.GetComponentInChildren<Image>().enabled=true;
			if(TicketRes)
			{
				TicketRes.GetComponent<Text>().enabled=true;
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		
		foreach(GameObject go in m_gTicket)
		{
			TicketRes = go.transform.FindChild(m_iResult2.ToString());
			TicketRes.GetComponentInChildren<Image>().enabled=true;
			if(TicketRes)
			{
				TicketRes.GetComponent<Text>().enabled=true;
			}
		}

		yield return new WaitForSeconds(0.3f);

		foreach(GameObject go in m_gTicket)
		{
			TicketRes = go.transform.FindChild(m_iResult3.ToString());
			TicketRes.GetComponentInChildren<Image>().enabled=true;
			if(TicketRes)
			{
				TicketRes.GetComponent<Text>().enabled=true;
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		
		foreach(GameObject go in m_gTicket)
		{
			TicketRes = go.transform.FindChild(m_iResult4.ToString());
			TicketRes.GetComponentInChildren<Image>().enabled=true;
			if(TicketRes)
			{
				TicketRes.GetComponent<Text>().enabled=true;
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		
		foreach(GameObject go in m_gTicket)
		{
			TicketRes = go.transform.FindChild(m_iResult5.ToString());
			TicketRes.GetComponentInChildren<Image>().enabled=true;
			if(TicketRes)
			{
				TicketRes.GetComponent<Text>().enabled=true;
			}
		}
		m_bStopShowResult = false;
		ShowWinonTickets(winontickts, winamount, jackpotamt, jackwinamt);
		StartCoroutine(WinOnTicket());

	}
	
	/// <summary>
	/// For each of the five stored numbers, turns that cell's image white and hides it on every
	/// ticket. This runs after the initial yield, that is after the caller has stopped the
	/// blinkWinOn coroutines, so no blinker can turn a reset cell green again.
	/// </summary>
	private IEnumerator StopResultTicket()
	{
		InitializedStopResult();
		yield return new WaitForSeconds(0f);
		 
		for(int i=0;i<m_iresult.Length;i++)
		{
			foreach(GameObject go in m_gTicket)
			{
				TicketRes = go.transform.FindChild(m_iresult[i].ToString());
				TicketRes.GetComponentInChildren<Image>().color = Color.white;
				TicketRes.GetComponentInChildren<Image>().enabled=false;
				if(TicketRes)
				{
					TicketRes.GetComponentInChildren<Image>().color = Color.white;
					TicketRes.GetComponentInChildren<Image>().enabled=false;
				}
			}
			
		}
	}

	/// <summary>
	/// Started by method name so stopBlinkButton can stop it by the same name.
	/// </summary>
	public void strtBlinkButton(Transform t)
	{
		StartCoroutine("blinkButton",t);
	}
	
	public void stopBlinkButton(Transform t)
	{
		StopCoroutine("blinkButton");
		((Image)t.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Yellow");
	}
	
	/// <summary>
	/// The timer holds the first frame's deltaTime and never changes, so the loop switches Pink and
	/// Yellow every 0.5 seconds until the coroutine is stopped.
	/// </summary>
	private IEnumerator blinkButton(Transform m_t)
	{
		float timer=0;
		timer+= Time.deltaTime;
		
		while(timer>0)
		{
			((Image)m_t.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Pink");;
			yield return new WaitForSeconds(0.5f);
			((Image)m_t.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Yellow");;
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Unity clamps fillAmount to 0 to 1, so 100 draws the jackpot button fully filled while it
	/// blinks.
	/// </summary>
	public void strtBlinkJackpot()
	{
		((Image)jackpotButton.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Pink");;
		((Image)jackpotButton.GetComponent ("Image")).fillAmount=100f;
		StartCoroutine("blinkJackpotButton");
	}
	
	public void stopBlinkJackpot()
	{
		StopCoroutine("blinkJackpotButton");
		((Image)jackpotButton.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Green");;
		((Image)jackpotButton.GetComponent ("Image")).fillAmount=0;
	}

	/// <summary>
	/// Splits the per-ticket win string on apostrophes into at least six "x:y" parts, and puts the
	/// text after each colon into labels one to six in order. For example,
	/// "0:5'1:0'2:0'3:0'4:0'5:0" shows 5 on the first label. It then stops the bell, writes
	/// history, and chooses the next phase: a jackpot win shows only the jackpot button, a regular
	/// win enters state 10, and a loss returns to betting.
	/// </summary>
	void ShowWinonTickets(string winontickts,double winamount,double jackpotamt,double jackwinamt){
				string[] winonski=winontickts.Split('\'');
				WinAmtLable1.text=string.Empty+winonski[0].Split(':')[1];

				WinAmtLable2.text=string.Empty+winonski[1].Split(':')[1];

				WinAmtLable3.text=string.Empty+winonski[2].Split(':')[1];

				WinAmtLable4.text=string.Empty+winonski[3].Split(':')[1];

				WinAmtLable5.text=string.Empty+winonski[4].Split(':')[1];

				WinAmtLable6.text=string.Empty+winonski[5].Split(':')[1];

				StopAudio();

				HistoryContent();

				if(jackwinamt >= 1)
				{
					setJackpotButton(true);
					setWinButtons(false);
					setTableButtons(false);
				}
				else if(winamount >= 1)
				{
					setWinButtons(true);
					setTableButtons(false);
					// State 10 matches none of the reply branches; Take, Big and Small replace it
					// before their requests are sent.
					setState(10);
				}
				else
				{
					setWinButtons(false);
					setTableButtons(true);
					setState(0);
					// On a loss the carried stakes stay for a repeat spin only if they are within
					// dBalance, which is compared before realchips is applied below.
					if(totalBet > dBalance)
					{
						BalanceLess();
						totalBet=0;
					}
					else{
						startButton.SetActive(true);
						clearButton.SetActive(true);
					}
					PlayAudio(trySound,false);
				}
				ShowSuite();
				winLabel.text =""+winAmount;
				DoubleLable.text =""+ jackpotamt;
				dBalance= realchips;
				balanceLabel.text = ""+string.Format("{0:0.00}",dBalance);
	}
	/// <summary>
	/// Zeroes all six stakes, the total and their labels when carried bets can no longer be
	/// afforded.
	/// </summary>
	private void BalanceLess()
	{
		tbet1=tbet2=tbet3=tbet4=tbet5=tbet6=totalBet=0;
		betLableOne.text = "";
		betLableTwo.text = "";
		betLableThree.text = "";
		betLableFour.text = "";
		betLableFive.text = "";
		betLableSix.text = "";
		totalBetLabel.text=string.Empty;
	}

	/// <summary>
	/// After a take, the win label shows 0, the server balance is shown, the tables are unlocked,
	/// and the carried stakes are kept for a repeat spin only while the balance still covers them.
	/// </summary>
	private void ShowTakeResult(double winamount,double jackpotamt)
	{
		winLabel.text =""+"0";
		dBalance= realchips;
		balanceLabel.text = ""+string.Format("{0:0.00}",dBalance);
		DoubleLable.text =""+ jackpotamt;
		setTableButtons(true);

		HistoryContent();

		if(totalBet > dBalance)
		{
			BalanceLess();
			totalBet = 0;
		}
		else{
			startButton.SetActive(true);
			clearButton.SetActive(true);
		}
		WinAmtLable1.text = ""; 
		WinAmtLable2.text = ""; 
		WinAmtLable3.text = ""; 
		WinAmtLable4.text = ""; 
		WinAmtLable5.text = "";
		WinAmtLable6.text = "";

		PlayAudio(winSound,false);
		ShowSuite();
	}
	
	/// <summary>
	/// After a jackpot take, a remaining win of at least one unit keeps the Take, Big and Small
	/// choice open; otherwise the screen returns to betting in state 0.
	/// </summary>
	private void ShowJackpotTakeResult(double win,double jack)
	{
		dBalance= realchips;
		HistoryContent();

		if(win >= 1)
		{
			setTableButtons(false);
			setWinButtons(true);
		}
		else
		{
			setTableButtons(true);
			if(totalBet > dBalance)
			{
				BalanceLess();
				totalBet=0;
			}
			else{
				startButton.SetActive(true);
				clearButton.SetActive(true);
			}
			setWinButtons(false);
			setState(0);
		}

		winLabel.text =""+ win;
		WinAmtLable1.text = ""; 
		WinAmtLable2.text = ""; 
		WinAmtLable3.text = ""; 
		WinAmtLable4.text = ""; 
		WinAmtLable5.text = "";
		WinAmtLable6.text = "";
		balanceLabel.text = ""+string.Format("{0:0.00}",dBalance);
		DoubleLable.text =""+ jack;

		PlayAudio(winSound,false);
		ShowSuite();
	}
	
	/// <summary>
	/// Star images are tagged "0" to "9". With a count n above 0, tags 0 to n-1 get "Red_Star" and
	/// n to 9 get "Star_Enable"; n = 3 gives three red stars. With 0, only the star tagged "0" is
	/// set to "Star_Enable".
	/// </summary>
	private void ShowSuite()
	{
		int jackpotCount=getJackpot ();
		if(jackpotCount == 0)
		{ 
			suiteobject = GameObject.FindWithTag(jackpotCount +(string.Empty)); 
			((Image)suiteobject.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Star_Enable"); 
		}
		if(jackpotCount > 0)
		{
			for(int suitecount = 0; suitecount < jackpotCount; suitecount++)
			{
				suiteobject = GameObject.FindWithTag(suitecount +(string.Empty.Trim()));    
				((Image)suiteobject.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Red_Star");
			}
			for(int suitecount = jackpotCount; suitecount < 10; suitecount++)
			{
				suiteobject = GameObject.FindWithTag(suitecount +(string.Empty.Trim()));   
				((Image)suiteobject.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Star_Enable");
			}
		}
	}

	/// <summary>
	/// Sets all ten stars to the "devup" sprite with zero fill.
	/// </summary>
	private void disableStar()
	{
		for(int a=0;a<10;a++){
			suiteobject=GameObject.FindWithTag(a +(string.Empty.Trim()));   
			((Image)suiteobject.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("devup");
			((Image)suiteobject.GetComponent ("Image")).fillAmount=0;
		}
	}

	/// <summary>
	/// Runs 1.1 seconds after the reveal. It splits m_sWinOn on backticks into entries, each entry
	/// on colons, and each part on apostrophes. The ticket index comes from the colon parts: index
	/// 0 when there are 2, otherwise the last one for 4 to 12. Parts of 3, 4, 7, 8, 11, 12, 15, 16,
	/// 19, 20, 23 or 24 pieces are passed to ShowWinOnTicket as cell names. Example: "2:5'6'7"
	/// picks ticket "2", and cells 5, 6 and 7 blink.
	/// </summary>
	private IEnumerator WinOnTicket()
	{
		yield return new WaitForSeconds(1.1f);
		string strTicket1=string.Empty;
		string[] ticketRes1=new string[25];
		// The backtick, colon and apostrophe patterns have no special meaning in a regular
		// expression, so these splits act as plain literal splits.
		string[] split = Regex.Split (m_sWinOn, "`");
				if (m_sWinOn!=null && m_sWinOn!=string.Empty) {
			for(int l=0;l<split.Length;l++)
				{
					string[] split1 = Regex.Split(split[l], ":");
					for(int i=0;i<split1.Length;i++)
					{
						string[] split2 = Regex.Split(split1[i], "'");
						for(int j=0;j<split2.Length;j++)
						{
							if(split1.Length==2)
							{
								strTicket1 = split1[0];
							}
							if(split1.Length==4)
							{
								strTicket1 = split1[3];
							}
							if(split1.Length==6)
							{
								strTicket1 = split1[5];
							}
							if(split1.Length==8)
							{
								strTicket1 = split1[7];
							}
							if(split1.Length==10)
							{
								strTicket1 = split1[9];
							}
							if(split1.Length==12)
							{
								strTicket1 = split1[11];
							}
							if(split2.Length==3)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==4)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==7)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==8)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==11)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==12)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==15)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==16)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14],split2[15]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==19)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14],split2[15],split2[16],split2[17],split2[18]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==20)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14],split2[15],split2[16],split2[17],split2[18],split2[19]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==23)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14],split2[15],split2[16],split2[17],split2[18],split2[19],split2[20],split2[21],split2[22]};
								ShowWinOnTicket(strTicket1,ticketRes1);
							}
							if(split2.Length==24)
							{
								ticketRes1 = new string[]{split2[0],split2[1],split2[2],split2[3],split2[4],split2[5],split2[6],split2[7],split2[8],split2[9],split2[10],split2[11],split2[12],split2[13],split2[14],split2[15],split2[16],split2[17],split2[18],split2[19],split2[20],split2[21],split2[22],split2[23]};
							ShowWinOnTicket(strTicket1,ticketRes1);
							}

						}
					}
				}
			}
	}

	/// <summary>
	/// The server's ticket index starts at 0 and object names start at "Ticket1", hence the plus
	/// one. A string that fails to parse gives 0, which maps to Ticket1. Each named cell then
	/// starts its own blink coroutine.
	/// </summary>
	public void ShowWinOnTicket(string m_sNo,string[] m_sRes)
	{
		int no = 0;
		int.TryParse(m_sNo,out no);
		no=no+1;
		GameObject m_gTickets = GameObject.Find("Ticket"+no);
		Transform m_tRes;
		for(int i = 0; i < m_sRes.Length; i++)
		{
			m_tRes=m_gTickets.transform.FindChild(m_sRes[i]);
			strtBlinkWinOn(m_tRes);
		}


	}
	public void strtBlinkWinOn(Transform t)
	{
		StartCoroutine("blinkWinOn",t);
	}
	
	/// <summary>
	/// Stops every coroutine named blinkWinOn on this behaviour, so all highlighted cells stop at
	/// once.
	/// </summary>
	public void stopBlinkWinOn()
	{
		StopCoroutine("blinkWinOn");
	}
	
	/// <summary>
	/// The timer holds the first frame's deltaTime and never changes, so the cell switches green
	/// and white every 0.5 seconds until stopped.
	/// </summary>
	private IEnumerator blinkWinOn(Transform m_t)
	{
		float timer = 0;
		timer+= Time.deltaTime;
		
		while(timer>0)
		{
			m_t.GetComponentInChildren<Image>().color=Color.green;
			yield return new WaitForSeconds(0.5f);
			m_t.GetComponentInChildren<Image>().color=Color.white;
			yield return new WaitForSeconds(0.5f);
		}
	}

	  /// <summary>
	  /// Removes one unit from the named table if it holds any. With carried stakes, the carried
	  /// total is first taken from the balance, making those bets real, and then one unit comes
	  /// back. Example: carried total 5, dBalance 20 and tbet1 2 give dBalance 16, totalBet 4 and
	  /// tbet1 1. It always sets test, so the next table-bet click is absorbed.
	  /// </summary>
	  public void ClearOneBet(string tname)
	{
		if(tname == "table1")
		{
			if((bisnewBet == true) && tbet1 > 0)
			{
				dBalance -= totalBet;
				tbet1 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableOne.text = "" + tbet1;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet1 > 0))
			{
				totalBet = totalBet - minbet;
				dBalance += minbet;
				tbet1 = tbet1 - minbet;
				betLableOne.text = "" + tbet1; 
			}
		}
		else if(tname == "table2")
		{
			if((bisnewBet == true) && tbet2 > 0)
			{
				dBalance -= totalBet;
				tbet2 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableTwo.text = "" + tbet2;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet2 > 0))
			{
				totalBet = totalBet - minbet;
				dBalance += minbet;
				tbet2 = tbet2 - minbet;
				betLableTwo.text = "" + tbet2; 
			}
		}
		else if(tname == "table3")
		{
			if((bisnewBet == true) && tbet3 > 0)
			{
				dBalance -= totalBet;
				tbet3 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableThree.text = "" + tbet3;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet3 > 0))
			{
				totalBet = totalBet - minbet;
				dBalance += minbet;
				tbet3 = tbet3 - minbet;
				betLableThree.text = "" + tbet3; 
			}
		}
		else if(tname == "table4")
		{
			if((bisnewBet == true) && tbet4 > 0)
			{
				dBalance -= totalBet;
				tbet4 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableFour.text = "" + tbet4;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet4 > 0))
			{
				totalBet = totalBet - minbet;
				dBalance += minbet;
				tbet4 = tbet4 - minbet;
				betLableFour.text = "" + tbet4; 
			}
		}
		else if(tname == "table5")
		{ 
			if((bisnewBet == true) && (tbet5 > 0))
			{
				dBalance -= totalBet;
				tbet5 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableFive.text = "" + tbet5;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet5 > 0))
			{
				totalBet = totalBet - minbet;
				dBalance += minbet;
				tbet5 = tbet5 - minbet;
				betLableFive.text = "" + tbet5; 
			}
		}
		else if(tname == "table6")
		{
			if((bisnewBet == true) && tbet6 > 0)
			{
				dBalance -= totalBet;
				tbet6 -= minbet;
				totalBet -= minbet;
				dBalance += minbet;
				betLableSix.text = "" + tbet6;
				bisnewBet = false;
			}
			else if((bisnewBet == false) && (tbet6 > 0))
			{
				totalBet = totalBet - minbet;  
				dBalance += minbet;
				tbet6 = tbet6 - minbet;
				betLableSix.text = "" + tbet6; 
			}
		}
		test=true;
		balanceLabel.text =""+string.Format("{0:0.00}",dBalance);
		paidAmt.text =""+totalBet; 
		if(totalBet==0){
			startButton.SetActive(false);
			clearButton.SetActive(false);
		}
	}
	
	  /// <summary>
	  /// Leaves the room and asks the server for the chip balance, but only between rounds or while
	  /// a refresh is waiting.
	  /// </summary>
	  public void LevelSelect()
	{
		if(getState()==0||isRefreshChips){
			sfxServer.Send(new LeaveRoomRequest());
			sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		}
	}

	/// <summary>
	/// Adds one row to six parallel Text columns, appending to every column so the rows stay lined
	/// up. A spin row (prevstate 0) has a counter, the hand id or "Start", the numbers, the table
	/// stakes, the total bet and the win. A double-up row shows Big or Small and the staked win,
	/// and a take row shows "Taken" or "Jackpot" with the taken amount.
	/// </summary>
	public void HistoryContent()
	{
		if (flag == 1) {
			hist_NoLabel.text+="\n";
			hist_HandIDLabel.text+="\n";
			hist_ResultLabel.text+="\n";
			hist_PlayPositionLabel.text+="\n";
			hist_TotalBetLabel.text+="\n";
			hist_WonLabel.text+="\n";	
		}
		if (prevstate==0)
		{
			countNo++;
			action="Start";
			hist_NoLabel.text+=countNo.ToString();
			if(isgameover)
			{
				hist_HandIDLabel.text+=handid;
			}else
			{
				hist_HandIDLabel.text+=action;
			}
			hist_ResultLabel.text+=histResult;
			hist_PlayPositionLabel.text+=getAllTableBets();
			hist_TotalBetLabel.text+=totalBet;
			hist_WonLabel.text+=winAmount;
		}
		if (prevstate==2)
		{
			hist_NoLabel.text+="";
			if(isgameover)
			{
				hist_HandIDLabel.text+=handid;
			}else
			{
				hist_HandIDLabel.text+="";
			}
			hist_ResultLabel.text+=histResult;
			hist_PlayPositionLabel.text+=action;
			hist_TotalBetLabel.text+=devtemp;
			hist_WonLabel.text+=winAmount;
		}

		if (prevstate == 1||prevstate==3)
		{
			if(prevstate==1)
			{
				action="Taken";
			}
			if(prevstate==3)
			{
				action="Jackpot";
			}
			hist_NoLabel.text+="";
			if(isgameover)
			{
				hist_HandIDLabel.text+=handid;
			}else
			{
				hist_HandIDLabel.text+="";
			}
			hist_ResultLabel.text+="";
			hist_PlayPositionLabel.text+=action;
			hist_TotalBetLabel.text+="--";
			hist_WonLabel.text+=takeTemp;
		}
		
		hist_NoLabel.text+="\n";
		hist_HandIDLabel.text+="\n";
		hist_ResultLabel.text+="\n";
		hist_PlayPositionLabel.text+="\n";
		hist_TotalBetLabel.text+="\n";
		hist_WonLabel.text+="\n";	
		flag = 1;		
		handidtext.text=handid;
	}

	/// <summary>
	/// Closes the rules window first if it is open, so only one window is up and isWindowopend
	/// stays correct.
	/// </summary>
	public void ShowHistory()
	{	
		if(isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
		}else{
			if(isWindowopend){
			HideRules();
			}		
		isWindowopend=true;
		m_gHistory.SetActive(true);
		}
	}
	public void HideHistory()
	{
		m_gHistory.SetActive(false);	
		isWindowopend=false;
	}


/// <summary>
/// Builds "table-stake" pairs for tables with a stake, separated by commas; tbet1 = 2 and tbet4 = 1
/// give "1-2,4-1". The count only prevents a leading comma.
/// </summary>
private string getAllTableBets()
	{
		string strBet = string.Empty;
		int count = 0;
		if(tbet1 > 0){
			strBet = "1-"+tbet1;
			count++;
		}
		if(tbet2 > 0){
			if(count >0)
				strBet += ",2-"+tbet2;
			else
				strBet += "2-"+tbet2;
			count++;
		}
		if(tbet3 > 0){
			if(count >0)
				strBet += ",3-"+tbet3;
			else
				strBet += "3-"+tbet3;
			count++;
		}
		if(tbet4 > 0){
			if(count >0)
				strBet += ",4-"+tbet4;
			else
				strBet += "4-"+tbet4;
			count++;
		}
		if(tbet5 > 0){
			if(count >0)
				strBet += ",5-"+tbet5;
			else
				strBet += "5-"+tbet5;
			count++;
		}
		if(tbet6 > 0){
			if(count >0)
				strBet += ",6-"+tbet6;
			else
				strBet += "6-"+tbet6;
		}
		return strBet;
	}

/// <summary>
/// Shows the message in the alert box and hides it after two seconds.
/// </summary>
public void ShowTweenLabel(string label)
	{
		showAlertBox(label,1);
	}

	private void hideAlertBox()
	{
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text=string.Empty;
	}

	/// <summary>
	/// Type 1 hides the message after two seconds; any other type leaves it until hideAlertBox is
	/// called.
	/// </summary>
	private void showAlertBox(string msg,int type)
	{
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text=msg;
		if(type==1)
		{
			StartCoroutine(HideAlert());
		}
	}
	
	private IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(2.0f);
		hideAlertBox();
	}

	/// <summary>
	/// Accepting the refresh credits the pending amount to the balance and unlocks the blocked
	/// actions.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();
	}

	private void strtBlinkRefresh()
	{
		RefreshButton.SetActive (true);
		StartCoroutine("blinkRefreshButton");
	}
	
	/// <summary>
	/// Stops the blinking, clears the pending flags, and adds refreshAmt to dBalance before setting
	/// it to zero, so each amount is credited once.
	/// </summary>
	private void stopBlinkRefresh()
	{
		StopCoroutine("blinkRefreshButton");
		isRefreshChips=false;
		RefreshButton.SetActive (false);
		dBalance += refreshAmt;
        refreshAmt = 0;
		balanceLabel.text = ""+string.Format("{0:0.00}",dBalance); 	
		isRefreshTaken=false;
	}
	
	/// <summary>
	/// Runs until stopped, switching Green and Yellow every 0.4 seconds.
	/// </summary>
	private IEnumerator blinkRefreshButton()
	{
		float timer = 0;
		timer+= Time.deltaTime;
		
		while(timer>0)
		{
			RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("Btn_Green");
			yield return new WaitForSeconds(0.4f);
			RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("Btn_Yellow");
			yield return new WaitForSeconds(0.4f);
		}
	}

	/// <summary>
	/// Runs until stopped, switching Green and Pink every 0.4 seconds; the timer is printed once at
	/// start.
	/// </summary>
	private IEnumerator blinkJackpotButton()
	{
		float timer = 0;
		timer+= Time.deltaTime;
		UnityEngine.MonoBehaviour.print("TIME IS : "+timer);
		while(timer>0)
		{
			((Image)jackpotButton.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Green");
			yield return new WaitForSeconds(0.4f);
			((Image)jackpotButton.GetComponent ("Image")).sprite=bingoAtlas.GetSpriteOfName("Btn_Pink");
			yield return new WaitForSeconds(0.4f);
		}
	}
	/// <summary>
	/// When the client connection is down, shows a message that stays up and schedules the return
	/// to the first scene.
	/// </summary>
	private void checkNetWork()
	{
		if(!sfxServer.IsConnected)
		{
			showAlertBox("Please Wait Network is not Responding",2);
			StartCoroutine(reLoadLoginScreen());
		}
	}

	/// <summary>
	/// Waits three seconds, shows a self-hiding message, and loads scene index 0.
	/// </summary>
	private IEnumerator reLoadLoginScreen()
	{
		yield return new WaitForSeconds(3);
		showAlertBox("ReLogin Again",1);
		Application.LoadLevel (0);
	}
	
	/// <summary>
	/// Checks the connection on every fixed-rate physics step.
	/// </summary>
	private void FixedUpdate(){
		checkNetWork();
	}
}
