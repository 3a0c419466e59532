/*
 * Runs one Dice Twister round on the client. Server extension responses arrive in
 * OnGameMoveResponse, which starts the dice rolling. SetResults then parses the three faces and
 * the outcome flags and records the affected bet regions in dictWinnings. ShowResult later sums
 * Results and highlights those regions, while ResetResult sets Results back to -1 and clears the
 * highlights. Payout and bet-limit messages set up the four bet types by number: 1 straight, 2
 * hi/mid/low, 3 even/odd/mix, 4 total. Alerts and the win screen share the bMsgDirty flag, so a
 * temporary alert is dropped while another message is on screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Logging;

using UnityEngine.UI;
using System.Linq;


public class DiceTwisterGameLogic : BetRegionGameLogic {
	public Transform[] Dice;
	public GameObject HighlightSprites;

	/// <summary>
	/// Cap on distinct straight bets, set by BETDETAILS. While it is 0, IsMaxPlaysOnBetTypeReached
	/// rejects any new straight bet.
	/// </summary>
	private int MaxStraightPlays = 0;

	public Text[] PreviousResultsLabel;
	/// <summary>
	/// Keys 0-2 hold past faces of each die and key 3 holds past totals, newest first.
	/// AppendPrevResult creates the lists on first use.
	/// </summary>
	private Dictionary<int, LinkedList<string>> prevResults;
	/// <summary>
	/// Running row number for the history table. It is pre-incremented, so the first row is 1.
	/// </summary>
	private int history_sno = 0;

	void Start()
	{
		// Results must exist before any server response arrives. InitServer must run before
		// SetPlayerName and SetBalance, because both read networkManager.
		Results					= new int[3];
		prevResults				= new Dictionary<int, LinkedList<string>>();
		SetHighlights ();
		InitServer();
		Init();
		
		SetPlayerName (networkManager.userID);
		SetBalance(networkManager.DRealChips, true);
	}

	protected void SetPlayerName(string userid)
	{
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_PlayerName, userid);
	}

	/// <summary>
	/// Bet regions touched by the last result, each mapped to whether it should show as won.
	/// ResetHighlights empties it.
	/// </summary>
	private Dictionary<BetRegion, bool> dictWinnings = new Dictionary<BetRegion, bool> (11);

	private void SetHighlights()
	{
		
	}
	
	/// <summary>
	/// Restores every region in dictWinnings to a white image with a fully transparent normal
	/// colour, then empties the map so the next round starts unhighlighted.
	/// </summary>
	private void ResetHighlights()
	{
		foreach (BetRegion bet in dictWinnings.Keys) {
			Button btn 					= bet.GetComponent<Button> ();

			Image img					= (Image)btn.targetGraphic;
			img.color					= Color.white;

			ColorBlock colors			= btn.colors;
			colors.normalColor			= new Color(1.0f, 1.0f, 1.0f, 0.0f);
			btn.colors					= colors;
		}
		
		dictWinnings.Clear ();
	}

	private void InitServer()
	{
		networkManager						= GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();
		// OnDestroy removes this same handler, so both calls must name the same method.
		networkManager.SfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE , OnGameMoveResponse);
	}

	// Post Connection to SFS Request
	protected override void OnPostInit()
	{
		base.OnPostInit ();
		networkManager.OnPostInitGame ();
		HideAlertBox ();
		HideWinScreen ();
	}
	
	void OnDestroy()
	{
		networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE , OnGameMoveResponse);
	}
	
	protected override void CheckNetwork()
	{
		// When the connection is lost, a permanent alert is shown and the login screen is
		// reloaded.
		if(networkManager && !networkManager.SfxServer.IsConnected)
		{
			ShowAlert("Please Wait Network is not Responding", true);
			networkManager.reLoadLoginScreen();
			return;
		}
	}
	
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		// Responses are ignored unless the DiceTwister scene is loaded.
		if (!Application.loadedLevelName.Equals("DiceTwister")) {
			return;
		}
		
		string cmd 						= (string)evt.Params["cmd"];
		// Upper-casing makes command matching case-insensitive, so "mr" is handled as "MR".
		cmd 							= cmd.ToUpper();
		SFSObject dataObj 				= (SFSObject)evt.Params["params"];			

		switch(cmd)
		{
		// Game Master to Client Response
		case "MR":
				NetworkManager.CheckServerResponse (evt);

				try
				{
					// A comment other than "0" is treated as a server message: it is shown, the
					// round ends and the buttons are re-enabled without rolling. Any exception
					// while reading it is swallowed and the roll goes ahead.
					Comments 				= dataObj.GetUtfString("comment").Trim();
					if(!Comments.Equals("0"))
					{
						ShowAlert(Comments, false);
						IsGameInProgress		= false;
						EnableButtons			();
						return;
					}
				}
				catch(Exception e)
				{			
					// DO NOTHING...Do not comment this block, this is required 
				}			

				// The dice start rolling before the faces are parsed. SetResults then gives each
				// DiceRollScript its Result.
				StartPlayingGame();			
				try
				{
					string result1				= dataObj.GetUtfString("dice1result");
					string result2				= dataObj.GetUtfString("dice2result");
					string result3				= dataObj.GetUtfString("dice3result");
					string dicestotal			= dataObj.GetUtfString("dicestotal");				
					string totalflag			= dataObj.GetUtfString("totalflag");
					string hmlflag				= dataObj.GetUtfString("hmlflag");
					string eomflag				= dataObj.GetUtfString("eomflag");
					string facesflag			= dataObj.GetUtfString("facesflag");				
					
					try
					{
						SetResults(result1, result2, result3, dicestotal, totalflag, hmlflag, eomflag, facesflag);
					}
					catch(Exception)
					{
						
					}			
				
				
				} 
				catch(Exception e)
				{
					
				}
				
				try
				{
					string handid				= dataObj.GetUtfString("handid");
					// A failed parse skips the assignments after it, so WinningAmount and HandId
					// keep their earlier values.
					double realchips			= double.Parse(dataObj.GetUtfString("realchips"));
					WinningAmount				= double.Parse(dataObj.GetUtfString("winamount"));
					HandId						= handid;										
				}
				catch(Exception e)
				{			
					// DO NOTHING
				}			
				break;
		case "REFRESHCHIPS":		
			try
			{
				double _newChips 			= dataObj.GetDouble("realchips");
				double _refreshAmount 		= dataObj.GetDouble("refreshAmount");
				// Both values are rounded to two decimals before use, for example 100.456 becomes
				// 100.46.
				_newChips 					= Math.Round (_newChips , 2);
				_refreshAmount 				= Math.Round (_refreshAmount , 2);
				OnReceivedRefreshChips(_newChips, _refreshAmount);
			}
			catch(Exception)
			{
				
			}			
			
			break;

		case "PAYOUTDETAILS":
				try
				{
					// Payout sent as ONEOFAKINDBETSPAY + TWOOFAKINDBETSPAY + THREEOFAKINDBETSPAY + HIGHBETSPAY + MIDBETSPAY + LOWBETSPAY + ALLEVENBETSPAY + ALLODDBETSPAY + MIXBETSPAY + Array of COMBOPAY
					double onePayout		= dataObj.GetDouble("ONEOFAKINDBETSPAY");
					double twoPayout		= dataObj.GetDouble("TWOOFAKINDBETSPAY");
					double threePayout		= dataObj.GetDouble("THREEOFAKINDBETSPAY");
					
					double[] hmlBetsPay		= new double[3];
					hmlBetsPay[0]			= dataObj.GetDouble("HIGHBETSPAY");
					hmlBetsPay[1]			= dataObj.GetDouble("MIDBETSPAY");
					hmlBetsPay[2]			= dataObj.GetDouble("LOWBETSPAY");;

					double[] eomBetsPay		= new double[3];
					eomBetsPay[0]			= dataObj.GetDouble("ALLEVENBETSPAY");
					eomBetsPay[1]			= dataObj.GetDouble("ALLODDBETSPAY");
					eomBetsPay[2]			= dataObj.GetDouble("MIXBETSPAY");
					
					// Payouts for the total bets arrive as an array under "total". Its entries
					// follow the nine fixed payouts in the GameRules list.
					double[] combobetPay	= dataObj.GetDoubleArray("total");
					
					// Only the one-of-a-kind payout goes to the straight regions. The two- and
					// three-of-a-kind values reach GameRules only.
					SetPayoutDetails(1, onePayout);
					SetPayoutDetails(2, hmlBetsPay);
					SetPayoutDetails(3, eomBetsPay);
					SetPayoutDetails(4, combobetPay);
					
					// GameRules gets a flat list: one, two and three of a kind, then high, mid,
					// low, all even, all odd and mix, then each total payout.
					List<double> payoutDetails = new List<double> ();
					payoutDetails.Add(onePayout);
					payoutDetails.Add(twoPayout);
					payoutDetails.Add(threePayout);

					foreach(double val in hmlBetsPay)
						payoutDetails.Add(val);

					foreach(double val in eomBetsPay)
						payoutDetails.Add(val);

					foreach(double val in combobetPay)
						payoutDetails.Add(val);
					
					GameRules.UpdatePayoutDetails (payoutDetails);
				}
				catch(Exception e)
				{
					Debug.LogError("Payout details are not correct - " + e);
				}

				break;
		case "BETDETAILS":
				try
				{
					// Bet details sent as MINBET + MAXBET + MAXSTRAIGHTPLAYS
					
					MinBetLimit 				= dataObj.GetDouble("MINBET");
					MaxBetLimit 				= dataObj.GetDouble("MAXBET");
					// IsBetValid uses this value to cap distinct straight bets.
					MaxStraightPlays			= dataObj.GetInt("MAXSTRAIGHTPLAYS");
					
					double minBetEach			= MinBetLimit;
					double maxBetEach			= MaxBetLimit;
					
					SetMinMaxBet();
					
					// All four bet types share the same minimum and maximum per bet.
					SetBetDetails(1, minBetEach, maxBetEach);
					SetBetDetails(2, minBetEach, maxBetEach);
					SetBetDetails(3, minBetEach, maxBetEach);
					SetBetDetails(4, minBetEach, maxBetEach);
				}
				catch(Exception e)
				{
					
				}
				break;
		}
	}

	private void SetMinMaxBet()
	{
		uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MinBet, string.Format("Min Play: " + MinBetLimit));
		uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MaxBet, string.Format("Max Play: " + MaxBetLimit));
	}

	/// <summary>
	/// -1 marks each die as unknown until a result arrives.
	/// </summary>
	protected override void ResetResult()
	{
		for (int i = 0; i < Results.Length; i++) {
			Results[i] = -1;		
		}
		
		SetTotalScore ("");
		ResetHighlights ();
	}

	/// <summary>
	/// Only winning regions are recoloured, with a green image and a 0.75-alpha normal colour.
	/// Losing entries stay in dictWinnings only so that ResetHighlights restores them.
	/// </summary>
	private void HighlightBetRegion(BetRegion bet, bool won)
	{
		Debug.Log ("Highlighted Region - " + (DiceTwisterBetRegion.BetType)bet.BetInfo.betType + ", Pos: " + bet.BetInfo.betPos);

		if (won) {
			Button btn 						= bet.GetComponent<Button> ();
			
			Image img						= (Image)btn.targetGraphic;
			img.color						= Color.green;
			
			ColorBlock colors				= btn.colors;
			colors.normalColor				= new Color(1.0f, 1.0f, 1.0f, 0.75f);
			btn.colors						= colors;
		}

	}

	private void HighlightResults()
	{
		Debug.Log ("dictWinnings: " + dictWinnings.Count);
		foreach (KeyValuePair<BetRegion, bool> item in dictWinnings) {
			HighlightBetRegion (item.Key, item.Value);	
		}
	}

	protected override void ShowResult()
	{
		// The total is the sum of the three faces, for example 2, 5 and 6 give 13.
		int Total						= Results.Sum ();
		SetTotalScore (Total.ToString ());

		HighlightResults ();
	}

	private void SetResults (string result1, string result2, string result3, string diceTotal, string totalflag, string hmlflag, string eomflag, string facesflag)
	{
		try
		{		
			// A failure anywhere in this method is logged and stops the remaining steps, so later
			// bet types may get no highlight entry.
			Results[0]					= int.Parse (result1);
			Results[1]					= int.Parse (result2);
			Results[2]					= int.Parse (result3);			
			
			for(int i = 0; i < Results.Length; i++)
			{
				Dice[i].GetComponent<DiceRollScript>().Result = Results[i];
			}			
			
			// Each facesflag entry other than "none" gives only its last character as a digit, and
			// "none" entries stay 0. For example "a4,none,b2" yields {4,0,2}.
			string[] arrFaces			= facesflag.Split (',');
			int[] arrFacesInts			= new int[arrFaces.Length];
			for(int i = 0; i < arrFaces.Length; i++)
			{
				if(!arrFaces[i].Equals("none"))
					arrFacesInts[i]		= int.Parse(arrFaces[i].Substring(arrFaces[i].Length - 1));
			}
			
			bool won					= false;
			for (int i = 0; i < Results.Length; i++) {
				// Each die's STRAIGHT region (type 1, looked up by face) is marked won when that
				// face is in the parsed faces, whether or not a bet was placed there. If two dice
				// show the same face, the region is added once because of the ContainsKey check.
				BetRegion bet 			= GetBetRegion (1, Results[i]);				
				won						= false;
				
				if(arrFacesInts.Contains(Results[i]))
				{
					won					= true;
				}
				
				if(!dictWinnings.ContainsKey(bet))
					dictWinnings.Add (bet, won);
			}

			int index					= -1;
			// Hi, mid and low map to 0, 1 and 2, the same order as the HIGH, MID and LOW payouts.
			// An unknown flag leaves index at -1 and adds nothing.
			switch (hmlflag.ToLower()) {
			case "hi":
				index = 0;
				break;
			case "mid":
				index = 1;
				break;
			case "low":
				index = 2;
				break;
			}

			if(index >= 0) {
				BetRegion bet 			= GetBetRegion (2, index);
				// For hi/mid/low, even/odd/mix and total bets, a region counts as won only when a
				// bet was placed on it.
				dictWinnings.Add (bet, bet.BetInfo.totalBetPlaced > 0);
			}
			
			index						= -1;
			// Even, odd and mix map to 0, 1 and 2, the same order as the ALLEVEN, ALLODD and MIX
			// payouts.
			switch (eomflag.ToLower()) {
			case "even":
				index = 0;
				break;
			case "odd":
				index = 1;
				break;
			case "mix":
				index = 2;
				break;
			}

			if(index >= 0) {
				BetRegion bet 				= GetBetRegion (3, index);
				dictWinnings.Add (bet, bet.BetInfo.totalBetPlaced > 0);
			}

			index						= -1;
			
			// A totalflag other than "none" is the region index itself, for example "13" selects
			// total region 13.
			if(!totalflag.Equals("none")) {
				index 						= int.Parse (totalflag);
			}		
			
			if(index >= 0) {
				BetRegion bet				= GetBetRegion (4, index);
				dictWinnings.Add (bet, bet.BetInfo.totalBetPlaced > 0);
			}
		}
		catch (Exception e)
		{
			Debug.LogError (e);
		}
	}
	
	public override bool IsBetValid(BetRegion bet)
	{
		// A rejected straight bet shows an alert. Every other bet goes on to the base rules.
		if (IsMaxPlaysOnBetTypeReached (bet)) {
			ShowAlert ("Player can place max " + MaxStraightPlays + " Straight bets", false);
			return false;
		}
		
		return base.IsBetValid (bet);
	}
	
	private bool IsMaxPlaysOnBetTypeReached(BetRegion bet)
	{		
		BetRegion.SBetInfo betInfo = bet.BetInfo;

		//if it is a 1d straight bet
		if (betInfo.betType == (int)DiceTwisterBetRegion.BetType.STRAIGHT) {
			int count				= 0;
			foreach (BetRegion placedBet in this.betsPlaced) {
				//check if the bet placed already contains same bet
				if (placedBet.Equals(bet)){
					return false;
				}

				//count bets of the same type already placed
				if(placedBet.BetInfo.betType == bet.BetInfo.betType) {
					count++;
				}
			}
			
			if(count >= MaxStraightPlays) {
				return true;
			}
		}
		
		return false;
	}

	public override void OnButtonClicked(string strElement)
	{		
		// Name matching ignores case. A name that is not a DiceTwisterElements member makes
		// Enum.Parse throw, and parsed elements with no case below are ignored.
		GameEnums.DiceTwisterElements element = (GameEnums.DiceTwisterElements)System.Enum.Parse (typeof(GameEnums.DiceTwisterElements), strElement, true);
		
		switch (element) {
		case GameEnums.DiceTwisterElements.Btn_LeaveRoom:
			LeaveRoom ();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_Refresh:
			RefreshButtonClicked();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_PlayGame:
			PlayGame();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_Rebet:
			Rebet();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_ClearBet:	
			ClearBet();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_DoubleBet:
			DoubleBet();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_History:
			ShowHistory();
			break;
			
		case GameEnums.DiceTwisterElements.Btn_GameRules:
			ShowGameRules();
			break;		
		}
	}
	
	protected override void EnableBetRegions (bool enabled)
	{		
		// Every registered region must carry a Button, because each one's interactable flag is set
		// here.
		foreach (KeyValuePair<int, List<BetRegion>> item in dictBetRegions) {
			foreach(BetRegion region in item.Value)
			{
				region.GetComponent<Button>().interactable = enabled;
			}
		}
	}
	
	protected void StartPlayingGame()
	{
		PlayAudio (SpinSound, true);
		
		for (int i = 0; i < Dice.Length; i++) {
			Dice[i].GetComponent<DiceRollScript>().StartRolling();
		}
	}
	
	protected override void SetBalanceText (string text)
	{
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_Balance, text);
	}

	protected override void UpdateHistory ()
	{
		AppendPrevResult ();
		
		List<string> data			= new List<string> (5);
		// Row layout: serial number, hand id, the three faces separated by five spaces, total bet,
		// winnings.
		data.Add (++history_sno + "");
		data.Add (HandId);
		data.Add (string.Format ("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
		data.Add (totalBetPlaced + "");
		data.Add (WinningAmount + "");
		
		History.UpdateHistory (data);
	}
	
	private void AppendPrevResult()
	{
		// The four lists are created on the first call.
		if (prevResults.Count == 0) {
			prevResults.Add (0, new LinkedList<string> ());
			prevResults.Add (1, new LinkedList<string> ());
			prevResults.Add (2, new LinkedList<string> ());
			prevResults.Add (3, new LinkedList<string> ());
		}
		
		for (int i = 0; i < Results.Length; i++) {
			prevResults [i].AddFirst (Results [i] + "");
		}
		
		prevResults [3].AddFirst (Results.Sum () + "");
		
		foreach (KeyValuePair<int, LinkedList<string>> item in prevResults) {
			PreviousResultsLabel [item.Key].text		= "";
			int j										= 0;
			// Each label shows at most the seven newest values, one per line with the newest on
			// top. PreviousResultsLabel needs at least four entries, one for each of keys 0-3.
			foreach (string res in item.Value.Cast<string>().Take(7)) {
				if(j > 0)
					PreviousResultsLabel [item.Key].text		+= "\n";
				PreviousResultsLabel [item.Key].text			+= res;
				j++;
			}
		}
	}

	protected override void ShowAlert(string msg, bool permanent = false)
	{
		// A temporary alert is dropped while another message is showing. A permanent one always
		// replaces it and is never hidden automatically.
		if (!bMsgDirty || permanent) {
			bMsgDirty							= true;
			uiView.SetElementActive (GameEnums.DiceTwisterElements.AlertBox, true);
			uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);		
	
			if(!permanent)
				StartCoroutine ("HideAlert");
		}
	}
	
	private IEnumerator HideAlert()
	{
		yield return new WaitForSeconds (1.5f);
		HideAlertBox ();
	}

	protected override void HideAlertBox()
	{
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_AlertMsg, "");
		uiView.SetElementActive (GameEnums.DiceTwisterElements.AlertBox, false);
		bMsgDirty							= false;
	}

	protected override void ShowWinningScreen(string msg)
	{
		// A pending alert is cancelled first so its timer cannot clear bMsgDirty while the win
		// screen is up.
		if (bMsgDirty) {
			StopCoroutine("HideAlert");
			HideAlertBox();
		}

		bMsgDirty							= true;
		uiView.SetElementActive (GameEnums.DiceTwisterElements.WinScreen, true);
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_WinMsg, msg);

		StartCoroutine(HideWinningScreen());
	}

	private IEnumerator HideWinningScreen ()
	{
		yield return new WaitForSeconds (1.5f);
		HideWinScreen ();

		// The round ends and the buttons come back only after the win screen closes.
		IsGameInProgress			= false;
		EnableButtons				();

		// bMsgDirty stays set 0.1 seconds longer, so temporary alerts are still suppressed just
		// after the screen closes.
		yield return new WaitForSeconds (0.1f);
		bMsgDirty					= false;
	}

	private void HideWinScreen()
	{
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_WinMsg, "");
		uiView.SetElementActive (GameEnums.DiceTwisterElements.WinScreen, false);
	}
	
	protected override void EnableLeaveTableButton (bool enabled)
	{
		uiView.SetElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_LeaveRoom, enabled);
	}

	protected override void EnablePlayButton(bool enabled)
	{
		uiView.SetElementActive (GameEnums.DiceTwisterElements.Btn_PlayGame, enabled);
	}

	protected override void EnableRebetButton(bool enabled)
	{
		uiView.SetElementActive (GameEnums.DiceTwisterElements.Btn_Rebet, enabled);
	}

	protected override void EnableClearButton (bool enabled)
	{
		uiView.SetElementActive (GameEnums.DiceTwisterElements.Btn_ClearBet, enabled);	
	}

	protected override void EnableDoubleButton (bool enabled)
	{
		uiView.SetElementActive (GameEnums.DiceTwisterElements.Btn_DoubleBet, enabled);
	}

	protected override void EnableRefreshButton (bool enabled)
	{
		uiView.SetElementActive (GameEnums.DiceTwisterElements.Btn_Refresh, enabled);	
	}

	protected override void EnableGameRulesButton(bool enabled)
	{
		uiView.SetElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_GameRules, enabled);
	}
	
	protected override void EnableHistoryButton(bool enabled)
	{
		uiView.SetElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_History, enabled);
	}
	
	protected override void SetHandId (string handid)
	{
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_HandId, handid);	
	}

	protected override void SetTotalBetLabel (double betamt)
	{
		// -1 clears the label. Whole amounts print without decimals (25.0 shows as 25), and other
		// amounts use the shared specifier format.
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_BetAmt, betamt != -1 ? string.Format(betamt % 1 == 0 ? betamt + "" : betamt.ToString(BetRegionGameLogic.specifier)) : "");
	}

	protected override void SetWinningAmount(double winamt)
	{
		// Same formatting as the bet label: -1 clears it and whole numbers lose their decimals.
		uiView.SetElementText (GameEnums.DiceTwisterElements.Lbl_WinAmt, winamt != -1 ? string.Format(winamt % 1 == 0 ? winamt + "" : winamt.ToString(BetRegionGameLogic.specifier)) : "");
	}

	protected override void SetRefreshSprite (Sprite sprite)
	{
		uiView.SetElementSprite (GameEnums.DiceTwisterElements.Btn_Refresh, sprite);	
	}

	protected override bool IsRefreshButtonEnabled ()
	{
		return uiView.IsElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_Refresh);
	}
	
	protected override bool IsDoubleButtonEnabled ()
	{
		return uiView.IsElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_DoubleBet);
	}

	protected override bool IsClearButtonEnabled ()
	{
		return uiView.IsElementButtonEnabled (GameEnums.DiceTwisterElements.Btn_ClearBet);
	}
}
