/*
 * Client-side logic for a three-wheel roulette table that talks to a SmartFoxServer room
 * extension. The player picks a chip value, and each bet placed goes into two parallel lists kept
 * index-aligned: allBets, the SFS array sent to the server, and allBetsInfo, which holds the chip
 * visual and that position's maximum. Stakes are taken from the local balance dBalance as they are
 * placed. A spin sends the whole array as "MD"; the "MR" reply supplies three wheel results, the
 * win and the new server balance, and that balance is only applied in CheckIfWheelHasStop once the
 * wheels finish. Bets stay on the table afterwards for rebet, so bIsnewBet and prevBetTotal track
 * whether their stake has been taken again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using Sfs2X.Requests;
using Sfs2X.Logging;
using Sfs2X.Entities.Variables;

public class TW_GameLogic : TW_RouletteGameManager
{
    /// <summary>
    /// Set true when the wheels stop with bets still on the table, so that the next spin deducts
    /// totalBet again from the server-supplied balance.
    /// </summary>
    bool bIsRebetNSpinOn = false;
    bool bIsRebet = false;
    /// <summary>
    /// True while the stakes now on the table have already been taken from dBalance; false after a
    /// spin, until a new chip or a double re-deducts them.
    /// </summary>
    bool bIsnewBet = true;

    bool individualMaxFlag = false;

    bool totalMaxFlag = false;

    /// <summary>
    /// Win and bonus values are kept as the strings read from the "MR" reply; winAmt is parsed and
    /// rounded only when the wheels stop.
    /// </summary>
    string winAmt = "0";
    string colorup = "false";
    string colorupAmt = "0";

    /// <summary>
    /// The first refresh amount received replaces refreshAmt, and later ones are added to it.
    /// </summary>
    private bool isRefreshTaken = false;
    private double refreshAmt = 0;

    /// <summary>
    /// Server balance from the last "MR" reply, held back until the wheels stop so the balance
    /// display doesn't change mid-spin.
    /// </summary>
    double arrivedBalance = 0;
    double dBalance = 0;
    /// <summary>
    /// Balance from a "refreshChips" message that arrived during a spin; it replaces arrivedBalance
    /// when the wheels stop.
    /// </summary>
    double tempDBalance = 0;

    AlertManager alertManager;

    [Header("Chip, Betinfo Go")]
    public bool isRefreshChips;
    public Transform chipPlacedPrefab;
    public Transform BetinfoparentGo;


    [Header("UI References")]
    [SerializeField]
    HistoryRulesUI historyRulesUI;

    [SerializeField]
    InGameTextUI inGameTextUI;
    [SerializeField]
    InGameButtonUI inGameButtonUI;
    [SerializeField]
    HistoryInfo historyInfo;
    [SerializeField]
    ChipButtonUI chipButtonUI;

    /// <summary>
    /// Registers the extension-response handler before anything else can send a request, sets the
    /// table-wide stake limit to 750, and closes the history/rules panel, which also enables every
    /// button.
    /// </summary>
    protected override void Start()
    {
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        //Init
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        maxTotalBetLimit = 750;

        CloseHistoryRuleUIAction();

        alertManager = AlertManager.Instance;
        inGameTextUI.playerNameIDTxt.text = networkManager.userID;
        StartCoroutine(GetBalance());
    }

    #region UI Actions
    /// <summary>
    /// val indexes both chip arrays; the chosen chip value becomes betAmt, and only that button is
    /// enlarged to 1.4 times after every button is reset to normal size.
    /// </summary>
    public void UI_ChipButtonAction(int val)
    {
        Debug.Log("Chip_" + val);
        betAmt = chipButtonUI.chipBtnAmount[val];
        for (int i = 0; i < chipButtonUI.chipButton.Length; i++)
        {
            chipButtonUI.chipButton[i].transform.localScale = new Vector3(1, 1, 1);
        }
        chipButtonUI.chipButton[val].transform.localScale = new Vector3(1.4f, 1.4f, 1);
    }

    /// <summary>
    /// BetAmt() returns the selected chip value, not the table total, so the first check rejects a
    /// spin when no chip has been chosen.
    /// </summary>
    public override void StartWheelRotation()
    {
        // //Check if total bet is 0
        if (BetAmt() == 0)
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Please_Select_A_Chip_ALERT);
            return;
        }
        if (isRefreshChips)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }
        // A spin also needs the wheels idle and at least one bet on the table.
        if(bIsWheelRotating || betAmt==0 || allBetsInfo.Count==0)
        {
            return;
        }
        TW_ShowResults.Instance.ClearBet();
        inGameTextUI.paidTxt.text = "0";
        inGameTextUI.handidTxt.text = "0";
        // After a completed spin dBalance is the server balance, so a rebet spin must take the
        // repeated stakes out of it again, or refuse if they don't fit.
        if (bIsRebetNSpinOn)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                inGameTextUI.balanceTxt.text = string.Empty + dBalance;
            }
            else
            {
                //Show Alert no Enough balance
                alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Not_Enough_Balance_ALERT);
                return;
            }
        }
     
        // The bets are sent before the state changes; prevBetTotal keeps the stake so that a later
        // chip placement can re-deduct it.
        SendBetDetails();
        bIsWheelRotating = true;
        prevBetTotal = totalBet;
        inGameButtonUI.spinButton.enabled = false;
        inGameButtonUI.clearButton.enabled = false;
        inGameButtonUI.doubleButton.enabled = false;
        bIsnewBet = false;
    }

    /// <summary>
    /// Clearing is deferred by 0.1 s through WaitAndClear; any pending clear coroutine is stopped
    /// first.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }
        if (!bIsWheelRotating)
        {
            StopCoroutine(WaitAndClear());
            StartCoroutine(WaitAndClear());
            TW_ShowResults.Instance.ClearBet();
        }

    }
    /// <summary>
    /// Doubles every bet on the table, capped per position at its maxBet and for the whole table at
    /// maxTotalBetLimit, taking each added amount from dBalance.
    /// </summary>
    public void DoubleBet()
    {
        if (isRefreshChips)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }

        if (!bIsWheelRotating && dBalance - totalBet >= 0)
        {
            // When the table holds bets from the last spin whose stake isn't yet deducted, it is
            // taken here before doubling.
            if (dBalance - totalBet > 0 && !bIsnewBet)
            {
                dBalance -= totalBet;
            }
            bIsnewBet = true;
            TW_ShowResults.Instance.ClearBet();
            inGameButtonUI.spinButton.GetComponentInChildren<Text>().text = Constraints.SPIN_BtnName;
            inGameTextUI.paidTxt.text = "0";
            inGameTextUI.handidTxt.text = "0";
            bIsRebetNSpinOn = false;

            SFSObject tempObj = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                tempObj = (SFSObject)allBets.GetSFSObject(i);
                double tempChipVal = tempObj.GetDouble(betAmount);
                Debug.Log("Bet Limit: " + tempChipVal + "Max Limit: " + allBetsInfo[i].maxBet);
                if (totalBet >= maxTotalBetLimit)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Limit_Reached_ALERT);
                    return;
                }
                // A bet already at its position maximum is skipped with an alert, and the rest are
                // still doubled.
                if (tempChipVal == allBetsInfo[i].maxBet)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Limit_Reached_ALERT);
                    continue;
                }
                double temp = tempChipVal;
                // Example: a bet of 30 with max 50 would double to 60, so only 20 is added and the
                // chip becomes 50; a bet of 10 with max 50 adds 10 and becomes 20.
                if ((tempChipVal + tempChipVal) >= allBetsInfo[i].maxBet)
                {
                    temp = (allBetsInfo[i].maxBet - tempChipVal);
                    // Running out of balance stops the loop partway, so earlier positions stay
                    // doubled.
                    if (dBalance - temp < 0)
                        return;
                    totalBet += temp;
                    tempChipVal = allBetsInfo[i].maxBet;
                    dBalance = dBalance - temp;
                    inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                }
                else
                {
                    if (dBalance - tempChipVal < 0)
                        return;
                    totalBet += tempChipVal;
                    dBalance = dBalance - tempChipVal;
                    inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                    tempChipVal += tempChipVal;
                }

                // totalBet minus the new chip value is the sum of the other bets. Example: others
                // 640, chip 60 doubled to 120 makes 760; the chip is cut to 750 - 640 = 110 and
                // the surplus 10 is returned to dBalance.
                if (totalBet > maxTotalBetLimit)
                {
                    Debug.Log("Max limit reached");
                    tempChipVal = maxTotalBetLimit - (totalBet - tempChipVal);
                    dBalance += totalBet - maxTotalBetLimit;
                    inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                }
                inGameTextUI.totalBetTxt.text = string.Empty + totalBet;
                // allBetsInfo[i] and allBets[i] describe the same bet, so the chip label and the
                // sent amount are updated together.
                allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = tempChipVal.ToString();
                allBets.GetSFSObject(i).PutDouble(betAmount, tempChipVal);
                Debug.Log("New Bet Amt: " + allBets.GetSFSObject(i).GetDouble(betAmount));
            }
        }
        else if (dBalance - totalBet <= 0)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Insufficient_Balance_To_Place_Bet_ALERT);
        }
    }

    #region HistoryUIAction
    /// <summary>
    /// Opens the shared history/rules panel and disables every button until
    /// CloseHistoryRuleUIAction enables them again.
    /// </summary>
    public void HistoryUIAction()
    {
        historyRulesUI.commonHisRulesTitleTxt.text = Constraints.HISTORY_TITLE;
        historyRulesUI.commonHisRulesUI_Parent.SetActive(true);
        historyRulesUI.HistoryUI_Parent.SetActive(true);
        DisableAllButton();
    }

    public void RulesUIAction()
    {
        historyRulesUI.commonHisRulesTitleTxt.text = Constraints.RULES_TITLE;
        historyRulesUI.commonHisRulesUI_Parent.SetActive(true);
        historyRulesUI.ResultUI_Parent.SetActive(true);
        updatePayoutsDetails();
        DisableAllButton();
    }
    /// <summary>
    /// Shows each payout getter's value times 10, in the order straight, split, street,
    /// getCarnorBet, dozen, six, even/odd, separated by blank lines to line up with the rules
    /// layout.
    /// </summary>
    void updatePayoutsDetails()
    {
        int val = 10;
        historyRulesUI.RulesPayoutTxt.text = string.Empty + WheelGamesPayoutDetails.getStraightBet() * val + "\n\n\n" +
                WheelGamesPayoutDetails.getSplitBet() * val + "\n\n\n"
                + WheelGamesPayoutDetails.getStreetBet() * val + "\n\n\n" + WheelGamesPayoutDetails.getCarnorBet() * val + "\n\n\n"
                + WheelGamesPayoutDetails.getDozenBet() * val + "\n\n\n" + WheelGamesPayoutDetails.getSixBet() * val + "\n\n" + WheelGamesPayoutDetails.getEvenoddBet() * val;
    }

    /// <summary>
    /// Also called from Start, so the game begins with the panel hidden and all buttons enabled.
    /// </summary>
    public void CloseHistoryRuleUIAction()
    {
        historyRulesUI.commonHisRulesTitleTxt.text = string.Empty;
        historyRulesUI.commonHisRulesUI_Parent.SetActive(false);
        historyRulesUI.HistoryUI_Parent.SetActive(false);
        historyRulesUI.ResultUI_Parent.SetActive(false);
        EnableAllButton();
    }
    void EnableAllButton()
    {
        inGameButtonUI.spinButton.enabled = true;
        inGameButtonUI.clearButton.enabled = true;
        inGameButtonUI.doubleButton.enabled = true;
        inGameButtonUI.gameRulesButton.enabled = true;
        inGameButtonUI.historyButton.enabled = true;
        inGameButtonUI.exitButton.enabled = true;
    }
    void DisableAllButton()
    {
        inGameButtonUI.spinButton.enabled = false;
        inGameButtonUI.clearButton.enabled = false;
        inGameButtonUI.doubleButton.enabled = false;
        inGameButtonUI.gameRulesButton.enabled = false;
        inGameButtonUI.historyButton.enabled = false;
        inGameButtonUI.exitButton.enabled = false;
    }
    #endregion
    /// <summary>
    /// Sends the room leave and a "getchips" request, then removes the response listener before
    /// loading the main menu so that this object no longer handles extension responses.
    /// </summary>
    public void LeaveRoom()
    {
        Debug.Log("calling ");
        if (isRefreshChips)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }
        sfxServer.Send(new LeaveRoomRequest());
        SFSObject outObj = new SFSObject();
        sfxServer.Send(new ExtensionRequest("getchips", outObj));
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        Application.LoadLevel("MainMenu");
    }

    #endregion

    /// <summary>
    /// Adds a chip at a table position, or adds to the existing bet of the same type and position
    /// through CheckForOverrideBet.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _maxBet)
    {
        if (checkValidness(_betType, _betPos))
        {
            // The first chip after a spin puts back the previous stake: totalBet becomes
            // prevBetTotal, and that amount is taken from dBalance again.
            if (!bIsnewBet)
            {
                totalBet = prevBetTotal;
                prevBetTotal = 0;
                dBalance = dBalance - totalBet;
                bIsnewBet = true;
                bIsRebetNSpinOn = false;
            }
            // Type 9 stakes the chip value once and other types three times; example: chip 5 gives
            // 15 for type 3, then capped by the position maximum and by the balance.
            double tempAmt = (_betType == 9) ? betAmt : betAmt * 3;
            if (tempAmt > _maxBet)
            {
                tempAmt = _maxBet;
                Debug.Log("calling here");
            }            
            if (tempAmt > dBalance)
                tempAmt = dBalance;
            // A true result means an existing bet at this position was either raised or refused,
            // so no new chip is created.
            bool isoverrideBet = CheckForOverrideBet(_betPos, _betType, tempAmt, _maxBet);
            if (isoverrideBet == false)//add bet
            {
                // A new bet that would push the table total past maxTotalBetLimit is refused
                // outright.
                if ((totalBet + tempAmt) > maxTotalBetLimit)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Reached_Try_Another_Chip);
                    return;
                }
                totalBet += tempAmt;
                
                if (totalBet > maxTotalBetLimit)
                {
                    tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Limit_Reached_ALERT);
                }
                inGameTextUI.totalBetTxt.text = string.Empty + (totalBet);
                dBalance = dBalance - tempAmt;
                inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                // The new chip is parented under BetinfoparentGo, and its betInfo is appended at
                // the same index as its SFS entry in allBets.
                Transform newChip = (Transform)Instantiate(chipPlacedPrefab);
                newChip.parent = BetinfoparentGo;
                newChip.position = _betPosition;
                newChip.localScale = new Vector3(1, 1, 1);
                newChip.localEulerAngles = new Vector3(0, 0, 0);
                Text txt = newChip.GetComponentInChildren<Text>();
                txt.text = string.Empty + tempAmt;
                allBetsInfo.Add(new betInfo(newChip, _betPosition, _maxBet));
                SFSObject bet = new SFSObject();
                bet.PutInt(betType, _betType);
                bet.PutUtfString(betPosition, _betPos);
                bet.PutDouble(betAmount, tempAmt);
                Debug.Log("Bet Type: " + _betType + "BetPos: " + _betPos + "betAmt: " + tempAmt);
                allBets.AddSFSObject(bet);
                // Placing the first chip after a clear turns spin, clear and double back on.
                if (!inGameButtonUI.spinButton.enabled)
                {
                    inGameButtonUI.clearButton.enabled = true;
                    inGameButtonUI.spinButton.enabled = true;
                    inGameButtonUI.doubleButton.enabled = true;
                }
                Constraints.PlayAudioClip(Constraints.ChipPlacedAudioClip); // Plays AudioClip
            } 
            Debug.Log("AllBets Size: " + allBets.Size());
        }

    }

    /// <summary>
    /// Handles the extension replies: "MR" (spin result), "refreshChips" (balance top-up) and
    /// "comment" (keys logged only).
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject responseParams = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                Debug.Log("Move Response working");
                // The ball spin starts on every "MR" reply; final positions are set only if the
                // reply is valid.
                TW_BallSpinManager.Instance.BallSpinAction();
                try
                {
                    string result1 = responseParams.GetUtfString("wheel1result");
                    string result2 = responseParams.GetUtfString("wheel2result");
                    string result3 = responseParams.GetUtfString("wheel3result");

                    string comment = responseParams.GetUtfString("comment");
                    // Stop positions are set only when the comment is "0" and all three results
                    // are present; otherwise the wheels get no target from this reply.
                    if (comment.Trim().Equals("0") && result1 != null && result2 != null && result3 != null)
                    {
                        DestFinalWheelPosition(result1,result2,result3);
                    }
                    else
                    {
                        Debug.Log("Invalid result arrived\t" + comment.Trim());
                        Debug.Log(" wheel1result Invalid result \t" + result1);
                        Debug.Log(" whee21result Invalid result \t" + result2);
                        Debug.Log(" whee31result Invalid result \t" + result3);
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("Exception arrived");
                }
                try
                {
                    string t_sHandId = responseParams.GetUtfString("handid");
                    Debug.Log("handid : " +t_sHandId);
                    // An empty hand id is shown in history as "-----".
                    if (t_sHandId != string.Empty)
                    {
                        historyInfo.h_sHandID = t_sHandId;
                    }
                    else { historyInfo.h_sHandID = "-----"; }
                }
                catch (Exception e) { }

                winAmt = responseParams.GetUtfString("winamount");
                colorup = responseParams.GetUtfString("colorup_bonus");
                colorupAmt = responseParams.GetUtfString("colorup_bonus_winamt");

                try
                {
                    // The balance is only stored here; CheckIfWheelHasStop copies it into dBalance
                    // after the animation.
                    arrivedBalance = double.Parse(responseParams.GetUtfString("realchips"));
                    Debug.Log("Refreshed DBalance::" + dBalance);
                }
                catch (Exception e)
                {
                    dBalance = -1;
                    Debug.Log("Exception while refreshing the balance");
                }
                break;

                

            case "refreshChips":
                Debug.Log("three roulette real chips :" + responseParams.GetDouble("realchips"));
                // During a spin the refreshed balance is kept in tempDBalance, which takes
                // priority over arrivedBalance when the wheels stop.
                if (bIsWheelRotating)
                {
                    tempDBalance = responseParams.GetDouble("realchips");
                    isRefreshChips = true;
                }
                else
                {
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = responseParams.GetDouble("refreshAmount");
                                isRefreshTaken = true;
                            }
                            catch (Exception e) { Debug.Log("exception came in three roulette"); }
                        }
                        else
                        {
                            double t = responseParams.GetDouble("refreshAmount");
                            refreshAmt = refreshAmt + t;
                        }
                    

                }
                break;

            case "comment":
                string[] arry = responseParams.GetKeys();
                for(int i=0;i<arry.Length;i++)
                {
                    Debug.Log(arry[i]);
                }
                break;
            
        }
    }

    /// <summary>
    /// Sends the whole bet array under "MDOS" as an "MD" request to the last joined room.
    /// </summary>
    protected override void SendBetDetails()
    {
        SFSObject moveObj = new SFSObject();
        moveObj.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", moveObj, sfxServer.LastJoinedRoom));

    }

    /// <summary>
    /// Both checks run so both alerts can appear; a bet is refused when the table total has reached
    /// its limit or the balance is zero or less.
    /// </summary>
    private bool checkValidness(int bettype, string betpos)
    {
        bool flag = true;
        if (totalBet >= maxTotalBetLimit)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Limit_Reached_ALERT);
            flag = false;
        }
        if (dBalance <= 0)
        {
            alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Insufficient_Balance_To_Place_Bet_ALERT);
            flag = false;
        }
        return flag;
    }



    /// <summary>
    /// Returns true whenever a bet with the same position and type exists, whether it is raised or
    /// refused, and false only when none matches.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        individualMaxFlag = false;
        totalMaxFlag = false;
        double temp_totalBet = totalBet;
        double holdAmount = 0.0f;
        SFSObject bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0.0f;
            bet = (SFSObject)allBets.GetSFSObject(i);
            Debug.Log("BetPostion: " + bet.GetUtfString(betPosition));
            if (_betPos == bet.GetUtfString(betPosition) && _betType == bet.GetInt(betType)) //override bet
            {
                // No further chips go on a position already at its maximum, or on any matching
                // position while the table-limit flag is set.
                if (bet.GetDouble(betAmount) == _maxBet ||
                      bIsTableMaxBetLimit)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Limit_Reached_ALERT);
                    return true;
                }
                double tempAmout = amt;

                holdAmount = bet.GetDouble(betAmount);
                // amt becomes the combined stake; tempAmout keeps the amount being added, which is
                // what totalBet and dBalance change by.
                amt += bet.GetDouble(betAmount);
                if ((tempAmout + temp_totalBet) > maxTotalBetLimit)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Reached_Try_Another_Chip);
                    return true;
                }
                if (amt > maxTotalBetLimit)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Reached_Try_Another_Chip);
                    return true;
                }
                // Example: existing 20, adding 15, max 50 gives 35, which is allowed; adding 40
                // gives 60, which is refused.
                if (amt > _maxBet)
                {
                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Max_Bet_Reached_Try_Another_Chip);
                    return true;
                }
                temp_totalBet += tempAmout;

                if (temp_totalBet > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        amt = _maxBet - totalBet + holdAmount;
                    }

                    alertManager.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, ("amt" + amt + "TempAmt" + tempAmout + "totalBet" + totalBet + "holdAmount" + holdAmount));
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;

                }
                else
                {
                    totalBet = temp_totalBet;
                }

                if(individualMaxFlag)
                {
                    dBalance = dBalance - tempAmout;
                }
                else if (totalMaxFlag)
                {
                    dBalance = dBalance - amt;
                }
                else
                {
                    dBalance = dBalance - tempAmout;
                }

                inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                inGameTextUI.totalBetTxt.text = string.Empty + (totalBet);
                Transform container = allBetsInfo[i].chipsPlaced;
                Text txt = container.GetComponentInChildren<Text>();
                txt.text = string.Empty + amt;
                Constraints.PlayAudioClip(Constraints.ChipPlacedAudioClip);
                // The merged amount overwrites the entry in place, so the array size and the index
                // alignment with allBetsInfo don't change.
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Reads the balance held by NetworkManager when the scene starts.
    /// </summary>
    private IEnumerator GetBalance()
    {
	    dBalance = networkManager.DRealChips;
        inGameTextUI.balanceTxt.text = string.Empty + dBalance;
        yield return null;
        Debug.Log("Balance: " + dBalance);
    }

    /// <summary>
    /// Result 1 goes to the ball spin manager and results 2 and 3 to the two wheel rotators; all
    /// three are also stored for the history row, and int.Parse throws on non-numeric text.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos,string r2Pos,string r3Pos)
    {
        TW_BallSpinManager.Instance.numberToStop = int.Parse(r1Pos);
        TW_WheelRotationReel2.Instance.numberToStop = int.Parse(r2Pos);
        TW_WheelRotation.Instance.numberToStop = int.Parse(r3Pos);
        TW_BallSpinManager.Instance.SetPosition(int.Parse(r1Pos));
        historyInfo.R1Pos = r1Pos;
        historyInfo.R2Pos = r2Pos;
        historyInfo.R3Pos = r3Pos;
    }

    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0.1f);
        ClearAllBetOnTable();
    }


    /// <summary>
    /// Removes the first bet matching type and position from both lists at the same index.
    /// </summary>
    public void RemoveBet( int _betType, string _betPos)
    {
        SFSObject bet = new SFSObject();
        int tempIndex=0;
        bool isSuccessDeletion = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject)allBets.GetSFSObject(i);
            if (bet.GetInt(betType)==_betType && bet.GetUtfString(betPosition) == _betPos)
            {
                double betChipAmt = bet.GetDouble(betAmount);
                totalBet -= betChipAmt;
                inGameTextUI.totalBetTxt.text = string.Empty+(totalBet);
                // If the stake was already deducted it is refunded; if not, since it came from the
                // last spin, it is only taken off prevBetTotal so that it isn't re-deducted later.
                if (bIsnewBet)
                    dBalance += betChipAmt;
                else
                    prevBetTotal -= betChipAmt;
                inGameTextUI.balanceTxt.text = string.Empty + dBalance;
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                tempIndex = i;
                isSuccessDeletion = true;
                break;
            }
        }
        if (isSuccessDeletion)
        {
            allBets.RemoveElementAt(tempIndex);
            allBetsInfo.RemoveAt(tempIndex);
            // Any removal brings the table back under the limit, so the table-limit flag is
            // cleared.
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
    }

    public override double BetAmt()
    {
        return betAmt;
    }
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }


    /// <summary>
    /// Empties allBets from the end one entry at a time, destroys every chip, then empties
    /// allBetsInfo.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int tempBetLoop = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(tempBetLoop);
            tempBetLoop = allBets.Size() - 1;
        }
        foreach (betInfo chip in allBetsInfo)
        {
            Destroy(chip.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        // Only a stake already taken from dBalance is refunded; prevBetTotal keeps the cleared
        // total.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            inGameTextUI.balanceTxt.text = string.Empty + dBalance;
        }
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        inGameTextUI.totalBetTxt.text = "0";
        inGameTextUI.paidTxt.text = "0";
        inGameTextUI.handidTxt.text = "0";
        TW_ShowResults.Instance.ClearBet();
        inGameButtonUI.spinButton.GetComponentInChildren<Text>().text = Constraints.SPIN_BtnName;
        bIsRebetNSpinOn = false;
        inGameButtonUI.spinButton.enabled = false;
        inGameButtonUI.clearButton.enabled = false;
        inGameButtonUI.doubleButton.enabled = false;
        bIsnewBet = true;
    }

    /// <summary>
    /// Called when the wheels finish: it shows the win and hand id, adds a history row, applies the
    /// pending balance, and sets the spin button to rebet mode.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        double t_winAmt = double.Parse(winAmt);
        // The win is rounded to two places; example: "7.456" is shown as "7.46".
        winAmt = Math.Round(t_winAmt, 2) + string.Empty;
        inGameTextUI.paidTxt.text = string.Empty + winAmt;
        inGameTextUI.handidTxt.text = string.Empty + historyInfo.h_sHandID;

        historyInfo.h_sWon = string.Empty + winAmt;
        HistoryContent();

       // A refresh received during the spin overrides the "MR" balance and is consumed here,
       // clearing isRefreshChips.
       if(!isRefreshChips)
        {
            dBalance = arrivedBalance;
        }
        else
        {
            dBalance = tempDBalance;
            tempDBalance = 0;
            isRefreshChips = false;
        }
        inGameTextUI.balanceTxt.text = string.Empty + dBalance;
        bIsWheelRotating = false;
        inGameButtonUI.clearButton.enabled = true;
        inGameButtonUI.doubleButton.enabled = true;
        inGameButtonUI.spinButton.enabled = true;
        bIsRebetNSpinOn = true;
        inGameButtonUI.spinButton.GetComponentInChildren<Text>().text = Constraints.SPIN_REBET_BtnName;
    }

    /// <summary>
    /// Adds a row to each of the five history columns; from the second row on, an extra newline is
    /// added first, so rows are separated by a blank line.
    /// </summary>
    public void HistoryContent()
    {
        historyInfo.count++;
        if (historyInfo.flag != 0)
        {
            historyInfo.h_BallPosLabel.text += "\n";
            historyInfo.h_PlayLabel.text += "\n";
            historyInfo.h_WonLabel.text += "\n";
            historyInfo.h_NoLabel.text += "\n";
            historyInfo.h_HandIDLabel.text += "\n";
        }

        // Three wheel results in reel order, each followed by an apostrophe, e.g. "12' 5' 30'".
        historyInfo.h_BallPos = historyInfo.R1Pos + "' " + historyInfo.R2Pos + "' " + historyInfo.R3Pos + "'";
        historyInfo.h_BallPosLabel.text += "\n" + historyInfo.h_BallPos;
        // The play column shows totalBet at stop time, which is the stake still on the table.
        historyInfo.h_PlayLabel.text += "\n" + totalBet;
        historyInfo.h_WonLabel.text += "\n" + historyInfo.h_sWon;
        historyInfo.h_NoLabel.text += "\n" + (historyInfo.count);
        historyInfo.h_HandIDLabel.text += "\n" + historyInfo.h_sHandID;
        historyInfo.flag = 1;
    }



    #region  Inner Classes

    [Serializable ]
    class HistoryRulesUI
    {
        public Text commonHisRulesTitleTxt;
        public GameObject commonHisRulesUI_Parent;
        public GameObject HistoryUI_Parent;
        public GameObject ResultUI_Parent;
        public Text RulesPayoutTxt;
    }

    [Serializable]
    class InGameTextUI
    {
        public Text totalBetTxt;
        public Text balanceTxt;
        public Text playerNameIDTxt;
        public Text paidTxt;
        public Text handidTxt;
    }

    [Serializable]
    class InGameButtonUI
    {
        public Button spinButton;
        public Button clearButton;
        public Button doubleButton;
        public Button gameRulesButton;
        public Button historyButton;
        public Button exitButton;
    }

    /// <summary>
    /// count numbers the history rows; flag becomes 1 after the first row to turn on the blank-line
    /// separator.
    /// </summary>
    [Serializable]
    class HistoryInfo
    {
        public Text h_NoLabel;
        public Text h_HandIDLabel;
        public Text h_BallPosLabel;
        public Text h_PlayLabel;
        public Text h_WonLabel;
        public string h_BallPos;
        public string h_sWon;
        public string h_sHandID;
        public string R1Pos;
        public string R2Pos;
        public string R3Pos;
        public int count;
        public int flag;
    }
    [Serializable ]
    class ChipButtonUI
    {
        public int[] chipBtnAmount = new int[9];
        public Button[] chipButton = new Button[9];
    }

    #endregion
}
