/*
 * Drives a timed Sic Bo table on top of BetRegionGameLogicTimer. Start allocates the three-die
 * result array, finds the NetworkManager, subscribes to its extension responses, then fills in the
 * player name and balance. Server commands arrive in OnGameMoveResponse: a roll result starts the
 * dice, stores their values and fills dictWinnings with each winning bet region, keyed to whether
 * the player had chips on it. The other commands load balances, payouts and bet limits into the
 * base class. ShowResult paints those regions, ResetResult clears them, and the alert and win
 * popups share bMsgDirty so one cannot overwrite the other.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Core;

public class SicBoGameLogicTimer : BetRegionGameLogicTimer
{
    #region public variables

    /// <summary>
    /// Die transforms, each carrying a DiceRollScript; SetResults indexes the first three, one per
    /// entry of Results.
    /// </summary>
    public Transform[] Dice;
    /// <summary>
    /// Rows written to the history so far; UpdateHistory uses zero to pick the first-row format and
    /// pre-increments it, so rows are numbered from 1.
    /// </summary>
    int hist_Count = 0;
    /// <summary>
    /// Winning bet regions of the current round, mapped to true when the player had a bet on them;
    /// filled by SetResults, painted by HighlightResults, emptied by ResetHighlights.
    /// </summary>
    Dictionary<BetRegion, bool> dictWinnings = new Dictionary<BetRegion, bool>(11);
    #endregion

    // Use this for initialization
    void Start()
    {
        // Allocated first so ResetResult, SetResults and ShowResult, which all index it, find
        // three slots.
        Results = new int[3];
        SetHighlights();
        // InitServer assigns networkManager, so it has to run before SetPlayerName and SetBalance
        // read userID and DRealChips from it.
        InitServer();
        Init();
        SetPlayerName(networkManager.userID);
        SetBalance(networkManager.DRealChips, true);
    }

    protected void SetPlayerName(string userid)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_PlayerName, userid);
    }

    void SetHighlights()
    {
    }

    /// <summary>
    /// Undoes HighlightBetRegion on every region of the last round, then empties the map so the
    /// next round's SetResults starts from nothing and its unguarded Add calls do not meet last
    /// round's keys.
    /// </summary>
    void ResetHighlights()
    {
        // Revert the button to normal state
        foreach (var bet in dictWinnings.Keys)
        {
            Image img = bet.GetComponent<Image>();
            img.color = Color.white;

            Button btn = bet.GetComponent<Button>();
            ColorBlock colors = btn.colors;
            // Zero alpha leaves the button's resting tint transparent, in contrast to the white
            // tint HighlightBetRegion sets.
            colors.normalColor = new UnityEngine.Color(255, 255, 255, 0);
            btn.colors = colors;
        }
        dictWinnings.Clear();
    }

    // Initialize all settings from the server and attach events
    protected void InitServer()
    {
        // Setting the NetworkManager for this game
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // Responses for every game arrive through this shared server listener, which is why
        // OnGameMoveResponse checks the scene and OnDestroy removes the handler again.
        networkManager.SfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        SetGameTime();
    }

    public void SetGameTime()
    {
        // Copies the round, game and effects durations from the network manager before
        // timer.SetZoneTime is called.
        timervalue = networkManager.getTimeValue;
        gametime = networkManager.GameTime;
        effectstime = networkManager.EffectsTime;
        timer.SetZoneTime();
    }

    /// <summary>
    /// Runs the base post-init first, then lets the network manager finish its own game setup, and
    /// starts with the alert and win popups hidden.
    /// </summary>
    protected override void OnPostInit()
    {
        base.OnPostInit();

        networkManager.OnPostInitGame();

        HideAlertBox();
        HideWinScreen();
    }

    /// <summary>
    /// Without this, the shared server would keep delivering responses to the handler of a
    /// destroyed component.
    /// </summary>
    void OnDestroy()
    {
        // Remove event listeners
        networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    protected override void CheckNetwork()
    {
        // The networkManager test covers the case where InitServer has not assigned it yet; a lost
        // connection shows a permanent alert and returns to the login screen.
        if (networkManager && !networkManager.SfxServer.IsConnected)
        {
            ShowAlert("Please Wait Network is not Responding", true);
            networkManager.reLoadLoginScreen();
        }
    }

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // The listener stays attached to the shared server, so responses are ignored unless the
        // SicBoTimer scene is loaded.
        if (!Application.loadedLevelName.Equals("SicBoTimer"))
            return;
        string cmd = (string)evt.Params["cmd"];
        // Upper-casing makes the command match case-insensitive, e.g. "mr" and "Mr" both reach the
        // MR branch.
        cmd = cmd.ToUpper();
        ISFSObject response = (SFSObject)evt.Params["params"];

        switch (cmd)
        {
            // MR carries a roll: any comment other than "0" shows an alert and the break leaves
            // the whole switch, so neither dice nor results are touched; if reading the comment
            // throws, the exception is swallowed and the roll is processed anyway.
            case "MR":
                NetworkManager.CheckServerResponse(evt);
                try
                {
                    Comments = response.GetUtfString("comment").Trim();
                    if (!Comments.Equals("0"))
                    {
                        ShowAlert("Internal server problem occured please try again", false);
                        break;
                    }
                }
                catch (Exception ex) { }
                // Dice start rolling before SetResults below assigns their values.
                StartPlayingGame();
                try
                {
                    int result1 = response.GetInt("result1");
                    int result2 = response.GetInt("result2");
                    int result3 = response.GetInt("result3");

                    int smallbigpos = response.GetInt("smallbigpos");
                    int pairwinpos_on_1dice = response.GetInt("pairwinpositions");

                    int triplepos = response.GetInt("tripletpositions");

                    int totalwinpos = response.GetInt("totalwinpositions");

                    // Pair-combination positions come as an array; SetResults skips entries equal
                    // to -1.
                    int[] pairwinpos_on_2dice = response.GetIntArray("paircombinationwinpositions");

                    int[] winon_onedice = response.GetIntArray("winon_onedice");

                    int winon_smallbig = response.GetInt("winon_smallbig");
                    int winon_double = response.GetInt("winon_twodice");

                    int winon_triple = response.GetInt("winon_tripledice");

                    int winon_anytriple = response.GetInt("winon_anytripledice");

                    int winon_total = response.GetInt("winon_total");

                    int[] winon_paircombinations = response.GetIntArray("winon_twodice_comb");

                    try
                    {
                        // Arguments follow SetResults' parameter order, so pairwinpositions goes
                        // in as the double position and paircombinationwinpositions as the
                        // pair-combination positions.
                        SetResults(result1, result2, result3, winon_onedice, smallbigpos, winon_smallbig, pairwinpos_on_1dice, winon_double, triplepos, winon_triple, winon_anytriple, totalwinpos, winon_total, pairwinpos_on_2dice, winon_paircombinations);
                    }
                    catch (Exception) { }
                }
                catch (Exception ex) { }
                try
                {
                    // HandId and WinningAmount are the values UpdateHistory writes into its row.
                    string handid = response.GetUtfString("handid");
                    double realchipsafter = response.GetDouble("realchips");
                    WinningAmount = response.GetDouble("winamount");
                    HandId = handid;
                }
                catch (Exception ex) { }

                if (IsTimerGame)
                {
                    SetCorrectTimer(GameTime);
                }
                break;
            case "REFRESHCHIPS":
                try
                {
                    double currbalance = response.GetDouble("realchips");
                    double refreshamount = response.GetDouble("refreshAmount");
                    // Both amounts are rounded to two decimals before reaching
                    // OnReceivedRefreshChips, e.g. 120.456 becomes 120.46.
                    currbalance        = System.Math.Round(currbalance,        2);
                    refreshamount      = System.Math.Round(refreshamount,      2);
                    OnReceivedRefreshChips(currbalance, refreshamount);
                }
                catch (Exception) { }
                break;
            case "PAYOUTDETAILS":
                try
                {
                    double onedice1match = response.GetDouble("onedice1match");
                    double twodice2match = response.GetDouble("onedice2match");
                    double threedice3match = response.GetDouble("onedice3match");
                    double doublepayout = response.GetDouble("double");
                    double anydoublepayout = response.GetDouble("anydouble");
                    double triplepayout = response.GetDouble("triple");
                    double anytriplepayout = response.GetDouble("anytriple");
                    // Small and big payouts travel together as the pair for SetPayoutDetails
                    // category 5.
                    double[] smallbigpayout = new double[] { response.GetDouble("small"), response.GetDouble("big") };
                    double[] totalpayout = response.GetDoubleArray("total");

                    // Categories 0 to 6 go to SetPayoutDetails; the two- and three-match single
                    // payouts are passed only to GameRules.
                    SetPayoutDetails(0, onedice1match);
                    SetPayoutDetails(1, doublepayout);
                    SetPayoutDetails(2, anydoublepayout);
                    SetPayoutDetails(3, triplepayout);
                    SetPayoutDetails(4, anytriplepayout);
                    SetPayoutDetails(5, smallbigpayout);
                    SetPayoutDetails(6, totalpayout);

                    // GameRules receives a flat list in this order: seven single values, the small
                    // payout (big is left out), then every total tier, so n tiers give 8 + n
                    // entries.
                    List<double> payouts = new List<double>();
                    payouts.Add(onedice1match);
                    payouts.Add(twodice2match);
                    payouts.Add(threedice3match);
                    payouts.Add(doublepayout);
                    payouts.Add(anydoublepayout);
                    payouts.Add(triplepayout);
                    payouts.Add(anytriplepayout);
                    payouts.Add(smallbigpayout[0]);
                    foreach (double tier in totalpayout)
                        payouts.Add(tier);

                    GameRules.UpdatePayoutDetails(payouts);
                }
                catch (Exception ex) { }
                break;
            case "BETDETAILS":
                try
                {
                    // Table-wide limits; the per-category pairs below go to SetBetDetails under
                    // indices 0 to 6.
                    MinBetLimit = response.GetDouble("minbet");
                    MaxBetLimit = response.GetDouble("maxbet");

                    double minSingleBet = response.GetDouble("minsinglebet");
                    double maxSingleBet = response.GetDouble("maxsinglebet");
                    double minDoubleBet = response.GetDouble("mindoublebet");
                    double maxDoubleBet = response.GetDouble("maxdoublebet");
                    double minPairCombBet = response.GetDouble("minpaircombinationbet");
                    double maxPairCombBet = response.GetDouble("maxpaircombinationbet");
                    double minTripleBet = response.GetDouble("mintriplebet");
                    double maxTripleBet = response.GetDouble("maxtriplebet");
                    double minAnyTripleBet = response.GetDouble("minanytriplebet");
                    double maxAnyTripleBet = response.GetDouble("maxanytriplebet");
                    double minsmallbig = response.GetDouble("minsmallbigbet");
                    double maxsmallbig = response.GetDouble("maxsmallbigbet");
                    // The total-bet tier limits are fixed here rather than read from the response:
                    // 14 entries each, minimum 1 throughout, maximums rising to 150 in the middle
                    // and falling back symmetrically.
                    double[] minTierBet = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                    double[] maxTierBet = { 15, 30, 50, 75, 110, 130, 150, 150, 130, 110, 75, 50, 30, 15 };

                    SetBetDetails(0, minSingleBet, maxSingleBet);
                    SetBetDetails(1, minDoubleBet, maxDoubleBet);
                    SetBetDetails(2, minPairCombBet, maxPairCombBet);
                    SetBetDetails(3, minTripleBet, maxTripleBet);
                    SetBetDetails(4, minAnyTripleBet, maxAnyTripleBet);
                    SetBetDetails(5, minsmallbig, maxsmallbig);
                    SetBetDetails(6, minTierBet, maxTierBet);
                }
                catch (Exception ex) { }
                break;
        }
    }

    protected override void ResetResult()
    {
        // -1 marks a die with no result yet; the score label is then blanked and last round's
        // highlights removed.
        for (int i = 0; i < Results.Length; i++)
            Results[i] = -1;

        SetTotalScore(string.Empty);
        ResetHighlights();
    }

    /// <summary>
    /// Green marks a region the player had bet on, yellow one that won without a bet; the resting
    /// tint is set to white, replacing the zero-alpha tint ResetHighlights leaves.
    /// </summary>
    void HighlightBetRegion(BetRegion bet, bool won)
    {
        Debug.Log("Highlighted Region - " + (SicBoBetRegion.BetType)bet.BetInfo.betType + ", Pos: " + bet.BetInfo.betPos);

        Image img = bet.GetComponent<Image>();
        img.color = won ? Color.green : Color.yellow;

        Button btn = bet.GetComponent<Button>();
        ColorBlock colors = btn.colors;
        colors.normalColor = Color.white;
        btn.colors = colors;
    }

    void HighlightResults()
    {
        foreach (var pair in dictWinnings)
        {
            HighlightBetRegion(pair.Key, pair.Value);
        }
    }

    protected override void ShowResult()
    {
        // The score is the plain sum of the three dice, e.g. 2, 4 and 6 give "12".
        SetTotalScore(Results.Sum().ToString());
        HighlightResults();
    }

    /// <summary>
    /// Stores the three dice values, hands each to its DiceRollScript and records every winning
    /// region in dictWinnings; a zero double or triple position and a -1 small/big, total or
    /// pair-combination position mean no win of that kind.
    /// </summary>
    void SetResults(int result1, int result2, int result3, int[] winon_onedice, int possmallbig, int winon_smallbig, int posdouble, int winon_double, int postriple, int winon_triple, int winon_anytriple, int postotal, int winon_total, int[] pospaircombinations, int[] winon_paircombinations)
    {
        try
        {
        BetRegion bet = null;
        Results[0] = result1;
        Results[1] = result2;
        Results[2] = result3;

        for (int i = 0; i < Results.Length; i++)
        {
            Dice[i].GetComponent<DiceRollScript>().Result = Results[i];

            // Two dice with the same face share one SINGLE region, so the ContainsKey guard keeps
            // it once: dice 3, 3, 5 add the regions for 3 and 5.
            bet = GetBetRegion((int)SicBoBetRegion.BetType.SINGLE, Results[i]);
            if(!dictWinnings.ContainsKey(bet))
              dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
        }

        if (posdouble > 0)
        {
            bet = GetBetRegion((int)SicBoBetRegion.BetType.DOUBLE, posdouble);
            // These Add calls rely on each region appearing once per round; a repeated key makes
            // Add throw, which the catch below logs, leaving later regions unrecorded.
            dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
        }

        for (int i = 0; i < pospaircombinations.Length; i++)
        {
            if (pospaircombinations[i] != -1)
            {
                    bet = GetBetRegion((int)SicBoBetRegion.BetType.PAIRCOMBINATION, pospaircombinations[i]);
                    dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
            }
        }

        if (postriple > 0)
        {
            bet = GetBetRegion((int)SicBoBetRegion.BetType.TRIPLE, postriple);
            dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
                // A triple also wins the ANYTRIPLE region, looked up at position 0.
                bet = GetBetRegion((int)SicBoBetRegion.BetType.ANYTRIPLE, 0);
                dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
        }

        if (possmallbig != -1)
        {
                bet = GetBetRegion((int)SicBoBetRegion.BetType.SMALLBIG, possmallbig);
                dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
        }

        if (postotal != -1)
        {
            bet = GetBetRegion((int)SicBoBetRegion.BetType.TOTAL, postotal);
            dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
        }
        }
        catch (Exception ex) { Debug.LogError("SetResults() - "+ex); }
    }
    #region Element Implementation
    public override void OnButtonClicked(string strElement)
    {
        // Enum.Parse ignores case and throws for a name that is not a SicBoElements member; parsed
        // elements with no case below are ignored.
        GameEnums.SicBoElements element = (GameEnums.SicBoElements)Enum.Parse(typeof(GameEnums.SicBoElements), strElement, true);

        switch (element)
        {
            case GameEnums.SicBoElements.Btn_LeaveRoom:
                LeaveRoom();
                break;
            case GameEnums.SicBoElements.Btn_Refresh:
                RefreshButtonClicked();
                break;
            case GameEnums.SicBoElements.Btn_Rebet:
                Rebet();
                break;
            case GameEnums.SicBoElements.Btn_ClearBet:
                ClearBet();
                break;
            case GameEnums.SicBoElements.Btn_DoubleBet:
                DoubleBet();
                break;
            case GameEnums.SicBoElements.Btn_Undo:
                UndoBet();
                break;
            case GameEnums.SicBoElements.Btn_Redo:
                RedoBet();
                break;
            case GameEnums.SicBoElements.Btn_History:
                ShowHistory();
                break;
            case GameEnums.SicBoElements.Btn_GameRules:
                ShowGameRules();
                break;
        }
    }
    #endregion
    protected void StartPlayingGame()
    {
        // Starts the spin sound and sets every die in Dice rolling; SetResults assigns the values
        // later.
        PlayAudio(SpinSound, true);
        for (int i = 0; i < Dice.Length; i++)
        {
            Dice[i].GetComponent<DiceRollScript>().StartRolling();
        }
    }

    protected override void SetBalanceText(string text)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_Balance, text);
    }

    protected override void UpdateHistory()
    {
        List<string> text = new List<string>(5);
        // Rows after the first get two newlines before each field, e.g. the second row's number is
        // sent as two newlines followed by "2".
        if (hist_Count > 0)
        {
            text.Add("\n\n" + ++hist_Count);
            text.Add("\n\n" + HandId);
            text.Add("\n\n" + string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
            text.Add("\n\n" + totalBetPlaced);
            text.Add("\n\n" + WinningAmount);
        }
        else
        {
            text.Add(++hist_Count + "");
            text.Add(HandId);
            text.Add(string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
            text.Add(totalBetPlaced + "");
            text.Add(WinningAmount + "");
        }
        History.UpdateHistory(text);
    }

    protected override void ShowAlert(string msg, bool permanent = false)
    {
        // bMsgDirty blocks a new temporary alert while another alert or the win screen is up; a
        // permanent alert always goes through and is never hidden by the timer.
        if (!bMsgDirty || permanent)
        {
            bMsgDirty = true;

            uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, true);
            uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, msg);

            if (!permanent)
                StartCoroutine("HideAlert");
        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        HideAlertBox();
    }

    protected override void HideAlertBox()
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, string.Empty);
        uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, false);

        // Clearing the flag lets the next temporary ShowAlert through.
        bMsgDirty = false;
    }

    protected override void ShowWinningScreen(string msg)
    {
        // A pending temporary alert is cancelled and hidden first, so its coroutine cannot later
        // hide the box and clear bMsgDirty while the win screen shows.
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }
        bMsgDirty = true;
        uiView.SetElementActive(GameEnums.SicBoElements.WinScreen, true);
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinMsg, msg);

        // Started from the enumerator rather than by name, so the name-based StopCoroutine above
        // does not reach it.
        StartCoroutine(HideWinningScreen());
    }

    IEnumerator HideWinningScreen()
    {
        yield return new WaitForSeconds(1.5f);
        HideWinScreen();
        // After 1.5 s the round ends and buttons come back; bMsgDirty stays set another 0.1 s, so
        // temporary alerts raised in that gap are dropped.
        IsGameInProgress = false;
        EnableButtons();
        yield return new WaitForSeconds(0.1f);
        bMsgDirty = false;
    }

    void HideWinScreen()
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinMsg, string.Empty);
        uiView.SetElementActive(GameEnums.SicBoElements.WinScreen, false);
    }

    protected override void EnableLeaveTableButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_LeaveRoom, enabled);
    }

    /// <summary>
    /// Rebet, clear, double, undo, redo and refresh are shown or hidden with SetElementActive,
    /// whereas leave, rules and history stay visible and only change interactability.
    /// </summary>
    protected override void EnableRebetButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_Rebet, enabled); }

    protected override void EnableClearButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_ClearBet, enabled); }

    protected override void EnableDoubleButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_DoubleBet, enabled); }

    protected override void EnableUndoButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_Undo, enabled); }

    protected override void EnableRedoButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_Redo, enabled); }

    protected override void EnableRefreshButton(bool enabled) { uiView.SetElementActive(GameEnums.SicBoElements.Btn_Refresh, enabled); }

    protected override void EnableGameRulesButton(bool enabled) { uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_GameRules, enabled); }

    protected override void EnableHistoryButton(bool enabled) { uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_History, enabled); }

    protected override void SetHandId(string handid) { uiView.SetElementText(GameEnums.SicBoElements.Lbl_HandId, handid); }

    /// <summary>
    /// -1 blanks the label; whole amounts print plainly, e.g. 25 as "25", and fractional ones are
    /// formatted with BetRegionGameLogic.specifier.
    /// </summary>
    protected override void SetTotalBetLabel(double betamt) { uiView.SetElementText(GameEnums.SicBoElements.Lbl_BetAmt, betamt != -1 ? string.Format(betamt % 1 == 0 ? betamt.ToString() : betamt.ToString(BetRegionGameLogic.specifier)) : string.Empty); }

    /// <summary>
    /// Same formatting as the bet label, with -1 clearing it.
    /// </summary>
    protected override void SetWinningAmount(double winamt) { uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinAmt, winamt != -1 ? string.Format(winamt % 1 == 0 ? winamt.ToString() : winamt.ToString(BetRegionGameLogic.specifier)) : string.Empty); }

    protected override void SetTotalScore(string totalscore) { uiView.SetElementText(GameEnums.SicBoElements.Lbl_Score, totalscore); }

    protected override void SetRefreshSprite(Sprite sprite) { uiView.SetElementSprite(GameEnums.SicBoElements.Btn_Refresh, sprite); }

    protected override bool IsRefreshButtonEnabled() { return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_Refresh); }

    protected override bool IsDoubleButtonEnabled() { return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_DoubleBet); }

    protected override bool IsClearButtonEnabled() { return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_ClearBet); }
}
