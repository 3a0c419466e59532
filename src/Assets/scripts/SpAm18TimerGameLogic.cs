/*
 * Runs the client side of a timed roulette table. It checks and places chips, keeps a per-number
 * stake ledger, drives a 60-second betting countdown from a shared clock, sends the bet list to
 * the server and applies the spin result and balance that come back. Chip actions go through
 * AddSFSBetObject, CheckForOverrideBet, RemoveBet, Rebet and DoubleBet, which keep the SFS array
 * allBets and the chip list allBetsInfo aligned index for index. FixedUpdate reads the clock on
 * each physics step, opens and closes betting, and at the send second raises sendFlag so that one
 * "MD" request goes out. The "MR" response starts the wheel and stores the result, the win and the
 * balance, which CheckIfWheelHasStop applies once the wheel reports that it has stopped. The
 * balance is charged locally as chips are placed, with the integer part in dBalance and the
 * fraction in fractdBalance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using System;
using System.Linq;
using UnityEngine.UI;
using System.Threading;



/// <summary>
/// Uses inherited members such as allBets, allBetsInfo, totalBet, prevBetTotal, betAmt, betChips,
/// lastBetChip, maxTotalBetLimit, networkManager and sfxServer, which this class reads and writes
/// without declaring them.
/// </summary>
public class SpAm18TimerGameLogic : SpAm18TimerGameManager
{
    public  String num = "0";
    /// <summary>
    /// Win amount string from the last "MR" response. CheckIfWheelHasStop rounds it to two
    /// decimals, copies it to history and then empties it.
    /// </summary>
    String winAmt = "0";
    public SpAm18TimerBaseRotation innerWheel;
    public SpAm18TimerBaseRotation baseWheel;
    SpAm18TimerShowResults results;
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
    /// Balance read from "realchips" in "MR". It is held back and applied in CheckIfWheelHasStop
    /// unless a refresh balance is pending at that moment.
    /// </summary>
    double arrivedBalance;
    public Transform ballPosition;
    bool individualMaxFlag;
    bool totalMaxFlag;
    /// <summary>
    /// Bet-type codes stored with each bet and used by getnos to choose the covered numbers.
    /// OTHERBETS positions 1 to 6 cover nine-number groups, and the other codes cover the inside
    /// and group bets.
    /// </summary>
    const int OTHERBETS = 0;
    const int STRAIGHT = 1;
    const int SPLIT= 2;
    const int STREET = 3;
    const int CORNER = 4;
    const int FIVE=5;
    const int LINE=6;
    const int DOZEN=7;
    const int COLUMN=8;
    /// <summary>
    /// Clock value at which sendFlag is raised each round. At 54 it falls inside the closed phase,
    /// which starts when tot reaches 50.
    /// </summary>
    int deltatime = 54;
    public AudioClip clipSound;
    public AudioClip SpinSound;
    /// <summary>
    /// Full balance, split below into an integer part and a fraction; for example, 123.45 becomes
    /// dBalance 123 and fractdBalance 0.45.
    /// </summary>
    private double double_dBalance = 0;
    /// <summary>
    /// Integer part of the balance. Every local charge and refund is applied here, and labels show
    /// it added to fractdBalance.
    /// </summary>
    private double dBalance = 0;
    private double fractdBalance = 0;
    protected Vector3 baseBallPosition;
    private SpAm18TimerBallSpeedManager ballManager;
    /// <summary>
    /// Reset to zero on every call to CheckIfWheelHasStop.
    /// </summary>
    protected int numWheelStopMoving = 0;
    private int nInnerWheel = 0;
    /// <summary>
    /// True after a clear and at start. While it or bIsRebet is set, the send step sends the
    /// table's bets instead of clearing them.
    /// </summary>
    bool bIsInitbet = true;
    /// <summary>
    /// Set by Rebet so that the next send includes the restored bets. The send step clears it
    /// again.
    /// </summary>
    bool bIsRebet = false;
    /// <summary>
    /// True while the chips on the table were placed, and charged, in the current round.
    /// StartWheelRotation sets it false, and a new chip, a rebet or a double makes it true again
    /// after recharging last round's total.
    /// </summary>
    bool bIsnewBet = true;
    bool emptyflag = true;
    public bool bIsSpAm18TimerRoulette = false;
     GameObject pinkCircle;
    double minBetAmount = 2;
    System.Threading.Timer t;
    /// <summary>
    /// Seconds into the round cycle, as computed in FixedUpdate. It is built from whole seconds, so
    /// the exact equality tests against 0, 54 and 60 can match.
    /// </summary>
    float tot = 0;
    /// <summary>
    /// sendFlag is raised once per round and cleared by either send method; sentStatusFlag blocks a
    /// second raise until it is reset near the end of the cycle.
    /// </summary>
    bool sendSpin = false, sendFlag = false;
    bool sentStatusFlag = false;
    public Text TimerLabel;
    bool finalRotationFlag = false;
    /// <summary>
    /// Set when tot reaches Amtimervalue. The next FixedUpdate clears it and skips the send and
    /// end-of-round checks for that step.
    /// </summary>
    bool totInitFlag = false;
    /// <summary>
    /// True while the countdown is in its green or yellow phase; chip actions, clear, rebet and
    /// double check it through BetAcceptFlag.
    /// </summary>
    bool betAcceptFlag = false;

    string loadLevelLabel = "SpecialAmRoulette18Timer";

    /// <summary>
    /// True when last round's bets are on record and the rebet button is offered. New chips are
    /// refused until Rebet, a clear or a double resets it.
    /// </summary>
    bool bIsRebetNSpinOn = false;
    bool isWindowopend = false;
    /// <summary>
    /// Balance from a "refreshChips" event that arrives while a result is pending; it replaces
    /// arrivedBalance when the wheel stops.
    /// </summary>
    double tempDBalance;
    /// <summary>
    /// True while a refresh is pending; history, rules, clear, rebet and double refuse to act until
    /// it is cleared.
    /// </summary>
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    /// <summary>
    /// Refresh amount waiting to be accepted. Repeated events add to it, and stopBlinkRefresh adds
    /// it to the balance.
    /// </summary>
    double refreshAmt = 0;
    bool isRefreshTaken = false;
    public GameObject m_gRulesWindow;

    GameObject AlertBox, AlertLabel;
    public Text alert;



    //---------------Special Amer------------
     GameObject[] m_gDisableClick, m_gBetRegion;
     GameObject m_gHistory;
    public Text m_lBallPosLabel, m_lPlayLabel, m_lWonLabel, m_lNoLabel, m_lHandIDLabel;
    public string m_sBallPos, m_sWon, m_sHandID;
    /// <summary>
    /// flag marks that the history already has a row; count numbers the rows.
    /// </summary>
    int flag = 0, count = 0;
    /// <summary>
    /// Lets AppendPrevResult run only once per round; the "MR" handler resets it.
    /// </summary>
    bool clr= false;
    public GameObject m_gBalanceBet;
    
    public  Transform ChipbetPos;
    /// <summary>
    /// Records that the history or rules window hid the clear and double buttons, so that closing
    /// the window shows them again.
    /// </summary>
    bool isclearenable;

    /// <summary>
    /// Per-number stake ledger with indices 0 to 19. Each bet's amount is split evenly over the
    /// numbers getnos returns; for example, 30 on street position 2 adds 10 to indices 4, 5 and 6.
    /// </summary>
    double[] doublearrbets = new double[20];
    /// <summary>
    /// Cap on any single number's share in doublearrbets, checked when chips are added and when
    /// bets are doubled.
    /// </summary>
    double STRAIGHTMAX = 5000;
    double OUTSTRAIGHTMAX = 45000;
    public Button ButtonHistory;
    public Button ButtonRules;
    public bool isWheelRotating = false;

    /// <summary>
    /// Previous results, newest first; AppendPrevResult shows only the first five.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    public GameObject m_CUICamera;
    bool mrflag;

    public Text hid;
    public Transform ChipObj;
    /// <summary>
    /// Hand IDs already received in "MR". A repeat is handled as a network fault.
    /// </summary>
    LinkedList<string> handslist = new LinkedList<string>();
    public GameObject otherScript;
    BingoAtlas  bingoAtlas;

    public Text payoutforstraight, payoutforsplit, payoutforstreet, payoutforcorner, payoutfordozen, payoutforevenodd, payoutforsix, payoutforzerofivebets;
    /// <summary>
    /// Set when the wheel stops and cleared by "MR". After second 60 it decides whether a refresh
    /// is offered at once or stored for the pending result.
    /// </summary>
    bool refreshatend;
    public GameObject m_gUICam;
    int correction;
    /// <summary>
    /// Zeroes the stake ledger. It is called at start and whenever the table is cleared, so the
    /// ledger tracks only the chips currently placed.
    /// </summary>
    private void initmaxbets()
    {
        for (int a = 0; a < doublearrbets.Length; a++)
        {
            doublearrbets[a] = 0;
        }

    }
	
	/// <summary>
	/// Hash of the instance whose Start ran last. The "MR" handler ignores events that reach any
	/// other instance.
	/// </summary>
	private static int HashId = -1;
    //------------------Special--------------
    
	public void HistoryContent()
    {
        // Appends one row to each of the five history columns from m_sBallPos, totalBet, m_sWon,
        // count and m_sHandID, then empties the three strings so that a row is not written twice.
        // After the first row, flag is 1, so every later row is preceded by an extra line break.
        count++;
        if (flag != 0)
        {
            m_lBallPosLabel.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
            m_lHandIDLabel.text += "\n";
        }
        
        // double.Parse needs m_sBallPos set by DestFinalWheelPosition earlier in the same round.
        // Ball position 19 is written as "00".
        if (double.Parse(m_sBallPos) == 19)
        {
            m_lBallPosLabel.text += "\n00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }

        m_lPlayLabel.text += "\n" + totalBet.ToString();
        m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count.ToString();
        m_lHandIDLabel.text += "\n" + m_sHandID;
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;
        flag = 1;
    }
    public void ShowHistory()
    {
        // The history window is refused while a refresh is pending, so that the refresh has to be
        // accepted first.
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        // isWindowopend covers both windows, so an open rules window is closed first; rules and
        // history are never shown together.
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        // While a rebet is pending only the rebet button is visible, so that is the one hidden.
        // Otherwise clear and double are hidden and isclearenable remembers to restore them.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
        {
            if (clearButton.active)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                isclearenable = true;
            }
        }
    }
    public void HideHistory()
    {
        // Reverses ShowHistory. Clear and double come back only if ShowHistory hid them, so
        // buttons that were already hidden stay hidden.
        m_gHistory.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
        {
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                isclearenable = false;
            }
        }
        isWindowopend = false;
    }
    public void ShowRules()
    {
        // Same guard and button handling as ShowHistory, with the history window closed first if
        // it is open.
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (isWindowopend)
        {
            HideHistory();
        }
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
        {
            if (clearButton.active)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                isclearenable = true;
            }
        }
    }
    public void HideRules()
    {
        // Reverses ShowRules in the same way HideHistory reverses ShowHistory.
        m_gRulesWindow.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
        {
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                isclearenable = false;
            }
        }
        isWindowopend = false;
    }
	
    
    /// <summary>
    /// Returns only the integer part of the balance; the fraction in fractdBalance is left out.
    /// </summary>
    public double getDBalance()
    {
        return dBalance;
    }

    /// <summary>
    /// Order matters. The network manager must be found before sfxServer is read and the listener
    /// added, and tagged and named objects must be looked up before they are deactivated.
    /// </summary>
    protected override void Start()
    {
        //set to fixed resolution only
        try
        {
            // Any failure to set the resolution is swallowed, so setup carries on.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {
        }


        results = (SpAm18TimerShowResults)FindObjectOfType(typeof(SpAm18TimerShowResults));
        
        pinkCircle = GameObject.Find("pink_circle");
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

        sfxServer = networkManager.SfxServer;

        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        // Every extension response from the server now goes to OnGameMoveResponse until reset
        // removes the listener.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        // GameObject.Find returns only active objects, so the history window is looked up before
        // it is hidden.
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);

        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        // The starting ball position is kept so that StartWheelRotation can put the ball back
        // before each spin.
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<SpAm18TimerBallSpeedManager>();

        // Limit on the sum of all bets, checked in checkValidness, AddSFSBetObject,
        // CheckForOverrideBet and DoubleBet.
        maxTotalBetLimit = 1000000;

        bIsSpAm18TimerRoulette = true;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);

        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
		
		// Marks this instance as current for the "MR" check.
		HashId = this.GetHashCode();

        StartCoroutine(GetBalance());

        m_gRulesWindow.SetActive(false);

        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);

        try
        {
            // The alert objects are found here, before hideAlertBox deactivates the box, for the
            // same reason as the history window.
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception)
        {}

        hideAlertBox();
        initmaxbets();

        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
    }

    //---------------------------
    private void hideAlertBox()
    {
        // Empties both texts and hides the box. A message that was never auto-hidden stays up
        // until this runs.
        alert.text = string.Empty;
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = string.Empty;
    }
    private void showAlertBox(string msg, int type)
    {
        // Type 1 hides itself after two seconds through HideAlert. Any other type stays until
        // something hides or replaces it, as the network alerts do.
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
        // Hides whatever alert is showing after two seconds, even if a newer alert has replaced
        // the one that started this wait.
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }
    //---------------------------

    public void EnableClick()
    {
        // Turns the Button components under every "Disable" tagged object back on and reactivates
        // the bet regions. Both arrays were captured once in Start.
        foreach(GameObject g in m_gDisableClick){
            Component[] cc = g.GetComponentsInChildren<Button>();
            foreach(Button c in cc){
                c.enabled = true;
            }
        }
        foreach (GameObject g in m_gBetRegion)
        {
            g.SetActive(true);
        }
    }

    public void DisableClick()
    {
        // Mirror of EnableClick: buttons stay visible but stop responding, while bet regions are
        // deactivated.
        foreach (GameObject g in m_gDisableClick)
        {
            Component[] cc = g.GetComponentsInChildren<Button>();
            foreach (Button c in cc)
            {
                c.enabled = false;
            }
        }

        foreach (GameObject g in m_gBetRegion)
        {
            g.SetActive(false);
        }
    }
	
	IEnumerator GetBalance()
	{
        // After a 0.01 s wait, reads DRealChips from the network manager and splits it; for
        // example, 250.75 gives 250 and 0.75. The "{0:00.00}" format pads to two integer digits,
        // so 7.5 is shown as "07.50".
        float time = 0;
        yield return new WaitForSeconds(0.01f);
        time += Time.deltaTime;
      
            double_dBalance = networkManager.DRealChips;
            dBalance = (int)double_dBalance;
            fractdBalance = double_dBalance - dBalance;
        
        balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
	}


	/// <summary>
	/// Read-only view of betAcceptFlag, which FixedUpdate sets from the countdown phase.
	/// </summary>
	public bool BetAcceptFlag
    {
        get { return betAcceptFlag; }
    }




    void Update()
    {
        // The D key triggers a double only when the double button is shown, which is the case when
        // at least one chip is on the table.
        if (Input.GetKeyDown(KeyCode.D))
        {
            if (doubleButton.active)
            {
                DoubleBet();
            }

        }
    }

    /// <summary>
    /// Works out the gap between v and the current elapsed seconds plus getTimeValue, and adds it
    /// to networkManager.timeValue. For example, with v 60, elapsed 100 s and getTimeValue -45, the
    /// gap is 5. correction is zeroed afterwards so that FixedUpdate's sums don't add it again.
    /// </summary>
    private void setCorrection(int v)
    {
        correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue = networkManager.timeValue + correction;
        correction = 0;
    }

    void FixedUpdate()
    {
        // The whole round runs only while networkManager.waitFlag is set. Each step recomputes tot
        // from the stopwatch seconds and the network time value.
        if (networkManager.waitFlag)
        {
            int y = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            networkManager.setTimeValue(y);
            y = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            tot = y + networkManager.getTimeValue;
            // The connection is checked on every step; a dropped connection shows an alert and
            // reloads the login screen.
            checkNetWork();
            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            if (totInitFlag)
            {
                totInitFlag = false;
            }
            else
            {

                // Raises the send once per round. sentStatusFlag stays true until the end-of-round
                // branch clears it, so the remaining steps of second 54 don't send again.
                if (tot == (deltatime) && (sentStatusFlag == false))
                {
                    
                    sendFlag = true;
                    sentStatusFlag = true;
                    bIsWheelRotating = false;
                }
                
                if (tot == networkManager.Amtimervalue)
                {
                    try
                    {
                        totInitFlag = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // At second 0 the player is prompted; if chips from last round remain and rebet is
            // offered, the prompt asks for a rebet instead.
            if (tot == 0)
            {
                if (totalBet > 0 && rebetButton.active)
                {
                    ShowTweenLabel("Please click on Rebet button");
                }
                else
                {
                    ShowTweenLabel("Please Place The Bet");
                }
            }
            // Betting phase (totflag false). The remaining time 60 - tot chooses the colour: green
            // when more than 25 seconds remain (tot 0 to 34), yellow from 35 to 49, red from 50 to
            // 60.
            if (!networkManager.totflag)
            {
                if ((tot >= 0) && (tot <= 60))
                {
                    if ((60 - tot <= 25) && (60 - tot > 10))
                    {
                        if(!ButtonHistory.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if (60 - tot <= 10)
                    {
                        // betAcceptFlag is still true only on the first red step, so the previous
                        // result is appended and the result display cleared once when betting
                        // closes.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }

                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        // Open windows are closed when betting closes, because their buttons
                        // become non-interactable.
                        if(isWindowopend)
                        {
                            HideHistory();
                            HideRules();
                        }
                    }
                    else
                    {
                        if (!ButtonHistory.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.green;
                    }

                    // The ring empties as the round runs; for example, tot 15 gives a fill of 0.75
                    // and tot 45 gives 0.25.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - tot / 60;


                    // At second 60 the clock switches to the spin phase, and betting stays closed
                    // until the cycle wraps.
                    if (tot == 60)
                    {
                        networkManager.totflag = true;
                        betAcceptFlag = false;

                    }
                    TimerLabel.text = "Time Left: " + (60 - tot);



                }
            }
            else
            {
                // Spin phase: between 60 and Amtimervalue the timer ring and label are blanked.
                if (tot > 60 && tot <= networkManager.Amtimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                    
                }
                
                // Near the end of the cycle the send guard is reset for the next round and
                // checkNclearReBet clears the table if the balance can't cover last round's total.
                // If chips remain, rebet is offered.
                if (tot >= networkManager.Amtimervalue - 1)
                {
                    sentStatusFlag = false;
                   
                    checkNclearReBet();
                    if (totalBet > 0)
                    {
                        rebetButton.SetActive(true);
                        bIsRebetNSpinOn = true;
                    }
                    
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }

            }
            if (sendSpin)
            {
                try
                {
                    sendSpin = false;
                }
                catch (Exception)
                {
                }

            }
            // The send methods clear sendFlag, so this branch runs once per raise. Any exception
            // during the send is swallowed.
            if (sendFlag)
            {
                try
                {
                    // On a first bet or after a rebet, the current bets are sent, or an empty list
                    // if totalBet is 0. bIsRebet is cleared after a rebet; otherwise bIsInitbet is
                    // cleared when real bets go out.
                    if (bIsRebet || bIsInitbet)
                    {
                        if (bIsRebet)
                            bIsRebet = false;
                        else if (totalBet > 0)
                            bIsInitbet = false;
                        if (totalBet > 0)
                        {
                            SendBetDetails();
                        }


                        else
                        {
 
                            SendEmptyBetDetails();
                        }
                    }
                    else
                    {
 
                        // When neither flag is set, the table is cleared and an empty list is sent
                        // for this round.
                        ClearAllBetOnTable();
                         SendEmptyBetDetails();

                    }
                }
                catch (Exception)
                {
                }
            }
            // The C key clears the table, but only while the clear button is shown.
            if (Input.GetKeyDown(KeyCode.C))
            {
                if (clearButton.active)
                {
                    ClearAllBet();
                }
            }
        }
    }





    private void checkNetWork()
    {
        // Alert type 2 stays on screen, since only type 1 hides itself.
        if (!sfxServer.IsConnected)
        {
            showAlertBox("Please Wait Network is not Responding", 2);
            networkManager.reLoadLoginScreen();
        }
    }
    private void checkNetWork1()
    {
        // Same as checkNetWork without the connection test; it is used when an "MR" response can't
        // be read or repeats a hand ID.
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }

    void reLoadLoginScreen()
    {
        // Loads the scene at build index 0.
        ShowTweenLabel("ReLogin Again");
        Application.LoadLevel(0);
    }

    bool checkValidness(int bettype,string betpos, int minBet, int maxBet,double betAmt)
    {
        // Each failed check shows its own message, so several can appear for one click; the result
        // is false if any check fails.
        bool isValidBet = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            isValidBet = false;
        }
        
        // A zero or negative balance, or a chip larger than the balance, is refused here even
        // though AddSFSBetObject could trim the chip to fit.
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            isValidBet = false;
        }
        // The minimum applies to the spot's combined stake. For example, with minBet 10, nothing
        // on the spot and a chip of 5, 0 + 5 < 10 shows "Minimum Bet Amount is :10".
        if ((getBetAmtOnPos(bettype,betpos) + betAmt) < minBet)
        {
            if (dBalance < minBet)
            {
                ShowTweenLabel("Insufficient Balance To Place Bet");
            }
            else
            {
                ShowTweenLabel("Minimum Bet Amount is :" + minBet);
                
            }

            isValidBet = false;
        }
        // Only the stake already on the spot is compared with maxBet here; a chip that would push
        // it past the maximum is trimmed or refused later.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            isValidBet = false;
        }
        return isValidBet;
            
    }

    double getBetAmtOnPos(int bettype, string betPos)
    {
        // Sums every entry in allBets with the same type and position; it returns 0 when there is
        // none.
        double totalBetAmt = 0;
        SFSObject dummyObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            dummyObj = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == (string)dummyObj.GetUtfString(betPosition) && bettype== (int)dummyObj.GetInt(betType))
                totalBetAmt += dummyObj.GetDouble(betAmount);
        }
        return totalBetAmt;
    }
	
    bool checkNclearReBet()
    {
        // Returns true when the balance covers last round's total. Otherwise the table is cleared
        // (without a refund, since bIsnewBet is false after a spin) and the previous result is
        // appended.
        bool result = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            result = true;
        }
        return result;
    }

    //------------add sfs bet
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        // Chip placement: refused while rebet is pending or when any covered number would go over
        // STRAIGHTMAX; passes checkValidness; recharges last round's bets if they are still on the
        // table; trims the chip to the spot maximum and the balance; then either merges into an
        // existing spot or adds a new chip and SFS entry.
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        // getnos returns null for a type and position it doesn't map, so a chip must come from a
        // mapped spot.
        if (checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt))
        {
            ShowTweenLabel("Max straight bet is "+STRAIGHTMAX);
            return;
        }
        // A new chip while results are still animating clears them and moves the result into the
        // previous-results list first.
        if (results.isAnim)
        {
            results.ClearBet();
            AppendPrevResult();
        }

        winLabel.text = string.Empty;
        if (checkValidness(_betType,_betPos,_minBet,_maxBet,betAmt))
        {
            // The first chip after a spin recharges last round's total if it is affordable, so
            // those bets stay on and are charged again. Otherwise only prevBetTotal is dropped.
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
            
            double validBetAmt = betAmt;
            
            // The chip is trimmed to the spot maximum; for example, a 500 chip on a spot with
            // maxBet 300 places 300.
            if (validBetAmt > _maxBet)
            {
                validBetAmt = _maxBet;
                ShowTweenLabel("Max Bet Limit Reached!");
            }
                
            
            // A chip larger than the balance is trimmed to the whole balance, but only if the
            // spot's total would then exceed the minimum. For example, with a balance of 120,
            // nothing on the spot and minBet 2, 120 is placed.
            if (validBetAmt > dBalance)
            {
                if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet)
                    validBetAmt = dBalance;
                else
                {
                    ShowTweenLabel("Insufficient balance to play");
                    return;
                }
            }
             
            // CheckForOverrideBet returns true when it has either merged the chip into an existing
            // bet on this spot or refused it; only false leads to a new chip.
            if (!CheckForOverrideBet(_betPos, _betType, validBetAmt, _maxBet))
            {
                if ((totalBet + validBetAmt) > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                    return;
                   
                }

                totalBet += validBetAmt;
                if (totalBet > maxTotalBetLimit)
                {
                    // The chip is cut so that totalBet ends exactly at the table limit, and
                    // bIsTableMaxBetLimit then blocks merges on every spot.
                    validBetAmt = maxTotalBetLimit - (totalBet - (validBetAmt));
                    totalBet = maxTotalBetLimit;

                    
                    bIsTableMaxBetLimit = true;

                    ShowTweenLabel("Max Bet Limit Reached!");

                }
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                totalBetLabel.text = string.Empty + totalBet.ToString();

                // The stake is deducted locally straight away; the server's balance replaces it
                // when the wheel stops.
                dBalance -= validBetAmt;

                // The stake is spread over the covered numbers in the ledger, so the later
                // straight-maximum checks see it.
                int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                updateBetamounts(arrFillamt, validBetAmt);

              balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));


                // The chip is parented under the "BetRegion" object and centred on the clicked
                // collider, and its label shows the amount actually placed.
                Transform bet = (Transform)Instantiate(ChipObj);
                bet.parent = GameObject.Find("BetRegion").transform;
                bet.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                bet.position = _betCollider.bounds.center;
                bet.localEulerAngles = new Vector3(0, 0, 0);
                Text tempText = bet.GetComponentInChildren<Text>();
                tempText.text = validBetAmt.ToString();

                // allBetsInfo and allBets are appended together, so index i in each describes the
                // same bet; RemoveBet, CheckForOverrideBet and DoubleBet rely on this.
                allBetsInfo.Add(new betInfo(bet, _betCollider, _maxBet));

                SFSObject temp = new SFSObject();


                temp.PutInt(betType, _betType);
                temp.PutUtfString(betPosition, _betPos);
                temp.PutDouble(betAmount, validBetAmt);
                temp.PutInt(maxbetlimit, _maxBet);

                allBets.AddSFSObject(temp);

                if (!clearButton.active)
                {
                    clearButton.SetActive(true); doubleButton.SetActive(true);
                }

            }
        }
    }

    bool checkMaxBetForStraightBets(int[] betson,double betamt)
    {
        // Returns true when adding betamt, split evenly over the covered numbers, would push any
        // one of them past STRAIGHTMAX after rounding to two places. For example, a 1000 chip on a
        // street gives 333.33 each; a number already holding 4800 gives 4800 + 333.33 - 5000 =
        // 133.33 > 0, so the chip is refused.
        bool chkMaxBetFlag=false;
        double placeson = betson.Length;
        double amt = betamt/placeson;
        for(int u=0;u<betson.Length && chkMaxBetFlag==false;u++)
        {
            double val = Utils.getCustomRoundedNumber(doublearrbets[betson[u]], 2) + Utils.getCustomRoundedNumber(amt, 2) - STRAIGHTMAX;
            if (val > 0)
            {
                chkMaxBetFlag = true;
            }
        }
        return chkMaxBetFlag;
    }
    
    void updateBetamounts(int[] betson, double amt)
    {
        // Adds an even share of amt to each covered number; for example, 20 on a split adds 10 to
        // both numbers.
        double divamt = amt / betson.Length;
        for (int v = 0; v < betson.Length; v++)
        {
            doublearrbets[betson[v]] += divamt;
        }
    }

    bool CheckForOverrideBet(string _betPos,int _betType, double amt, int _maxBet)
    {
        // Finds the first bet with the same position and type. If it is already at maxBet or the
        // table limit is flagged, the chip is refused. Otherwise amt becomes the combined stake,
        // it is checked against the table and spot limits, and on success totalBet, balance,
        // ledger, chip label and SFS entry are updated in place.
        double tempAmt=0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempTot = totalBet;
        double holdAmount = 0;
        SFSObject dummy = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            dummy = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == (string)dummy.GetUtfString(betPosition) && _betType == (int)dummy.GetInt(betType))
            {
                if (dummy.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                        ShowTweenLabel("Max Bet Limit Reached!");
                    
                    return true;
                }
                
                double tempAmt1 = amt;
                holdAmount = dummy.GetDouble(betAmount);

                // From here on amt holds the combined stake; for example, 100 already on the spot
                // plus a 50 chip gives 150, which must stay within _maxBet.
                amt += dummy.GetDouble(betAmount);

                if (amt + tempTot > maxTotalBetLimit)
                {

                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                else if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                else if (amt > _maxBet)
                {

                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }


                
                    // tempAmt1 keeps the chip value alone, so totalBet and the balance move by the
                    // chip and not by the combined stake.
                    tempTot = tempTot + tempAmt1;
                    if (tempTot > maxTotalBetLimit)
                    {
                        if (!individualMaxFlag)
                        {
                            tempAmt = _maxBet - (totalBet);
                            amt = tempAmt + holdAmount;
                        }
                       ShowTweenLabel("amt"+ amt+ "TempAmt"+ tempAmt1 + "totalBet"+ totalBet+"holdAmount"+ holdAmount);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        totalMaxFlag = true;
                    }
                    
                    else
                    {
                        totalBet = tempTot;
                    }
                
                if (individualMaxFlag)
                {
                    dBalance -= tempAmt1;
                    int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arrFillamt, tempAmt1);
                }
                else if (totalMaxFlag)
                {
                    dBalance -= tempAmt;
                    int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arrFillamt, tempAmt);
                    amt = amt;
                }
                else
                {
                    dBalance -= tempAmt1;
                    int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(arrFillamt, tempAmt1);
                }
                balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
                totalBetLabel.text = string.Empty + totalBet.ToString();

                // The same index i reaches the chip in allBetsInfo because the two lists are kept
                // aligned.
                Transform bet = allBetsInfo[i].chipsPlaced;
                Text tempText = bet.GetComponentInChildren<Text>();
                tempText.text = amt.ToString();

                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                return true;
            }

        }
        return false;

    }
    //---------------sfs responses--------
    protected override void OnGameMoveResponse(BaseEvent evt)
    {

        // The command name picks the handler, and any other command is ignored. For "MR", only the
        // current instance on the expected scene acts.
        string cmd = (string)evt.Params["cmd"];
        ISFSObject resObj = (SFSObject)evt.Params["params"];

        switch (cmd)
        {


            case "MR":
                {
                    if (Application.loadedLevelName == loadLevelLabel && this.GetHashCode() == HashId)
                    {
                       
                        // The wheel is started before the result is read, so it spins even if
                        // reading fails; a failed read or destination goes to checkNetWork1.
                        StartWheelRotation();
                        string wresult = string.Empty;

                        try
                        {
                            wresult = resObj.GetUtfString("result");
                        }
                        catch(Exception)
                        {
                            checkNetWork1();
                        }
                        try
                        {
                            DestFinalWheelPosition(wresult, string.Empty, string.Empty);
                        }
                        catch (Exception)
                        {
                            checkNetWork1();
                        }
                        wresult = string.Empty;


                        // The win amount and balance are stored, not shown; CheckIfWheelHasStop
                        // applies them when the wheel stops.
                        winAmt = resObj.GetUtfString("winamount");
                        
                        // refreshatend false and mrflag true tell a "refreshChips" event that
                        // arrives later that a result is pending.
                        refreshatend = false;
                        mrflag = true;

                        arrivedBalance = double.Parse(resObj.GetUtfString("realchips"));

                        try
                        {
                            // A hand ID of "0" means no history row and a "-----" label at wheel
                            // stop. A hand ID already in handslist is handled as a network fault;
                            // new ones are added at the front.
                            string tempbid = resObj.GetUtfString("handid").Trim();
                            if (tempbid != "0".Trim())
                            {
                                m_sHandID = tempbid;
                                if (handslist.Contains(m_sHandID.Trim()))
                                {
                                    ShowTweenLabel("Network Disconnected");
                                    checkNetWork1();
                                    
                                    
                                }
                                else
                                {
                                    handslist.AddFirst(m_sHandID.Trim());
                                }

                            }
                            else
                            {
                                m_sHandID = "0".Trim();
                            }
                        }
                        catch (Exception) { }
                        // Pins the round clock to second 60 now that the result has arrived.
                        setCorrection(60);
                        sendSpin = true;
                    
                    }
                    // Allows the next AppendPrevResult to run, since a new result now exists.
                    clr = false;
                    break;
                }
            case "refreshChips":
                // The handling depends on the phase. At second 60 with a result pending, realchips
                // is stored for the wheel stop. From 51 to 59 the event is ignored. After 60, the
                // refresh is offered once the wheel has stopped, otherwise stored. Before 51 it is
                // offered at once.
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    if (tot == 60)
                    {
                        if (mrflag)
                        {
                            tempDBalance = resObj.GetDouble("realchips");
                            isRefreshChips = true;
                        }
                    }
                    else if (tot >= 51 && tot <= 60)
                    {

                    }
                    else if (tot > 60)
                    {
                        if (refreshatend)
                        {
                            isRefreshChips = true;
                            // The first event starts the blinking refresh button; later ones add
                            // to the same pending amount.
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = resObj.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception e)
                                { }

                            }
                            else
                            {
                                double temprefreshAmt = resObj.GetDouble("refreshAmount");
                                refreshAmt += temprefreshAmt;
                            }
                        }
                        else
                        {
                            if (mrflag)
                            {
                                tempDBalance = resObj.GetDouble("realchips");
                                isRefreshChips = true;
                            }
                        }
                    }
                    else
                    {
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = resObj.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                                isRefreshTaken = true;
                            }
                            catch (Exception e)
                            { }

                        }
                        else
                        {
                            double temprefreshAmt = resObj.GetDouble("refreshAmount");
                            refreshAmt += temprefreshAmt;
                        }
                    }
                }

                break;
        }
     }


    public override void SendBetDetails()
    {
        // Sends the "MD" extension request to the last joined room, with every bet under "MDOS" as
        // an object holding its type, position, amount and max limit.
        sendFlag = false;
        emptyflag = false;
        SFSObject dummy = new SFSObject();
        dummy.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", dummy, sfxServer.LastJoinedRoom));
        
    }
    public void SendEmptyBetDetails()
    {
        // Sends the same request with an empty "MDOS" array, so the server gets a message for
        // every round.
        sendFlag = false;
        emptyflag = true;
        SFSObject dummy = new SFSObject();
        dummy.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", dummy, sfxServer.LastJoinedRoom));
    }

    public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
    {
        // Only r1Pos is read. It sets the inner wheel result and the ball target and is kept for
        // the history row.
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos;
        r1Pos = string.Empty;
    }
    //-------------------Appending results-----------------


    void AppendPrevResult()
    {
        // Runs at most once per round because of clr. It puts results.previewsResult at the front
        // of pr, rebuilds the label from the first five entries, and empties the hand ID and win
        // labels.
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int c = 0;
            foreach (string d in pr)
            {
                if (c < 5)
                {
                    previousResultsLabel.text += d;
                }
                c++;
            }
            hid.text = string.Empty;
            winLabel.text = string.Empty;
            clr = true;
        }
    }

    //---------------------------------------------
    public override void StartWheelRotation()
    {
        // Puts the ball back at its starting pose, loops the spin sound, marks the wheel as
        // rotating and starts the ball and the base wheel.
        sendSpin = false;
        GetComponent<SpAm18TimerCloseCam>().m_bGetBallPos = false;
        SpAm18TimerBaseRotation.m_bkeepRotating = false;
        GetComponent<AudioSource>().clip = SpinSound;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;

        bIsWheelRotating = true;
        isWheelRotating = true;
        ballManager.OnBallAddVelocity();
       

        baseWheel.StartRotating();

        // Keeps this round's total so that a rebet, a double or the first new chip can recharge it
        // next round.
        prevBetTotal = totalBet;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        // Marks the table's chips as belonging to the round being spun, which changes how clear,
        // double and new chips charge the balance.
        bIsnewBet = false;
    }
    public void AddChip2()
    {

        // Selects chip 1 (value 2). The previously selected chip button is made clickable again
        // and set back to scale 1, and the new one is enlarged to 1.3 and made non-interactable so
        // it can't be selected twice. lastBetChip is a 1-based index into betChips; 0 means none
        // selected yet.
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 1;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip5()
    {

        // Same selection pattern as AddChip2 for chip 2 (value 5).
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 2;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip10()
    {

        // Same pattern for chip 3 (value 10), except that the selected chip is set to scale 1.
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 3;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1, 1, 1);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1, 1, 1);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip50()
    {

        // Same pattern for chip 4 (value 50).
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 4;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip100()
    {

        // Same pattern for chip 5 (value 100).
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 5;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip500()
    {

        // Same pattern for chip 6 (value 500).
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 6;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;


        }
        else
        {
            lastBetChip = 6;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip1k()
    {

        // Same pattern for chip 7 (value 1000).
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 7;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    public void AddChip3k()
    {
        // Same pattern for chip 8 (value 3000).
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1, 1, 1);
            lastBetChip = 8;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject temp1 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    protected override void ClearAllBetOnTable()
    {
        int betsCount = allBets.Size();

        int size = allBets.Size() - 1;

        // Removes entries from the end until the array is empty, so each removal takes the last
        // index.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(size);
            size = allBets.Size() - 1;
        }

        foreach (betInfo bInfo in allBetsInfo)
        {
            // Each chip object is destroyed and its collider re-enabled, so that spot can take a
            // bet again.
            Destroy(bInfo.chipsPlaced.gameObject);
            bInfo.betCollider.enabled = true;
        }

        allBetsInfo.Clear();
        // Only bets charged in the current round are refunded. After a spin, bIsnewBet is false
        // and the stake was already settled by the server's balance.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
        }
        // prevBetTotal keeps the cleared total, so a later first chip can recharge it if bIsnewBet
        // is false by then.
        prevBetTotal = totalBet;
        totalBet = 0;

        bIsTableMaxBetLimit = false;

        totalBetLabel.text = string.Empty;
        paidAmt.text = string.Empty;
        winLabel.text = string.Empty;

        results.ClearBet();
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        // Resets every round flag to the fresh-table state and zeroes the ledger.
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);
        initmaxbets();
        
    }

    public override void CheckIfWheelHasStop()
    {
        // With cnt at 0 the condition always holds, so every call runs the wrap-up: win rounded to
        // two decimals (for example 12.345 becomes 12.35), a history row when the hand ID isn't
        // "0", and the server balance split into integer part and fraction.
        numWheelStopMoving++;
        int cnt = 0;
        if (numWheelStopMoving >= cnt)
        {

            if (bIsSpAm18TimerRoulette)
                GetComponent<SpAm18TimerCloseCam>().SetCamPosition();

            numWheelStopMoving = 0;


            double tempWon = double.Parse(winAmt);
            
            winAmt = string.Empty + Math.Round(tempWon, 2)+ string.Empty;
            m_sWon = winAmt;
            
            if (!m_sHandID.Equals("0"))
            {
                winLabel.text = string.Empty + winAmt;
                hid.text = string.Empty + m_sHandID;
                HistoryContent();
            }
            else
            {
                winLabel.text = string.Empty;
                hid.text = "-----";
            }

            // A pending refresh balance (tempDBalance) takes precedence over the "MR" balance and
            // is used once.
            if (!isRefreshChips)
            {
                double_dBalance = arrivedBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = double_dBalance - dBalance;

            }
            else
            {
                double_dBalance = tempDBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = double_dBalance - dBalance;
             
                tempDBalance = 0;
                isRefreshChips = false;
            }
            balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
            if (allBetsInfo != null)
            {
                // Chips are hidden, not destroyed, and stay in allBetsInfo, so Rebet can show them
                // again.
                foreach (betInfo bInfo in allBetsInfo)
                {
                    bInfo.chipsPlaced.gameObject.SetActive(false);
                }

                totalBetLabel.text = string.Empty;
                

            }
            bIsWheelRotating = false;
            isWheelRotating = false;
            // Clearing mrflag and setting refreshatend means any later "refreshChips" event is
            // offered to the player instead of stored.
            mrflag = false;
            refreshatend = true;
            winAmt = string.Empty;
        }

    }

    public void ShowTweenLabel(string label)
    {
        // Every message uses the auto-hiding alert type.
        showAlertBox(label, 1);
    }

    public void ShowTweenLabel1(string label)
    {
        // Same as showAlertBox with type 1.
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }

    public void RemoveBet(int _betType, string _betPos)
    {
        // Removes the first bet that matches type and position: gives the stake back to the
        // ledger, totalBet and the balance, destroys the chip, then removes index i from both
        // aligned lists.
        SFSObject tempObj = new SFSObject();
        int count = 0;
        bool loop = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempObj = (SFSObject)allBets.GetSFSObject(i);
            if (tempObj.GetInt(betType) == _betType && tempObj.GetUtfString(betPosition) == _betPos)
            {


                // With no rebet pending the stake is simply refunded to the balance.
                if (!bIsRebetNSpinOn)
                {
                    double amt = tempObj.GetDouble(betAmount);
                    int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(arrFillamt, amt);

                    totalBet -= amt;
                    totalBetLabel.text = string.Empty + totalBet;

                    dBalance += amt;
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
                }
                else
                {
                    // With a rebet pending the removed stake is taken off the total. On the first
                    // change after a spin, the remaining total is charged to the balance and the
                    // table counts as the current round's bets.
                    double amt = tempObj.GetDouble(betAmount);
                    int[] arrFillamt = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(arrFillamt, amt);

                    totalBet -= amt;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance = dBalance - totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = string.Empty + totalBet;
                    prevBetTotal = totalBet;

                }
                balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);


                count = i;
                loop = true;
                break;
            }
        }
        if (loop)
        {
            allBets.RemoveElementAt(count);

            allBetsInfo.RemoveAt(count);

            // Removing any bet lifts the table-limit flag, so merges are allowed again.
            if (bIsTableMaxBetLimit)
                bIsTableMaxBetLimit = false;

        }
        try
        {
            // With no bets left the clear and double buttons are hidden.
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);

            }
        }
        catch (Exception e)
        {

        }

    }
    public void ClearAllBet()
    {
        // Refused while the wheel spins or a refresh is pending; otherwise it clears only while
        // betting is open.
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!bIsWheelRotating && BetAcceptFlag)
        {
            // The ledger is zeroed and the previous result appended before the chips are removed
            // and the stake refunded.
            initmaxbets();
            AppendPrevResult();
            ClearAllBetOnTable();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
    }

    void AnimateChipClear()
    {
        // Starts WaitAndClear, which clears the table after a zero-second wait, one frame later.
        StartCoroutine("WaitAndClear");

    }

    void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }

    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();

    }

    public void Rebet()
    {

        // Refused when betting is closed or a refresh is pending; it also does nothing while the
        // wheel spins.
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!bIsWheelRotating)
        {
            // totalBet still holds last round's total because chips are hidden, not cleared, at
            // wheel stop. For example, a balance of 500 with 120 on the table leaves 380 and shows
            // the chips again.
            if ((dBalance) - (totalBet) >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance+fractdBalance));

                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();
                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                foreach (betInfo bInfo in allBetsInfo)
                {
                    bInfo.chipsPlaced.gameObject.SetActive(true);
                }
                totalBetLabel.text = string.Empty + prevBetTotal;
                // The next send step will send these restored bets instead of clearing them.
                bIsRebet = true;
                winLabel.text = string.Empty;
            }
            else
            {
                // If the balance can't cover the rebet, the rebet button is hidden and ClearAllBet
                // is tried.
                ShowTweenLabel("Insufficient Balance");
                rebetButton.SetActive(false);
                ClearAllBet();
                return;
            }
        }
    }

    public bool isAnyBetReachedMaxBet()
    {
        // Returns true if doubling any bet would push it past its own maximum. For example, 200 on
        // a spot with max 300 gives 400 > 300, so the whole double is refused.
        bool flag = false;
        SFSObject dummy = new SFSObject();
        for (int i = 0; i < allBets.Size() && flag == false; i++)
        {
            dummy = (SFSObject)allBets.GetSFSObject(i);
            double tempAmt1 = dummy.GetDouble(betAmount);
            double tempAmt2 = 0+ dummy.GetInt(maxbetlimit);
            if (tempAmt1 + tempAmt1 > tempAmt2)
            {
                flag = true;
            }

        }
        return flag;


    }
    private bool isStriaghtPlayReached()
    {
        // Returns true only while doubling every number's ledger share keeps it within
        // STRAIGHTMAX; for example, a number holding 2600 gives 5200 > 5000 and returns false.
        bool falgstraight = true;
        for (int i = 0; i < doublearrbets.Length && falgstraight==true; i++)
        {
            if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
            {
                falgstraight = false;
            }
        }
        return falgstraight;
    }

    public void DoubleBet()
    {
        // The checks run in a fixed order: wheel spinning, betting closed, refresh pending, any
        // spot over its maximum, any number over the straight maximum, then the balance.
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
        else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        else if(isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
            return;
        }
        else if (!isStriaghtPlayReached())
        {
            ShowTweenLabel("Max Straight Bet Reached ");
            return;
        }
        else if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }

        if (!bIsWheelRotating && (dBalance) - (totalBet) >= 0 && BetAcceptFlag)
        {
            
            // Recharges last round's bets when doubling right after a spin.
            if (((dBalance) - (totalBet) >= 0) && (!bIsnewBet))
            {
                dBalance -= totalBet;
            }
            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;
            SFSObject dummy = new SFSObject();
            
            for (int i = 0; i < allBets.Size(); i++)
            {
                dummy = (SFSObject)allBets.GetSFSObject(i);
                double tempAmt = dummy.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {

                    return;
                }
                if (tempAmt == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    continue;
                }
                // A bet that would reach its maximum is topped up exactly to it. For example, 150
                // with max 300 adds 150 and becomes 300. Any other bet has its own amount added
                // again.
                if (tempAmt + tempAmt >= allBetsInfo[i].maxBet)
                {
                    double addAmt = allBetsInfo[i].maxBet - tempAmt;
                    totalBet += addAmt;
                    tempAmt = allBetsInfo[i].maxBet;
                    dBalance -= addAmt;

                    if (dBalance < 0)
                    {
                        return;
                    }
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));

                }
                else
                {
                    totalBet += tempAmt;
                    dBalance -= tempAmt;
                    if (dBalance < 0)
                    {
                        return;
                    }
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}",(dBalance + fractdBalance));
                    tempAmt += tempAmt;
                }
                // Past the table limit, the entry is cut back so that totalBet ends at the limit
                // and further merges are blocked.
                if (totalBet > maxTotalBetLimit)
                {
                    tempAmt = maxTotalBetLimit - (totalBet - (tempAmt));
                    totalBet = maxTotalBetLimit;

                    bIsTableMaxBetLimit = true;
                }
                totalBetLabel.text = string.Empty + totalBet.ToString();

                Text tempText = allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>();
                tempText.text = tempAmt.ToString();

                allBets.GetSFSObject(i).PutDouble(betAmount, tempAmt);

            }
            // The ledger shares are doubled together, to match the doubled bets.
            doubleStriaghtBets();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
        
    }

    void doubleStriaghtBets()
    {
        for (int n = 0; n < doublearrbets.Length; n++)
        {
            doublearrbets[n] = doublearrbets[n] * 2;
        }
    }

    public void RefreshChips()
    {
        // Accepts the pending refresh by ending the blinking and adding the amount.
        stopBlinkRefresh();
    }
    void strtBlinkRefresh()
    {
        // Shows the refresh button and starts the sprite-blinking coroutine by name, so
        // stopBlinkRefresh can stop it by the same name.
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }
    void stopBlinkRefresh()
    {
        // Adds refreshAmt to the balance and re-splits it. For example, 100 + 0.25 with a refresh
        // of 10.5 gives 110.75, stored as 110 and 0.75. The pending state is then cleared.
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
    IEnumerator blinkButton()
    {
        // Swaps the button sprite every 0.4 s. Between seconds 50 and 59 it accepts the refresh on
        // its own through stopBlinkRefresh, which stops this coroutine.
        float timer = 0;
        timer += Time.deltaTime;
        while(timer>0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
            if (tot >= 50 && tot < 60)
            {
                stopBlinkRefresh();
            }
        }
       
    }
    public void LevelSelect()
    {
        // Leaves the room, asks the server for chips, and removes the response listener so that
        // this object stops handling events.
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));

        reset();
    }
    private void reset()
    {
        // A new delegate for the same method on the same object compares equal to the one added in
        // Start, so the listener is removed.
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));

    }

    void clearBetamountsArray(int[] clearson, double betamt)
    {

        // Takes an even share of betamt off each covered number, skipping any number whose rounded
        // share is smaller than the rounded amount to remove. For example, removing 10 from a
        // split takes 5 from each.
        double divamt = (betamt / clearson.Length);
        for (int v = 0; v < clearson.Length; v++)
        {
            if (Math.Round(doublearrbets[clearson[v]]) >= Math.Round(divamt))
            {
                doublearrbets[clearson[v]] -= divamt;
            }
        }
    }
    
    /// <summary>
    /// Maps a bet type and position to the ledger indices it covers, or null for a type or position
    /// that isn't mapped. The results are used for both limit checks and ledger updates.
    /// </summary>
    public int[] getnos(int bettype,int betpos)
    {
        if (bettype == OTHERBETS)
        {
            switch (betpos)
            {
                // Position 1 gives 1, 3, 5, 7, 9, 12, 14, 16, 18.
                case 1:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                            if (k < 5)
                                arr[k] = (2 * k) + 1;
                            else
                                arr[k] = (2 * (k + 1));
                        }
                        return arr;
                       
                    }
                // Position 2 gives 2, 4, 6, 8, 10, 11, 13, 15, 17.
                case 2:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                            if (k < 5)
                                arr[k] = (2 * (k+1));
                            else
                                arr[k] = (2 * k)+1;
                        }
                        return arr;

                    }
                // Position 3 gives the even numbers 2 to 18.
                case 3:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                                arr[k] = (2 * (k + 1));
                        }
                        return arr;

                    }
                // Position 4 gives the odd numbers 1 to 17.
                case 4:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                            arr[k] = (2 * k) + 1;
                        }
                        return arr;

                    }
                // Positions 5 and 6 give 1 to 9 and 10 to 18.
                case 5:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                            arr[k] = k+1;
                        }
                        return arr;
                    }
                case 6:
                    {
                        int[] arr = new int[9];
                        for (int k = 0; k < 9; k++)
                        {
                            arr[k] = k + 10;
                        }
                        return arr;
                    }
                default:
                    return null;
            }

        }
        else if (bettype == STRAIGHT)
        {
            // A straight bet covers only its own position.
            int[] tmparr = new int[1];
            tmparr[0] = betpos;
            return tmparr;

        }
        else if (bettype == SPLIT)
        {
            int[] tmparr = new int[2];
            // ver groups positions in fives. Positions 1 to 5 pair n with n+3 (position 3 gives 7
            // and 10); 6 to 10 and 11 to 15 do the same from index 2 and index 3 (6 gives 2 and 5;
            // 11 gives 3 and 6). Positions 16 to 30 pair side by side: 16 gives 1 and 2, 17 gives
            // 4 and 5, 22 gives 2 and 3.
            int ver = (betpos - 1) / 5;
            switch (ver)
            {
                case 0:
                    tmparr[0] = 3 * betpos - 2;
                    tmparr[1] = 3 * betpos + 1;
                    break;
                case 1:
                    tmparr[0] = 3 * (betpos - 5) - 1;
                    tmparr[1] = 3 * (betpos - 5) + 2;
                    break;
                case 2:
                    tmparr[0] = 3 * (betpos - 10);
                    tmparr[1] = 3 * (betpos - 10) + 3;
                    break;
                case 3:
                case 4:
                case 5:
                    tmparr[0] = 3 * ((betpos - 16) % 6) + 1 + ((betpos - 16) / 6);
                    tmparr[1] = 3 * ((betpos - 16) % 6) + 2 + ((betpos - 16) / 6);
                    break;
                default:

                    break;
            }
            return tmparr;


        }
        else if (bettype == STREET)
        {
            int[] tmparr = new int[3];
            // A street covers three in a row; for example, position 2 gives 4, 5 and 6.
            tmparr[0] = 3 * betpos - 2;
            tmparr[1] = 3 * betpos - 1;
            tmparr[2] = 3 * betpos;
            return tmparr;
        }
        else if (bettype == CORNER)
        {
            int[] tmparr = new int[4];
            // Positions below 6 start the four-number block at 3n-2 (position 1 gives 1, 2, 4, 5);
            // later positions use (n+1) mod 6 (position 7 gives 5, 6, 8, 9).
            if (betpos < 6)
            {
                tmparr[0] = 3 * betpos - 2;
                tmparr[1] = 3 * betpos - 1;
                tmparr[2] = 3 * betpos + 1;
                tmparr[3] = 3 * betpos + 2;
            }
            else
            {
                tmparr[0] = 3 * ((betpos + 1) % 6) - 1;
                tmparr[1] = 3 * ((betpos + 1) % 6);
                tmparr[2] = 3 * ((betpos + 1) % 6) + 2;
                tmparr[3] = 3 * ((betpos + 1) % 6) + 3;
            }
            return tmparr;
        }
        else if (bettype == FIVE)
        {
            // These bets use indices 0 and 19 together with low numbers. Positions 1 to 5 are
            // pairs, 6 to 8 are triples and 9 covers 0, 19, 1, 2 and 3.
            switch (betpos)
            {
                case 1:
                    {
                        int[] tmparr = new int[2];
                        tmparr[0] = 0;
                        tmparr[1] = 19;
                        return tmparr;
                    }
                case 2:
                    {
                        int[] tmparr = new int[2];
                        tmparr[0] = 0;
                        tmparr[1] = 1;
                        return tmparr;

                    }
                case 3:
                    {
                        int[] tmparr = new int[2];
                        tmparr[0] = 0;
                        tmparr[1] = 2;
                        return tmparr;

                    }
                case 4:
                    {
                        int[] tmparr = new int[2];
                        tmparr[0] = 2;
                        tmparr[1] = 19;
                        return tmparr;


                    }
                case 5:
                    {
                        int[] tmparr = new int[2];
                        tmparr[0] = 3;
                        tmparr[1] = 19;
                        return tmparr;

                    }
                case 6:
                    {
                        int[] tmparr = new int[3];
                        tmparr[0] = 0;
                        tmparr[1] = 1;
                        tmparr[2] = 2;
                        return tmparr;

                    }
                case 7:
                    {
                        int[] tmparr = new int[3];
                        tmparr[0] = 0;
                        tmparr[1] = 19;
                        tmparr[2] = 2;
                        return tmparr;
                    }
                case 8:
                    {
                        int[] tmparr = new int[3];
                        tmparr[0] = 2;
                        tmparr[1] = 19;
                        tmparr[2] = 3;
                        return tmparr;

                    }
                case 9:
                    {
                        int[] tmparr = new int[5];
                        tmparr[0] = 0;
                        tmparr[1] = 19;
                        tmparr[2] = 1;
                        tmparr[3] = 2;
                        tmparr[4] = 3;
                        return tmparr;
                    }
                default:
                    return null;


            }
        }
        else if (bettype == LINE)
        {
            // A line covers six in a row; for example, position 1 gives 1 to 6 and position 5
            // gives 13 to 18.
            int[] tmparr = new int[6];
            tmparr[0] = 3 * betpos - 2;
            tmparr[1] = 3 * betpos - 1;
            tmparr[2] = 3 * betpos;
            tmparr[3] = 3 * betpos + 1;
            tmparr[4] = 3 * betpos + 2;
            tmparr[5] = 3 * betpos + 3;
            return tmparr;
        }
        else if (bettype == DOZEN)
        {
            // Dozens cover 1 to 6, 7 to 12 and 13 to 18.
            switch (betpos)
            {
                case 1:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {

                            tmparr[k] = k + 1;
                        }
                        return tmparr;
                    }
                case 2:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {
                            tmparr[k] = 6 + (k + 1);
                        }
                        return tmparr;

                    }
                case 3:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {
                            tmparr[k] = 12 + (k + 1);
                        }
                        return tmparr;

                    }
                default:
                    return null;

            }


        }
        else if (bettype == COLUMN)
        {
            // Columns step by three; position 1 gives 1, 4, 7, 10, 13, 16.
            switch (betpos)
            {
                case 1:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {
                            tmparr[k] = 3 * k + 1;
                        }
                        return tmparr;
                    }
                case 2:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {
                            tmparr[k] = 3 * k + 2;
                        }
                        return tmparr;
                    }
                case 3:
                    {
                        int[] tmparr = new int[6];
                        for (int k = 0; k < 6; k++)
                        {
                            tmparr[k] = 3 * k + 3;
                        }
                        return tmparr;
                    }
                default:
                    return null;

            }

        }
        else
        {
            return null;
        }
        
        
    }
    public override double BetAmt()
    {
        // The value of the selected chip, set by the AddChip methods.
        return betAmt;
    }
    public override bool BIsTableMaxBetLimit()
    {
        // True once a bet has been cut to fit the table limit; cleared by a clear or by removing
        // any bet.
        return bIsTableMaxBetLimit;
    }

    public override bool BIsWheelRotating()
    {
        // Set by StartWheelRotation and cleared at wheel stop or at the send second.
        return bIsWheelRotating;
    }
    


}
