using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

/// <summary>
/// Bets live in two lists kept index-aligned: allBets is sent to the server and allBetsInfo holds
/// the chips on screen. Every add or remove must touch both at the same index.
/// </summary>
public class Roulette12GameLogic : Roulette12GameManager
{
    private const int OTHERBETS = 0;
    private const int STRAIGHT = 1;
    private const int SPLIT = 2;
    private const int STREET = 3;
    private const int CORNER = 4;
    private const int FIVE = 5;
    private const int DOZEN = 7;
    private const int COLUMN = 8;

    double double_dBalance;
    double dBalance;
    double fractdBalance;
    double arrivedBalance;

    public Roulette12BaseRotation innerWheel;
    public Roulette12BaseRotation baseWheel;
    Roulette12ShowResults results;
    Roulette12BallSpeedManager ballManager;

    public GameObject spinButton;
    public GameObject clearButton;
    public GameObject rebetButton;
    public GameObject doubleButton;
    public Text paidAmt, winLabel, previousResultsLabel, balanceLabel, playerIDLabel, hid;
    public Transform ballPosition;
    protected Vector3 baseBallPosition;
    public AudioClip clipSound, SpinSound;
    public bool bIsSpRoulette12;

    public bool isWheelRotating = false;
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    double refreshAmt = 0;
    bool isRefreshTaken = false;
    double tempDBalance;

    public GameObject m_gRulesWindow;
    GameObject AlertBox, AlertLabel;
    public Text alert;
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;
    GameObject m_gHistory;
    public Text m_lBallPosLabel, m_lPlayLabel, m_lWonLabel, m_lNoLabel, m_lHandIDLabel;
    public string m_sBallPos, m_sWon, m_sHandID;
    int count;
    public Button ButtonHistory, ButtonRules;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    public Text payoutforstraight, payoutforsplit, payoutforstreet, payoutforcorner, payoutforevenodd, payoutforsix;

    bool bIsnewBet = true;
    bool bIsRebetNSpinOn;
    bool isWindowopend;
    bool spinflag;
    bool clr;
    string winAmt = "0";
    double minBetAmount = 2;
    LinkedList<String> pr = new LinkedList<String>();
    LinkedList<String> handslist = new LinkedList<String>();
    private static int HashId = -1;
    private string loadLevelLabel = "SpecialRoulette12";

    /// <summary>
    /// Stake per number 0 to 12. A bet covering n numbers adds amount/n to each entry, and
    /// STRAIGHTMAX caps every entry.
    /// </summary>
    private double[] doublearrbets = new double[13];
    double STRAIGHTMAX = 3000;

    protected override void Start()
    {
        results = GetComponent<Roulette12ShowResults>();
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);

        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<Roulette12BallSpeedManager>();
        maxTotalBetLimit = 1000000;
        bIsSpRoulette12 = true;

        spinButton.SetActive(false);
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        RefreshButton.SetActive(false);
        m_gRulesWindow.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        // Static, so only the instance started last passes the hash check in OnGameMoveResponse.
        HashId = GetHashCode();
        StartCoroutine(GetBalance());

        AlertBox = GameObject.Find("AlertBox");
        AlertLabel = GameObject.Find("AlertMsg");
        hideAlertBox();
    }

    IEnumerator GetBalance()
    {
        yield return new WaitForSeconds(0.01f);
        SetBalance(networkManager.DRealChips);
    }

    void SetBalance(double balance)
    {
        double_dBalance = balance;
        // The cast truncates, so 105.75 gives dBalance 105 and fractdBalance 0.75. Bets are taken
        // only from dBalance.
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        ShowBalance();
    }

    void ShowBalance()
    {
        // Shows both parts summed with at least two integer digits, so 5.5 shows as "05.50".
        balanceLabel.text = "" + String.Format("{0:00.00}", dBalance + fractdBalance);
    }

    void Update()
    {
        // Keyboard shortcuts act only while the matching button is shown.
        if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
            DoubleBet();
        if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
            ClearAllBet();
        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) && spinButton.activeInHierarchy)
            sendBetsInfo();
    }

    void FixedUpdate()
    {
        // Runs on every fixed step, so while disconnected the alert and the reload request repeat
        // each step.
        if (!sfxServer.IsConnected)
            checkNetWork1();
    }

    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }

    private void hideAlertBox()
    {
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }

    private void showAlertBox(string msg, int type)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        // Only type 1 hides itself after two seconds. Other types stay until hideAlertBox runs.
        if (type == 1)
            StartCoroutine(HideAlert());
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }

    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
    }

    public double getDBalance()
    {
        return dBalance;
    }

    void SetClick(bool on)
    {
        foreach (GameObject go in m_gDisableClick)
            foreach (Button b in go.GetComponentsInChildren<Button>())
                b.enabled = on;
        foreach (GameObject go in m_gBetRegion)
            go.SetActive(on);
    }

    void SetBetButtons(bool on)
    {
        spinButton.SetActive(on);
        clearButton.SetActive(on);
        doubleButton.SetActive(on);
    }

    // History and rules windows share the table: the bet buttons hide while one is open.
    void OpenWindow(GameObject window)
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        // Closing first shows the buttons again, so spinflag below records the table's real state.
        if (isWindowopend)
            CloseWindows();
        // Kept so that CloseWindows shows the bet buttons again only if spin was showing.
        spinflag = spinButton.active;
        isWindowopend = true;
        window.SetActive(true);
        SetClick(false);
        if (bIsRebetNSpinOn)
            rebetButton.SetActive(false);
        else
            SetBetButtons(false);
    }

    void CloseWindows()
    {
        m_gHistory.SetActive(false);
        m_gRulesWindow.SetActive(false);
        SetClick(true);
        if (bIsRebetNSpinOn)
            rebetButton.SetActive(true);
        else if (spinflag)
            SetBetButtons(true);
        isWindowopend = false;
    }

    public void ShowHistory()
    {
        OpenWindow(m_gHistory);
    }

    public void HideHistory()
    {
        CloseWindows();
    }

    public void ShowRules()
    {
        // Each payout is shown at ten times its value, so a value of 3 reads as 30.
        int MULTIPLIER = 10;
        payoutforstraight.text = "" + (WheelGamesPayoutDetails.getStraightBet() * MULTIPLIER);
        payoutforsplit.text = "" + (WheelGamesPayoutDetails.getSplitBet() * MULTIPLIER);
        payoutforstreet.text = "" + (WheelGamesPayoutDetails.getStreetBet() * MULTIPLIER);
        payoutforcorner.text = "" + (WheelGamesPayoutDetails.getCarnorBet() * MULTIPLIER);
        payoutforevenodd.text = "" + (WheelGamesPayoutDetails.getEvenoddBet() * MULTIPLIER);
        payoutforsix.text = "" + (WheelGamesPayoutDetails.getDozenBet() * MULTIPLIER);
        OpenWindow(m_gRulesWindow);
    }

    public void HideRules()
    {
        CloseWindows();
    }

    void HistoryContent()
    {
        // All columns are appended together so row n lines up across the labels. The first row
        // gets a single newline, later rows a blank line.
        count++;
        string sep = count > 1 ? "\n\n" : "\n";
        m_lBallPosLabel.text += sep + m_sBallPos;
        m_lPlayLabel.text += sep + totalBet;
        m_lWonLabel.text += sep + m_sWon;
        m_lNoLabel.text += sep + count;
        m_lHandIDLabel.text += sep + m_sHandID;
        // Cleared so that a stale ball position or win never reaches the next row.
        m_sBallPos = m_sWon = string.Empty;
    }

    void AppendPrevResult()
    {
        // clr makes this run once per result. OnGameMoveResponse resets it, and the first call
        // after that records the result.
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int n = 0;
            // The list keeps every result, newest first. Only the six newest are shown.
            foreach (string st in pr)
                if (n++ < 6)
                    previousResultsLabel.text += st;
            hid.text = "";
            winLabel.text = "";
            clr = true;
        }
    }

    // Chip choice: the chosen chip grows and cannot be chosen again until another is.
    void SelectChip(int chip, double amount)
    {
        betAmt = amount;
        // chip is a 1-based index into betChips. lastBetChip 0 means none chosen yet, so there is
        // no previous chip to restore.
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
        }
        lastBetChip = chip;
        GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        betChips[lastBetChip - 1].interactable = false;
    }

    public void AddChip2() { SelectChip(1, 2); }
    public void AddChip5() { SelectChip(2, 5); }
    public void AddChip10() { SelectChip(3, 10); }
    public void AddChip50() { SelectChip(4, 50); }
    public void AddChip100() { SelectChip(5, 100); }
    public void AddChip500() { SelectChip(6, 500); }
    public void AddChip1k() { SelectChip(7, 1000); }
    public void AddChip3k() { SelectChip(8, 3000); }

    double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;
        for (int i = 0; i < allBets.Size(); i++)
        {
            ISFSObject bet = allBets.GetSFSObject(i);
            // Sums every entry with this type and position. FindBet keeps one entry per pair, so
            // this is that entry's amount or 0.
            if (betPos == bet.GetUtfString(betPosition) && bettype == bet.GetInt(betType))
                amt += bet.GetDouble(betAmount);
        }
        return amt;
    }

    bool checkValidness(int bettype, string betpos, int minBet, int maxBet)
    {
        // Every check runs and each failure shows its message, so the last failing check's message
        // is the one left showing.
        bool flag = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            flag = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            flag = false;
        }
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            ShowTweenLabel(dBalance < minBet ? "Insufficient Balance To Place Bet" : "Minimum Bet Amount is :" + minBet);
            flag = false;
        }
        // Only an amount already at or above maxBet fails here. A chip that would pass maxBet is
        // caught later in AddSFSBetObject.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            flag = false;
        }
        return flag;
    }

    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        // int.Parse throws for a non-numeric position.
        int[] nos = getnos(_betType, int.Parse(_betPos));
        // Checked with the chip's full value, before any cut to the position or balance limit
        // below.
        if (checkMaxBetForStraightBets(nos, betAmt))
        {
            ShowTweenLabel("Max straight bet is " + STRAIGHTMAX);
            return;
        }
        winLabel.text = "";
        // The first bet after a result clears its marker and moves the result into the
        // previous-results list.
        if (results.isAnim)
        {
            results.ClearBet();
            AppendPrevResult();
        }
        if (!checkValidness(_betType, _betPos, _minBet, _maxBet))
            return;
        double amt = betAmt;
        if (amt > _maxBet)
        {
            amt = _maxBet;
            ShowTweenLabel("Max Bet Limit Reached!");
        }
        // A chip above the whole balance is cut to it. The exception is when the spot's stake plus
        // the balance would not exceed the minimum.
        if (amt > dBalance)
        {
            if (getBetAmtOnPos(_betType, _betPos) + dBalance <= _minBet)
            {
                ShowTweenLabel("Insufficient balance to play");
                return;
            }
            amt = dBalance;
        }
        // An existing bet of the same type and position grows in place; no second chip is made.
        int i = FindBet(_betType, _betPos);
        double onPos = i < 0 ? 0 : allBets.GetSFSObject(i).GetDouble(betAmount);
        if (onPos + amt > _maxBet)
        {
            ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
            return;
        }
        if (totalBet + amt > maxTotalBetLimit)
        {
            ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
            return;
        }
        // The stake leaves the whole part of the balance as soon as the chip lands. RemoveBet or a
        // clear before the spin returns it.
        totalBet += amt;
        dBalance -= amt;
        updateBetamounts(nos, amt);
        GetComponent<AudioSource>().clip = clipSound;
        GetComponent<AudioSource>().Play();
        totalBetLabel.text = "" + totalBet;
        ShowBalance();
        if (i >= 0)
        {
            allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = (onPos + amt).ToString();
            allBets.GetSFSObject(i).PutDouble(betAmount, onPos + amt);
            return;
        }
        Transform chip = Instantiate(chipPlacedPrefab);
        chip.SetParent(GameObject.Find("BetRegion").transform);
        chip.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        chip.position = _betCollider.bounds.center;
        chip.localEulerAngles = new Vector3(0, 0, 0);
        chip.GetComponentInChildren<Text>().text = amt.ToString();
        // Appended together with allBets below so that both lists keep the same index.
        allBetsInfo.Add(new betInfo(chip, _betCollider, _maxBet, amt.ToString(), _betType, _betPos));

        SFSObject obj = new SFSObject();
        obj.PutInt(betType, _betType);
        obj.PutUtfString(betPosition, _betPos);
        obj.PutDouble(betAmount, amt);
        obj.PutInt(maxbetlimit, _maxBet);
        allBets.AddSFSObject(obj);
        if (!spinButton.active)
            SetBetButtons(true);
    }

    int FindBet(int _betType, string _betPos)
    {
        for (int i = 0; i < allBets.Size(); i++)
            if (allBets.GetSFSObject(i).GetInt(betType) == _betType && allBets.GetSFSObject(i).GetUtfString(betPosition) == _betPos)
                return i;
        return -1;
    }

    bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        foreach (int n in betson)
            if (Utils.getCustomRoundedNumber(doublearrbets[n], 2) + Utils.getCustomRoundedNumber(betamt / betson.Length, 2) > STRAIGHTMAX)
                return true;
        return false;
    }

    void updateBetamounts(int[] betson, double amt)
    {
        foreach (int n in betson)
            doublearrbets[n] += amt / betson.Length;
    }

    public void RemoveBet(int _betType, string _betPos)
    {
        int i = FindBet(_betType, _betPos);
        if (i < 0)
            return;
        double amt = allBets.GetSFSObject(i).GetDouble(betAmount);
        // The negative amount undoes exactly what AddSFSBetObject spread over the covered numbers.
        updateBetamounts(getnos(_betType, int.Parse(_betPos)), -amt);
        totalBet -= amt;
        dBalance += amt;
        totalBetLabel.text = "" + totalBet;
        ShowBalance();
        Destroy(allBetsInfo[i].chipsPlaced.gameObject);
        // The same index is removed from both lists to keep them aligned.
        allBets.RemoveElementAt(i);
        allBetsInfo.RemoveAt(i);
        bIsTableMaxBetLimit = false;
        if (allBets.Size() <= 0)
            SetBetButtons(false);
    }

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
        AppendPrevResult();
        ClearAllBetOnTable();
    }

    protected override void ClearAllBetOnTable()
    {
        while (allBets.Size() != 0)
            allBets.RemoveElementAt(allBets.Size() - 1);
        foreach (betInfo info in allBetsInfo)
        {
            Destroy(info.chipsPlaced.gameObject);
            info.betCollider.enabled = true;
        }
        allBetsInfo.Clear();
        // bIsnewBet is false from the spin start until Rebet or a clear, so stakes already sent
        // are not returned here.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            ShowBalance();
        }
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        paidAmt.text = "";
        winLabel.text = "";
        results.ClearBet();
        bIsRebetNSpinOn = false;
        SetBetButtons(false);
        rebetButton.SetActive(false);
        bIsnewBet = true;
        doublearrbets = new double[13];
    }

    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (bIsWheelRotating)
            return;
        // The whole balance must cover the same stake again. If it cannot, the table is cleared,
        // and since the last spin left bIsnewBet false, no stake comes back.
        if (dBalance - totalBet < 0)
        {
            ShowTweenLabel("Insufficient Balance");
            rebetButton.SetActive(false);
            ClearAllBet();
            return;
        }
        // The last spin's bets stay on the table and are paid again. bIsnewBet true makes a later
        // clear return them.
        dBalance -= totalBet;
        ShowBalance();
        bIsnewBet = true;
        AppendPrevResult();
        results.ClearBet();
        bIsRebetNSpinOn = false;
        rebetButton.SetActive(false);
        SetBetButtons(true);
        winLabel.text = "";
        hid.text = "";
    }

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
        for (int i = 0; i < allBets.Size(); i++)
            if (allBets.GetSFSObject(i).GetDouble(betAmount) * 2 > allBets.GetSFSObject(i).GetInt(maxbetlimit))
            {
                ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
                return;
            }
        foreach (double d in doublearrbets)
            if (d * 2 > STRAIGHTMAX)
            {
                ShowTweenLabel("Max Straight Bet Reached ");
                return;
            }
        if (totalBet > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }
        results.ClearBet();
        AppendPrevResult();
        // For example, totalBet 20 and dBalance 50 become 40 and 30.
        dBalance -= totalBet;
        totalBet *= 2;
        for (int i = 0; i < allBets.Size(); i++)
        {
            double amt = allBets.GetSFSObject(i).GetDouble(betAmount) * 2;
            allBets.GetSFSObject(i).PutDouble(betAmount, amt);
            allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = amt.ToString();
        }
        for (int i = 0; i < doublearrbets.Length; i++)
            doublearrbets[i] *= 2;
        totalBetLabel.text = "" + totalBet;
        ShowBalance();
    }

    // The spin button (or Enter): the bets go to the server, whose "MR" starts the wheel.
    public void sendBetsInfo()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        // betAmt 0 means no chip has been chosen. Balance plus stake must reach minBetAmount (2).
        if (bIsWheelRotating || betAmt == 0 || allBetsInfo.Count == 0 || dBalance + totalBet < minBetAmount)
            return;
        AppendPrevResult();
        results.ClearBet();
        winLabel.text = "";
        // Both flags are set before sending, so a second Enter or click sends nothing until
        // CheckIfWheelHasStop.
        bIsWheelRotating = true;
        isWheelRotating = true;
        SendBetDetails();
        SetBetButtons(false);
        ButtonHistory.interactable = false;
        ButtonRules.interactable = false;
    }

    public override void SendBetDetails()
    {
        SFSObject data = new SFSObject();
        // The whole bet list goes as "MDOS" under command "MD" to the room joined last.
        data.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", data, sfxServer.LastJoinedRoom));
    }

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject responseParam = (SFSObject)evt.Params["params"];
        // Every registered listener gets each response. Only the instance started last, in this
        // scene, handles MR.
        if (cmd == "MR" && Application.loadedLevelName == loadLevelLabel && GetHashCode() == HashId)
        {
            // The wheel starts before the result is read. A result that does not parse as an int
            // ends in the network alert.
            StartWheelRotation();
            try
            {
                DestFinalWheelPosition(responseParam.GetUtfString("wheelresult"));
            }
            catch (Exception)
            {
                checkNetWork1();
            }
            winAmt = responseParam.GetUtfString("winamount");
            arrivedBalance = double.Parse(responseParam.GetUtfString("realchips"));
            m_sHandID = responseParam.GetUtfString("handid").Trim();
            // A hand ID seen before is treated as a lost connection. Every ID is kept in
            // handslist.
            if (handslist.Contains(m_sHandID))
            {
                ShowTweenLabel("Network Disconnected");
                checkNetWork1();
            }
            else
                handslist.AddFirst(m_sHandID);
            // Lets the next AppendPrevResult record this spin.
            clr = false;
        }
        else if (cmd == "refreshChips" && Application.loadedLevelName == loadLevelLabel)
        {
            isRefreshChips = true;
            // During a spin the new balance is held for CheckIfWheelHasStop, which uses it instead
            // of the MR balance and shows no refresh button.
            if (bIsWheelRotating)
                tempDBalance = responseParam.GetDouble("realchips");
            else if (!isRefreshTaken)
            {
                refreshAmt = responseParam.GetDouble("refreshAmount");
                RefreshButton.SetActive(true);
                StartCoroutine("blinkButton");
                isRefreshTaken = true;
            }
            else
                refreshAmt += responseParam.GetDouble("refreshAmount");
        }
    }

    void DestFinalWheelPosition(string r1Pos)
    {
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos;
    }

    public override void StartWheelRotation()
    {
        GetComponent<Roulette12CloseCam>().m_bGetBallPos = false;
        Roulette12BaseRotation.m_bkeepRotating = false;
        GetComponent<AudioSource>().clip = SpinSound;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;
        ballManager.OnBallAddVelocity();
        baseWheel.StartRotating();
        // From here on, a clear no longer returns the stake to the balance.
        bIsnewBet = false;
    }

    // Roulette12BaseRotation calls this when the wheel has stopped and the number is shown.
    public override void CheckIfWheelHasStop()
    {
        if (bIsSpRoulette12)
            GetComponent<Roulette12CloseCam>().SetCamPosition();
        // Rounded to two places, so "12.3456" shows as 12.35.
        winAmt = "" + Math.Round(double.Parse(winAmt), 2);
        m_sWon = winAmt;
        winLabel.text = "" + winAmt;
        hid.text = "" + m_sHandID;
        HistoryContent();
        // The balance comes from the server, not from the local stake arithmetic.
        SetBalance(isRefreshChips ? tempDBalance : arrivedBalance);
        isRefreshChips = false;
        bIsWheelRotating = false;
        isWheelRotating = false;
        rebetButton.SetActive(true);
        bIsRebetNSpinOn = true;
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
        winAmt = string.Empty;
    }

    public void RefreshChips()
    {
        // The coroutine is started by name in OnGameMoveResponse. Unity's StopCoroutine with a
        // string stops only coroutines started that way.
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        // The refresh is added to the full balance, which is then split again into whole and
        // fractional parts.
        SetBalance(dBalance + fractdBalance + refreshAmt);
        refreshAmt = 0;
        isRefreshTaken = false;
    }

    IEnumerator blinkButton()
    {
        while (true)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
        }
    }

    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        // After this, responses no longer reach this object.
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    // The numbers 0..12 that a bet covers (the table's layout, as in Roulette12TimerGameLogic).
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                // Positions 1 and 4 give the odd numbers 1 to 11; any other position gives the
                // even numbers 2 to 12.
                return Numbers(betpos == 1 || betpos == 4 ? 1 : 2, 2, 6);
            case STRAIGHT:
                return new int[] { betpos };
            case SPLIT:
                // Splits 1 to 3 pair n with n+3, so 2 gives 4 and 7. Position 4 gives 2 and 5, and
                // position 7 gives 3 and 6. From 10 up, neighbours are paired: 10 gives 1 and 2,
                // and 14 gives 2 and 3.
                switch ((betpos - 1) / 3)
                {
                    case 0: return new int[] { 3 * betpos - 2, 3 * betpos + 1 };
                    case 1: return new int[] { 3 * (betpos - 3) - 1, 3 * (betpos - 3) + 2 };
                    case 2: return new int[] { 3 * (betpos - 5) - 3, 3 * (betpos - 5) };
                    default: return Numbers(3 * ((betpos - 10) % 4) + 1 + (betpos - 10) / 4, 1, 2);
                }
            case STREET:
                // Street p covers 3p-2 to 3p, so 4 gives 10, 11 and 12.
                return Numbers(3 * betpos - 2, 1, 3);
            case CORNER:
                // Corner 1 covers 1, 2, 4 and 5; corner 4 covers 2, 3, 5 and 6.
                int c = betpos < 4 ? 3 * betpos - 2 : 3 * ((betpos + 1) % 4) - 1;
                return new int[] { c, c + 1, c + 3, c + 4 };
            case FIVE:
                // Positions 1, 4, 7 and any other unlisted position cover all of 0 to 3.
                switch (betpos)
                {
                    case 2: return new int[] { 0, 1 };
                    case 3: return new int[] { 0, 2 };
                    case 5: return new int[] { 3, 0 };
                    case 6: return new int[] { 0, 1, 2 };
                    case 8: return new int[] { 2, 0, 3 };
                    default: return new int[] { 0, 1, 2, 3 };
                }
            case DOZEN:
                // Six numbers in a row from 3p-2, so 2 gives 4 to 9.
                return Numbers(3 * betpos - 2, 1, 6);
            case COLUMN:
                // Column p covers p, p+3, p+6 and p+9.
                return Numbers(betpos, 3, 4);
        }
        // An unknown type covers nothing, so it adds no per-number stake and never fails the
        // straight cap.
        return new int[0];
    }

    static int[] Numbers(int first, int step, int n)
    {
        int[] nos = new int[n];
        for (int i = 0; i < n; i++)
            nos[i] = first + step * i;
        return nos;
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
}
