/*
 * Runs one client's side of a timed American roulette table (pockets 0 to 37, with 37 shown as
 * "00") against a SmartFoxServer room extension. FixedUpdate turns a shared stopwatch plus a
 * server time offset into `tot`, the current second of a repeating cycle. Seconds 0 to 40 are the
 * betting window, and at second 37 the bet list goes out in an "MD" request. An "MR" reply carries
 * the result, win, balance and hand ID; it spins the wheel and snaps the clock to 40, and
 * CheckIfWheelHasStop later applies the balance and writes history. Each bet lives in three places
 * that must stay in step: `allBets` (sent to the server), `allBetsInfo` (the chip objects, at the
 * same indexes) and `doublearrbets` (stake per number).
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Core;
using System;
using System.Collections.Generic;
public class SpAmGameLogicMiniTimer : SpAmGameManagerMiniTimer
{
    /// <summary>
    /// Bet type codes. They match the betType value stored in each bet object and the cases of
    /// getnos.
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

    /// <summary>
    /// OnGameMoveResponse handles a reply only while the loaded scene has this name.
    /// </summary>
    private string loadLevelLabel = "SpecialAmRouletteMiniTimer";
    /// <summary>
    /// Full balance. It is split into an integer part dBalance (the cast to int truncates) and the
    /// remainder fractdBalance; for example, 250.75 becomes 250 and 0.75. Bets are only ever taken
    /// from dBalance, and every balance label shows the sum of the two parts.
    /// </summary>
    private double double_dBalance;
    private double dBalance;
    private double fractdBalance;

    public SpAmBaseRotationMiniTimer innerWheel;	//spins on top of base wheel	
    public SpAmBaseRotationMiniTimer baseWheel;

    SpAmShowResultsMiniTimer results;

    public string num = "0";
    private string winAmt = "0";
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
    /// Balance from the last "MR" reply. CheckIfWheelHasStop applies it when the wheel stops,
    /// unless a chip refresh is pending.
    /// </summary>
    double arrivedBalance = 0;
    public Transform ballPosition;
    /// <summary>
    /// Second of the cycle at which FixedUpdate raises sendFlag, so the table's bets are sent once
    /// per cycle.
    /// </summary>
    private int deltatime = 37;
    /// <summary>
    /// True while the table holds bets that were placed fresh this cycle (or none at all).
    /// FixedUpdate checks it with bIsRebet to decide whether to send the bets or clear the table
    /// and send an empty list.
    /// </summary>
    private bool bIsInitbet = true;
    private bool individualMaxFlag = false;
    private bool totalMaxFlag = false;
    public AudioClip clipSound;
    public AudioClip SpinSounds;

    protected Vector3 baseBallPosition;									//original position of the ball

    private SpAmBallSpeedManagerMiniTimer ballManager;
    /// <summary>
    /// Counts calls to CheckIfWheelHasStop and is reset to 0 each time its branch runs.
    /// </summary>
    protected int numWheelStopMoving;
    /// <summary>
    /// False from StartWheelRotation until the chips left on the table are charged again.
    /// ClearAllBetOnTable refunds totalBet only while this is true, and AddSFSBetObject, RemoveBet
    /// and DoubleBet re-debit the previous round's stake while it is false.
    /// </summary>
    private bool bIsnewBet = true;
    private int nInnerWheel;
    private bool bIsRebet = false;
    /// <summary>
    /// Set in Start. When true, CheckIfWheelHasStop also asks SpAmCloseCamMiniTimer to set the
    /// camera position.
    /// </summary>
    public bool bIsSpAmRoulette = false;
    GameObject pinkCircle;
    private System.Threading.Timer t;
    /// <summary>
    /// Current second of the cycle, computed on every FixedUpdate. It holds whole numbers only, so
    /// the == comparisons against integers work.
    /// </summary>
    private float tot = 0;
    private bool emptyflag = true;
    private bool sendSpin = false;
    private bool sendFlag = false;
    /// <summary>
    /// Stops sendFlag from being raised again on the many fixed steps that share tot 37. It is
    /// cleared near the end of the cycle.
    /// </summary>
    private bool sentStatusFlag = false;
    private double minBetAmount = 2;
    public Text TimerLabel;
    /// <summary>
    /// Set true by FixedUpdate when tot reaches Rouletteminitimervalue. On the next step the send
    /// and trigger checks are skipped once.
    /// </summary>
    private bool finalRotationFlag = false;
    private bool totInitFlag = false;
    /// <summary>
    /// True only while the timer is in its green or yellow phase. Clear, Rebet and Double all
    /// refuse to act while it is false.
    /// </summary>
    private bool betAcceptFlag = false;
    /// <summary>
    /// True when the cycle ended with last round's chips still on the table. New chips are refused
    /// until the player presses Rebet or clears the table.
    /// </summary>
    private bool bIsRebetNSpinOn = false;
    /// <summary>
    /// True while the history or rules window is open; only one of them is shown at a time.
    /// </summary>
    private bool isWindowopend;
    /// <summary>
    /// Balance carried in a refreshChips reply that arrived while a spin result was pending.
    /// CheckIfWheelHasStop uses it in place of arrivedBalance.
    /// </summary>
    private double tempDBalance;
    public bool isRefreshChips;
    public GameObject RefreshButton;
    /// <summary>
    /// Refresh amount waiting to be credited. Further refresh replies add to it until RefreshChips
    /// credits it.
    /// </summary>
    private double refreshAmt;

    public GameObject m_gRulesWindow;
    private GameObject AlertBox;
    private GameObject AlertLabel;
    public Text alert;

    /// <summary>
    /// Stake spread over each number, indexed 0 to 37. A bet covering n numbers adds amount/n to
    /// each of them, and the total is capped per number by STRAIGHTMAX.
    /// </summary>
    private double[] doublearrbets = new double[38];

    /// <summary>
    /// Per-number cap that checkMaxBetForStraightBets and isStriaghtPlayReached test against
    /// doublearrbets.
    /// </summary>
    private double STRAIGHTMAX = 5000;
    private double OUTSTRAIGHTMAX = 50000;
    private GameObject[] m_gDisableClick;
    private GameObject[] m_gBetRegion;
    private GameObject m_gHistory;
    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;
    public string m_sBallPos;
    public string m_sWon;
    public string m_sHandID;
    /// <summary>
    /// Zero until the first history row is written. After that, each new row is preceded by an
    /// extra newline.
    /// </summary>
    private int flag=0;
    /// <summary>
    /// Running row number shown in the history window.
    /// </summary>
    private int count=0;
    private bool isRefreshTaken = false;
    /// <summary>
    /// Static hash of the instance that last ran Start. Only that instance handles "MR", so a
    /// leftover instance from an earlier scene load does not also spin.
    /// </summary>
    private static int HashId = -1;
    /// <summary>
    /// Makes AppendPrevResult push each result only once. Every "MR" reply clears it again.
    /// </summary>
    private bool clr = false;
    public GameObject m_gBalanceBet;


    public Transform ChipbetPos;
    /// <summary>
    /// Remembers that a window hid the Clear and Double buttons, so that closing the window shows
    /// them again.
    /// </summary>
    private bool isclearenable = false;
    /// <summary>
    /// True from an "MR" reply until the wheel stops. A refreshChips reply in that span sets a
    /// pending balance instead of starting the refresh button.
    /// </summary>
    private bool mrflag = false;
    public Button ButtonHistory = null;
    public Button ButtonRules = null;
    public bool isWheelRotating = false;
    public GameObject m_CUICamera;

    public Text hid;

    /// <summary>
    /// Past results, newest first; AppendPrevResult shows the six newest. handslist keeps every
    /// hand ID seen, so that a repeated ID can be treated as a network fault.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    LinkedList<string> handslist = new LinkedList<string>();
    public Transform ChipObj;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    public Text payoutforzerofivebets;
    /// <summary>
    /// Set true when the wheel stops and cleared by "MR". After second 40, refresh replies start
    /// the refresh button only while it is true.
    /// </summary>
    private bool refreshatend = false;
    public GameObject m_gUICam;
    

    /// <summary>
    /// Adds one row to the five history columns. It is called from CheckIfWheelHasStop only when
    /// the hand ID is not "0". m_sBallPos must hold a number set by DestFinalWheelPosition, because
    /// double.Parse throws on the empty string this method leaves behind. The per-round strings are
    /// cleared at the end, so each result is written once.
    /// </summary>
    public void HistoryContent()
    {
        count=count+1;
        if(flag!=0)
        {
            m_lBallPosLabel.text+="\n";
            m_lPlayLabel.text+="\n";
            m_lWonLabel.text+="\n";
            m_lNoLabel.text+="\n";
            m_lHandIDLabel.text+="\n"; 
        }
        // Pocket 37 is shown as "00".
        if (double.Parse(m_sBallPos)==37)
        {
            m_lBallPosLabel.text += "\n00"; 
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }
        m_lPlayLabel.text += "\n" + totalBet.ToString(); 
        m_lWonLabel.text+= "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count.ToString(); 
        m_lHandIDLabel.text += "\n" + m_sHandID;

        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;
        flag=1;
	}

    /// <summary>
    /// Refused while a refresh is waiting to be accepted. Otherwise it closes the rules window if
    /// open, raises the UI camera's depth to 2 and hides the rebet button or the Clear/Double pair,
    /// whichever applies. HideHistory restores the same buttons.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if(isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;

        m_gHistory.SetActive(true); 
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // A pending rebet and visible Clear/Double buttons are handled as separate states, so only
        // the matching buttons are hidden.
        if (bIsRebetNSpinOn == true)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.activeSelf == true)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }

	/// <summary>
	/// Reverses ShowHistory. Clear and Double come back only if isclearenable records that
	/// ShowHistory hid them.
	/// </summary>
	public void HideHistory()
    {
        m_gHistory.SetActive(false); 
        if (bIsRebetNSpinOn == true)
        {
                rebetButton.SetActive(true);
        }
        else if (isclearenable == true)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend = false;
        m_CUICamera.GetComponent<Camera>().depth = 1;
       
    }

    /// <summary>
    /// Same flow as ShowHistory for the rules window. It also fills in the payout labels each time
    /// it opens.
    /// </summary>
    public void ShowRules()
    {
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
        updatePayoutsDetails();
        m_gRulesWindow.SetActive(true);

        m_CUICamera.GetComponent<Camera>().depth = 2;
        if (bIsRebetNSpinOn == true)
        {
            rebetButton.SetActive(false);
        }
        else if (clearButton.activeSelf == true)
        {
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }

    /// <summary>
    /// Reverses ShowRules in the same way HideHistory reverses ShowHistory.
    /// </summary>
    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);

        m_CUICamera.GetComponent<Camera>().depth = 1;
        if (bIsRebetNSpinOn == true)
        {
            rebetButton.SetActive(true);
        }
        else if (isclearenable == true)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend = false;
    }

    /// <summary>
    /// Returns only the integer part of the balance; fractdBalance is left out.
    /// </summary>
    public double getDBalance()
    {
        return dBalance;
    }

    /// <summary>
    /// Wires the scene together before any play. It finds the results display, the network manager
    /// and its server connection, and subscribes OnGameMoveResponse to extension replies. It then
    /// sets up the empty bet lists and records this instance in HashId. hideAlertBox dereferences
    /// the objects found by name, so the scene must contain active objects called AlertBox and
    /// AlertMsg.
    /// </summary>
    protected override void Start()
    {
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e) { }
        results = (SpAmShowResultsMiniTimer)UnityEngine.Object.FindObjectOfType(typeof(SpAmShowResultsMiniTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        // Subscribes to extension replies; reset removes this listener when the player leaves the
        // table.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        // Both tag lookups happen once here, so EnableClick and DisableClick act only on objects
        // that were active at start.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        // Home position of the ball, restored before each spin.
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<SpAmBallSpeedManagerMiniTimer>();
        // Table-wide cap on the sum of all bets in a round.
        maxTotalBetLimit = 1000000;
        bIsSpAmRoulette = true;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        HashId = this.GetHashCode();
        // Reads the balance after a short delay rather than in this frame.
        StartCoroutine(GetBalance());
        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);
        try
        {
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");

        }

        catch (Exception e) { }
        hideAlertBox();
        // Clears the per-number stakes.
        initmaxbets();
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
    }

    private void initmaxbets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = 0.0;
        }
    }

    private void hideAlertBox()
    {
        alert.text = string.Empty;
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = string.Empty;
    }

    /// <summary>
    /// Type 1 hides the alert after two seconds. Any other type leaves it up; the network alerts
    /// use type 2.
    /// </summary>
    private void showAlertBox(string msg, int type)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if(type==1)
        StartCoroutine(HideAlert());
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }

    /// <summary>
    /// Turns on every Button under the objects tagged Disable and shows the bet regions.
    /// DisableClick does the reverse.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject _gObj in m_gDisableClick)
        {
            Button[] _gBtns = _gObj.GetComponentsInChildren<Button>();
            foreach (Button _gbtn in _gBtns)
            {
                _gbtn.enabled = true;
            }
        }
        foreach (GameObject _gObj in m_gBetRegion)
        {
            _gObj.SetActive(true);
        }
    }

    public void DisableClick()
    {
        foreach (GameObject _gObj in m_gDisableClick)
        {
            Button[] _gBtns = _gObj.GetComponentsInChildren<Button>();
            foreach (Button _gbtn in _gBtns)
            {
                _gbtn.enabled = false;
            }
        }
        foreach (GameObject _gObj in m_gBetRegion)
        {
            _gObj.SetActive(false);
        }
    }
	
	/// <summary>
	/// Waits 0.01 s, then copies DRealChips from the network manager and splits it into integer and
	/// fraction. The format "{0:00.00}" pads to two integer digits, so 5.5 is shown as "05.50".
	/// </summary>
	IEnumerator GetBalance(){		
		float time = 0;
		yield return new WaitForSeconds(0.01f);
		time += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);	
	
	}
    public bool BetAcceptFlag
    {
        get { return betAcceptFlag; }
    }

    /// <summary>
    /// Pressing D doubles the bets, but only while the Double button is shown.
    /// </summary>
    void Update()
    {
        //-------------------DOUBLE---------
        if (Input.GetKeyDown(KeyCode.D) && doubleButton.activeSelf)
        {
            DoubleBet();
        }
    }
    int correction = 0;

    /// <summary>
    /// Finds the gap between v and the current cycle second (stopwatch seconds plus getTimeValue)
    /// and adds it to networkManager.timeValue. "MR" calls it with 40. For example, with 100 s on
    /// the stopwatch and getTimeValue at -62, the current second is 38, so 2 is added. correction
    /// is reset to 0 afterwards.
    /// </summary>
    void setCorrection(int v)
    {
        correction = v - (int)((NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        correction = 0;
    }
    /// <summary>
    /// Drives the whole round clock and runs only while networkManager.waitFlag is set. FixedUpdate
    /// runs many times per second, so the same tot is seen on several steps in a row.
    /// sentStatusFlag, totInitFlag and the betAcceptFlag test exist to turn those repeats into
    /// one-shot actions.
    /// </summary>
    protected void FixedUpdate()
    {
        if (networkManager.waitFlag)
        {

            // Passes the elapsed stopwatch seconds to the network manager. tot then adds the
            // server offset on top of the same count.
            int key = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            networkManager.setMiniTimerValue(key);

            key = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            tot = key + networkManager.getTimeValue;
            // Checks the connection on every step and sends the player back to login if it is
            // lost.
            checkNetWork();
            if (baseWheel.getFinalRotationFlag())
            {
                baseWheel.setFinalRotationFlag(false);
            }
            if (totInitFlag == true)
            {
                totInitFlag = false;
            }
            else
            {
                // Second 37: the bets are sent this step, once per cycle, and the wheel's rotating
                // flag is cleared.
                if (tot == deltatime && !sentStatusFlag)
                {
                    sendFlag = true;
                    sentStatusFlag = true;
                    bIsWheelRotating = false;
                }
                if (tot == networkManager.Rouletteminitimervalue)
                {
                    try
                    {
                        totInitFlag = true;
                    }
                    catch (Exception e) { }
                }
            }
            // At the start of a cycle, players with chips left from the last spin are asked to
            // press Rebet; everyone else is asked to place a bet.
            if (tot == 0)
            {
                if (totalBet > 0 && rebetButton.activeSelf)
                {
                    ShowTweenLabel("Please click on Rebet button");
                }
                else
                {
                    ShowTweenLabel("Please Place The Bet");
                }
            }
            if (!networkManager.totflag)
            {
                // Betting phase, driven by remaining = 40 - tot. More than 15 seconds left is
                // green, 6 to 15 is yellow, and 5 or fewer is red with betting closed. For
                // example, tot 30 leaves 10 (yellow) and tot 36 leaves 4 (red).
                if (tot >= 0 && tot <= 40)
                {
                    if ((40 - tot) <= 15 && ((40 - tot) > 5))
                    {
                       
                        if (!ButtonHistory.interactable)
                        { ButtonHistory.interactable = true; ButtonRules.interactable=true; }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if ((40 - tot) <= 5)
                    {
                        // betAcceptFlag is still true only on the first red step, so the previous
                        // result is archived and the result display cleared just once.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        // Both windows are closed, whichever one is open, because the history and
                        // rules buttons are disabled until the next cycle.
                        if (isWindowopend)
                        {
                            HideHistory();
                            HideRules();
                        }
                    }
                    else
                    {
                        if (!ButtonHistory.interactable)
                        { ButtonHistory.interactable = true; ButtonRules.interactable = true; }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.green;
                    }
                    // Drains the circle as time passes; at tot 10 the fill is 0.75.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - (tot / 40);

                    // At 40 the cycle moves into the spin phase, where the else branch below runs
                    // on later steps.
                    if (tot == 40)
                    {
                        networkManager.totflag = true;
                        betAcceptFlag = false;
                    }
                    TimerLabel.text = "Time Left: " + (40 - tot);
                }

            }
            else
            {
                // During the spin the indicator and the countdown text are blanked.
                if (tot > 40 && tot <= (networkManager.Rouletteminitimervalue))
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }

                // Near the end of the cycle the send flag is re-armed for the next round. If the
                // balance can no longer cover last round's stake, the table is cleared; otherwise
                // any remaining chips wait for the Rebet button. This block repeats on each step
                // while tot stays in range.
                if (tot >= (networkManager.Rouletteminitimervalue - 1))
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

            if (sendSpin == true)
            {
                try
                {
                    sendSpin = false;
                }
                catch (Exception e) { }
            }
            // Chooses what to send. Fresh bets (bIsInitbet) or an accepted rebet (bIsRebet) are
            // sent as they stand, or as an empty list if the table is empty. Chips left over from
            // the last spin and not rebet are cleared and an empty list is sent instead. Both send
            // methods clear sendFlag, so this runs once per cycle.
            if (sendFlag == true)
            {
                try
                {
                    if (bIsRebet == true || bIsInitbet == true)
                    {
                        // The rebet mark is used up by this send. bIsInitbet is cleared only when
                        // bets actually go out, so an empty round keeps it set.
                        if (bIsRebet == true)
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
                        ClearAllBetOnTable();
                        SendEmptyBetDetails();
                    }
                }
                catch (Exception e) { }
            }

            // Pressing C clears the table, but only while the Clear button is shown.
            if (Input.GetKeyDown(KeyCode.C) && clearButton.activeSelf)
            {
                ClearAllBet();
            }
        }
    }
    /// <summary>
    /// Shows a persistent alert and hands over to the network manager's login reload if the server
    /// connection has dropped. checkNetWork1 does the same without the check.
    /// </summary>
    private void checkNetWork()
    {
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
    /// <summary>
    /// Shows a short alert and loads the first scene in the build.
    /// </summary>
    private void reLoadLoginScreen()
    {

        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Runs every check and shows a message for each failure; all messages share one label, so the
    /// last failing check's text is what stays visible. The checks are: the table cap is already
    /// reached; the balance is zero or smaller than the chip; the stake at this position would
    /// still be under minBet; the stake is already at maxBet. For example, with minBet 10, nothing
    /// placed and a 5 chip, 5 &lt; 10 and it reports "Minimum Bet Amount is :10".
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool valid = true;

        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!");
            valid = false;
        }
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            valid = false;
        }

        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
            {
                ShowTweenLabel("Insufficient Balance To Place Bet");
            }
            else
            {
               
                ShowTweenLabel("Minimum Bet Amount is :" + minBet);
            }
            valid = false;

        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            valid = false;
        }
        return valid;


    }

    /// <summary>
    /// Adds up every bet in allBets with the same type and position string. CheckForOverrideBet
    /// merges repeats into one entry, so there is normally at most one match.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;
        SFSObject temp = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            temp = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == temp.GetUtfString(betPosition) && bettype == temp.GetInt(betType))
            {
                amt += temp.GetDouble(betAmount);
            }
        }
        return amt;
    }

    /// <summary>
    /// Returns true if the balance still covers last round's total. Otherwise it clears the table,
    /// archives the result and returns false.
    /// </summary>
    private bool checkNclearReBet()
    {
        bool isLegalBet = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            isLegalBet = true;
        }
        return isLegalBet;
    }

    /// <summary>
    /// Entry point for placing a chip. The steps are: refuse while a rebet is pending; test the
    /// per-number cap on the full chip; clear an animating result; run checkValidness; re-charge
    /// chips left from the last spin; clamp the chip to the position's max and the balance; then
    /// either merge into an existing bet at the same spot or create a new chip. _betPos must parse
    /// as an int, because getnos receives it as a number.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
        {
            ShowTweenLabel("Max straight bet is " + STRAIGHTMAX);
            return;
        }
        if (results.isAnim == true)
        {
            results.ClearBet();
            AppendPrevResult();
        }
        winLabel.text = string.Empty;
        if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
        {
            if (!bIsnewBet)
            {
                // The chips from the last spin become this round's stake again. With a previous
                // total of 50 and a balance of 200, the balance drops to 150 before the new chip
                // is added.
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

            double temp = betAmt;
            if (temp > _maxBet)
            {
                temp = _maxBet;
                ShowTweenLabel("Max Bet Limit Reached!");
            }
            // The re-charge just above can lower dBalance after checkValidness passed, so the chip
            // may still exceed it here. If the position plus the whole balance clears minBet, the
            // chip is cut to the balance.
            if(temp > dBalance)
            {
              if( getBetAmtOnPos(_betType,_betPos)+dBalance > _minBet)
              {
                  temp = dBalance;
              }
              else
              {
                  ShowTweenLabel("Insufficient balance to play");
                  return;
              }
            }
            // True means an existing bet at this spot was topped up or refused, so no new chip is
            // created.
            if (!CheckForOverrideBet(_betPos, _betType, temp, _maxBet))
            {
                if (totalBet + temp > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                    return;
                }
                totalBet += temp;
               
                if (totalBet > maxTotalBetLimit)
                {
                    temp = maxTotalBetLimit - (totalBet - temp);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    ShowTweenLabel("Max Bet Limit Reached!");
                  
                }
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                totalBetLabel.text = string.Empty + totalBet.ToString();
                dBalance -= temp;
                // Spreads the chip over the numbers the bet covers; a street chip of 30 adds 10 to
                // each of its three numbers.
                int[] betson = getnos(_betType, int.Parse(_betPos));
                updateBetamounts(betson, temp);
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);

                //ADDING CHIP TO TABLE
                Transform chipObj = (Transform)UnityEngine.Object.Instantiate(ChipObj);                //spawns a chip for that particular bet
                chipObj.parent = GameObject.Find("BetRegion").transform;
                chipObj.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                chipObj.position = _betCollider.bounds.center;                                      //sets chip object position to center of bounds of collider
                chipObj.localEulerAngles = new Vector3(0f, 0f, 0f);
                Text chipValue = chipObj.GetComponentInChildren<Text>();                               //sets the chip amount label to particular bet amount
                chipValue.text = temp.ToString();

                // allBetsInfo and allBets are appended together, so index i refers to the same bet
                // in both. RemoveBet, CheckForOverrideBet and DoubleBet rely on this.
                allBetsInfo.Add(new betInfo(chipObj, _betCollider, _maxBet));                       //adds betInfo object to list of placed bets. Each betInfo element represents a bet
                //ADDING BET TO THE BET LIST

                SFSObject bet = new SFSObject();                                                //creates new SFS object to send to server
                bet.PutInt(betType, _betType);                                                  //betType: 0- other,1- straight,2- split,3- street,4- corner,5- five,6- line,7- dozen,8- column
                bet.PutUtfString(betPosition, _betPos);                                         //_betPos: relative position of the chip based on type of bet
                bet.PutDouble(betAmount, temp);
                bet.PutInt(maxbetlimit, _maxBet);
                allBets.AddSFSObject(bet);                                                      //adds bet object to allBets SFSArray 

                //SHOW CLEAR ALL BUTTON
                if (!clearButton.activeSelf)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Splits betamt evenly over the covered numbers and reports whether any number, rounded to two
    /// decimals, would go past STRAIGHTMAX. For example, a 1000 split gives 500 each, and a number
    /// already at 4600 would reach 5100, so it returns true. betson must not be null, because its
    /// Length is read before the loop.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool isreached=false;
        double noofnos = betson.Length;
        double amt = betamt / noofnos;
       for(int i=0;i<betson.Length && !isreached;i++)
       {
         double temp=Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) +Utils.getCustomRoundedNumber( amt,2) - STRAIGHTMAX;
         if (temp > 0)
         {
             isreached = true;
         }
       }
       return isreached;

    }

    /// <summary>
    /// Adds an equal share of amt to each listed number in doublearrbets.
    /// </summary>
    private void updateBetamounts(int[] betson, double amt)
    {
        double divamt = amt / (betson.Length);
        for (int i = 0; i < betson.Length; i += 1)
        {
            doublearrbets[betson[i]] = doublearrbets[betson[i]] + divamt;
        }
    }
    /// <summary>
    /// Looks for a bet with the same position and type and, if found, adds amt to it instead of
    /// making a new chip. It refuses (returning true) when that bet is already at _maxBet, the
    /// table cap flag is set, or the new size would break the table or position limits. Otherwise
    /// it debits the balance, updates the per-number stakes, totalBet and the labels, and writes
    /// the new size into the chip text and the bet object. For example, 10 on straight 17 plus a 5
    /// chip (max 100, total 10) becomes 15, and the total becomes 15.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt,int _maxBet)
    {
        double amttoInvest = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double temptotalbet= totalBet;
        double holdAmount = 0;
        SFSObject temp = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            temp = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == temp.GetUtfString(betPosition) && _betType == temp.GetInt(betType))
            {
               
                // A bet already at its position max, or a table already at its cap, takes no more
                // chips.
                if((temp.GetDouble(betAmount)==_maxBet)||(bIsTableMaxBetLimit==true))
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;                                       
                }
                
                    
                double tempamttoadd = amt;
                holdAmount = temp.GetDouble(betAmount);
                amt += temp.GetDouble(betAmount);
                if (amt + temptotalbet > maxTotalBetLimit)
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
                // Adds only the new chip to the running total; the existing stake is already
                // counted in totalBet.
                temptotalbet = temptotalbet + tempamttoadd;
                if (temptotalbet > maxTotalBetLimit)
                {
                    if (individualMaxFlag == false)
                    {
                        amttoInvest = _maxBet - totalBet;
                        amt = amttoInvest + holdAmount;
                    }
                    ShowTweenLabel("amt" + amt + "TempAmt" + tempamttoadd + "totalBet" + totalBet + "holdAmount" + holdAmount);                                     
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
               else {
                    totalBet = temptotalbet;
                }
                if (individualMaxFlag == true)
                {
                    dBalance -= tempamttoadd;
                    int[] tbetson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(tbetson, tempamttoadd);
                }
                else if (totalMaxFlag == true)
                {
                    dBalance -= amttoInvest;
                    int[] tbetson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(tbetson, amttoInvest);
                }
                else
                {
                    dBalance -= tempamttoadd;
                    int[] tbetson = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(tbetson, tempamttoadd);
                }
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                totalBetLabel.text = string.Empty + totalBet.ToString();

                // Uses the same index i in allBetsInfo as in allBets, relying on the two lists
                // being appended and removed together.
                Transform chips = allBetsInfo[i].chipsPlaced;           //finds chip object in list of placed bets
                Text chipValue = chips.GetComponentInChildren<Text>();  //finds text object to update chip value in updated bet
                chipValue.text = amt.ToString();                        //displays updated bet value
                temp.PutDouble(betAmount, amt);                         //saves updated bet amount in the bet list
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles the two extension replies. "MR" is processed only by the instance recorded in HashId
    /// while its scene is loaded. It starts the spin, sets the landing pocket, stores the win and
    /// the balance to show after the stop, records the hand ID, and snaps the cycle clock to 40
    /// with setCorrection. "refreshChips" either queues a chip top-up behind the blinking refresh
    /// button or stores a new balance, depending on where the clock is.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject evtParams = (SFSObject)evt.Params["params"];
        switch(cmd)
        {case "MR":
            if(Application.loadedLevelName == loadLevelLabel && this.GetHashCode() == HashId)
            {
            	StartWheelRotation();
            	string r1Pos=string.Empty;
            	try
            	{
                	// If the result cannot be read, or the wheel cannot be set from it, the player
                	// is sent back through the network-failure path.
                	r1Pos = evtParams.GetUtfString("result");
            	}
            	catch (Exception e)
            	{
                	checkNetWork1();
            	}
				try
            	{
					DestFinalWheelPosition(r1Pos);
            	}
            	catch (Exception e)
            	{
                	checkNetWork1();
            	}
            	r1Pos = string.Empty;
                winAmt = evtParams.GetUtfString("winamount");
                mrflag=true;
                refreshatend = false;
                arrivedBalance = double.Parse(evtParams.GetUtfString("realchips"));
                try
                {
                    string handidv = evtParams.GetUtfString("handid").Trim();
                    // A hand ID of "0" means no play was recorded this round, so no history row is
                    // written. A hand ID that was already seen is treated as a network fault.
                    if (handidv != "0".Trim())
                    {
                        m_sHandID = handidv;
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
                catch (Exception e)
                {
                }

                // Sets the cycle to second 40, the point where the spin phase starts.
                setCorrection(40);
                sendSpin=true;
            }
            clr = false;
            break;

		case "refreshChips":
			if(Application.loadedLevelName == loadLevelLabel)
			{
                // At second 40, with a result pending, the refresh only replaces the balance that
                // will be shown when the wheel stops.
                if (tot == 40)
                {
                    if (mrflag)
                    {
                        tempDBalance = evtParams.GetDouble("realchips");
                        isRefreshChips = true;
                    }
                }
                else if(tot<36)
                {
                    isRefreshChips = true;
                    if (!isRefreshTaken)
                    {
                        try
                        {
                            refreshAmt = evtParams.GetDouble("refreshAmount");
                            strtBlinkRefresh();
                            isRefreshTaken = true;
                        }
                        catch (Exception e) { }
                    }
                    else
                    {
                        double t_refreshAmt = evtParams.GetDouble("refreshAmount");
                        refreshAmt = refreshAmt + t_refreshAmt;
                    }
                }
                else if (tot > 40)
                {
                    // After second 40, refreshatend is true only once the wheel has stopped. Until
                    // then, while a result is pending, the reply replaces the stored end-of-spin
                    // balance instead.
                    if (refreshatend)
                    {
                        isRefreshChips = true;
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = evtParams.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                                isRefreshTaken = true;
                            }
                            catch (Exception e) { }

                        }
                        else
                        {
                            double t_refreshAmt = evtParams.GetDouble("refreshAmount");
                            refreshAmt = refreshAmt + t_refreshAmt;
                        }
                    }
                    else if (mrflag)
                    {
                        tempDBalance = evtParams.GetDouble("realchips");
                        isRefreshChips = true;
                    }
                }
			}
            break;
        }
    }

    /// <summary>
    /// Sends the whole allBets array under the key "MDOS" in an "MD" request to the last joined
    /// room. Clearing sendFlag stops FixedUpdate from sending it again.
    /// </summary>
    public override void SendBetDetails()
    {
           sendFlag = false;
           emptyflag = false;
           SFSObject obj = new SFSObject();
           obj.PutSFSArray("MDOS", allBets);
           sfxServer.Send(new ExtensionRequest("MD", obj, sfxServer.LastJoinedRoom));
        
    }
    /// <summary>
    /// Same request as SendBetDetails but with an empty array, so the server still hears from this
    /// player in a round with no bets.
    /// </summary>
    public void SendEmptyBetDetails()
    {
       	sendFlag = false;
        emptyflag = true;
        SFSObject obj = new SFSObject();
        obj.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", obj, sfxServer.LastJoinedRoom));
    }
    /// <summary>
    /// Parses the pocket number (0 to 37), gives it to the inner wheel and the ball manager as
    /// their stopping point, and keeps it as a string for the history row.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")					//called when result is received for all wheel objects
    {

        nInnerWheel = int.Parse(r1Pos);


        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos; 
        r1Pos=string.Empty;
    }

    /// <summary>
    /// Runs at most once per result, because clr stays true until the next "MR". It pushes the
    /// results display's last value to the front of pr and rebuilds the label from the six newest
    /// entries, joined with no separator. It also blanks the hand ID and win labels.
    /// </summary>
    private void AppendPrevResult()
    {
        if(clr == false)
        {
            pr.AddFirst(results.previewsResult);
            previousResultsLabel.text = string.Empty;
            int cnt = 0;
            foreach (string prString in pr)
            {
                if (cnt < 6)
                {
                    previousResultsLabel.text += prString;
                }
                cnt++;
            }
            hid.text = string.Empty;
            winLabel.text = string.Empty;
            clr = true;
        }
    }

    /// <summary>
    /// Starts the spin sound on loop, resets the ball and gives it its push, and starts the base
    /// wheel. It saves totalBet as prevBetTotal and sets bIsnewBet false, so the chips on the table
    /// count as spent until they are charged again.
    /// </summary>
    public override void StartWheelRotation()
    {
        sendSpin = false;
        GetComponent<SpAmCloseCamMiniTimer>().m_bGetBallPos = false;
        SpAmBaseRotationMiniTimer.m_bkeepRotating = false;
        GetComponent<AudioSource>().clip = SpinSounds;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        ballPosition.position = baseBallPosition;							//resets ball position
        ballPosition.rotation = Quaternion.identity;
        bIsWheelRotating = true;
        isWheelRotating = true;
        ballManager.OnBallAddVelocity();									//adds velocity to ball container for 0.5 sec
        baseWheel.StartRotating();											//start spinning wheel
        prevBetTotal = totalBet;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        bIsnewBet = false;
    }

    /// <summary>
    /// Selects chip value 2 as slot 1 of betChips (lastBetChip is 1-based, and 0 means nothing is
    /// selected yet). The previous chip goes back to normal size and becomes clickable again; the
    /// new one is enlarged to 1.3 and made non-interactable so it shows as selected.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 1;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }


    }
    /// <summary>
    /// Selects chip value 5 as slot 2, with the same swap as AddChip2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 2;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }

    }

    /// <summary>
    /// Selects chip value 10 as slot 3, with the same swap as AddChip2.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 3;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }

    }
    /// <summary>
    /// Selects chip value 50 as slot 4, with the same swap as AddChip2.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 4;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }

    }

    /// <summary>
    /// Selects chip value 100 as slot 5, with the same swap as AddChip2.
    /// </summary>
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 5;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Selects chip value 500 as slot 6, with the same swap as AddChip2.
    /// </summary>
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 6;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }

    }

    /// <summary>
    /// Selects chip value 1000 as slot 7, with the same swap as AddChip2.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 7;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }

    }

    /// <summary>
    /// Selects chip value 3000 as slot 8, with the same swap as AddChip2.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            lastBetChip = 8;
            chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject chipBut = GameObject.Find(betChips[lastBetChip - 1].name);
            chipBut.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Empties the table and resets every round flag. Bets are removed from allBets one at a time
    /// from the end, the chip objects are destroyed and their colliders re-enabled, and the
    /// per-number stakes are zeroed. The stake goes back to the balance only if it was charged this
    /// round (bIsnewBet). prevBetTotal is set to the total before it is zeroed.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int no = allBets.Size();
        int index = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(index);
            index = allBets.Size() - 1;
        }

        foreach (betInfo _bet in allBetsInfo)
        {
            Destroy(_bet.chipsPlaced.gameObject);       //destroys chip object
            _bet.betCollider.enabled = true;            //enable collider on chip, since it is disabled when placed
        }
        allBetsInfo.Clear();                            //clears bet info	
        // After a spin, bIsnewBet is false and the stake already went to the server, so nothing is
        // refunded.
        if (bIsnewBet)
        {
            dBalance += totalBet;						//returns the total bet to the balance
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
        }
        prevBetTotal = totalBet;	//save current bet total to prevousBetTotal(used for rebetting)
        totalBet = 0;				//resets total bet amt to 0
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = string.Empty;
        paidAmt.text = string.Empty;
        winLabel.text = string.Empty;
        results.ClearBet();
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);
        initmaxbets();
    }

    /// <summary>
    /// Called when a wheel stops. Because checkAmt is 0 and the counter is only ever incremented or
    /// reset to 0, the branch runs on every call. It shows the rounded win and hand ID, writes a
    /// history row for real hands, applies either the result balance or a refreshed one, and hides
    /// (rather than destroys) the chips so Rebet can show them again.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        numWheelStopMoving++;
        int checkAmt = 0;
        if (numWheelStopMoving >= checkAmt)
        {
            if (bIsSpAmRoulette)
            {
                GetComponent<SpAmCloseCamMiniTimer>().SetCamPosition();
            }
            numWheelStopMoving = 0;

            double winAmtPerBet = double.Parse(winAmt);
            // Rounds the win to two decimals for display, so "25.4567" becomes "25.46".
            winAmt = (string.Empty) + (System.Math.Round(winAmtPerBet, 2));
            m_sWon = winAmt;
            if (!m_sHandID.Equals("0"))
            {
                winLabel.text = string.Empty + winAmt;								//displays win amount only
                hid.text = string.Empty + m_sHandID;
                HistoryContent();
            }
            else
            {
                winLabel.text = (string.Empty);
                hid.text = "-----";
            }
            // A refresh that arrived during the spin takes priority over the balance from "MR" and
            // is used up here.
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
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
            if (allBetsInfo != null)
            {
                foreach (betInfo _bet in allBetsInfo)
                {
                    _bet.chipsPlaced.gameObject.SetActive(false);       //hides chips on the table to display neatly
                }

                totalBetLabel.text = string.Empty;
            }
            bIsWheelRotating = false;
            isWheelRotating = false;
            mrflag = false;
            // From now until the next "MR", refresh replies go to the blinking button.
            refreshatend = true;
            winAmt = string.Empty;
        }

    }

    /// <summary>
    /// Shows a message in the alert box that hides itself after two seconds.
    /// </summary>
    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
    }

    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }

    /// <summary>
    /// Removes the first bet matching the type and position, together with its chip at the same
    /// index in allBetsInfo, and takes its share out of doublearrbets. In the normal case the stake
    /// is refunded. If a rebet is pending and the chips have not been charged again, the remaining
    /// total is debited as this round's stake instead, as in AddSFSBetObject. Clear and Double are
    /// hidden once the table is empty.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        SFSObject temp = new SFSObject();
        int i = 0;
        bool flag = false;
        for (int a = 0; a < allBets.Size(); a += 1)
        {
            temp = (SFSObject)allBets.GetSFSObject(a);
            if (temp.GetInt(betType) == _betType && temp.GetUtfString(betPosition) == _betPos)
            {
                if (bIsRebetNSpinOn == false)
                {
                    double tempbetAmt = temp.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), tempbetAmt);
                    totalBet -= tempbetAmt;
                    totalBetLabel.text = string.Empty + totalBet;							//updts total bet label
                    dBalance += tempbetAmt;
                    balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                }
                else
                {
                    double tempbetAmt = temp.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), tempbetAmt);
                    totalBet -= tempbetAmt;
                    // Removing one chip ends the pending rebet; the chips that stay are charged as
                    // this round's stake.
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

                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                Destroy(allBetsInfo[a].chipsPlaced.gameObject);			//destroys chip object
                i = a;													//i = current loop index
                flag = true;												//bool flag to trigger removal of bet (used to create this loop to find current the bet removed)
                break;
            }
        }
        if (flag)
        {
            allBets.RemoveElementAt(i);								//removes bet from allbets object	
            allBetsInfo.RemoveAt(i);								//removes bet from allbetsinfo object  
            if (bIsTableMaxBetLimit == true)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception e) { }

    }

    /// <summary>
    /// Clears the table only during the betting window, and not while the wheel spins or a refresh
    /// is waiting. It archives the last result first so the result label moves into history.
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
        if (!bIsWheelRotating &&  BetAcceptFlag == true)
        {
            initmaxbets();
            AppendPrevResult();

            ClearAllBetOnTable();

        }
        else if (BetAcceptFlag == false)
        {
            ShowTweenLabel("No More Play Please");
        }
    }

    /// <summary>
    /// Runs ClearAllBetOnTable through a coroutine started by name, so the clear happens after a
    /// yield instead of in this call.
    /// </summary>
    private void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    private void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }

    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Puts last round's chips back into play. totalBet still holds that round's total, so it is
    /// debited again. The hidden chips are shown, and bIsRebet makes FixedUpdate send them at
    /// second 37. If the balance is short, it falls back to ClearAllBet.
    /// </summary>
    public void Rebet()
    {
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
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();
                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                foreach (betInfo _bet in allBetsInfo)
                {
                    _bet.chipsPlaced.gameObject.SetActive(true);       //shows the chips on the table again
                }
                totalBetLabel.text = string.Empty + prevBetTotal;
                bIsRebet = true;
                winLabel.text = string.Empty;
            }
            else
            {
                ShowTweenLabel("Insufficient Balance");
                rebetButton.SetActive(false);
                ClearAllBet();
                return;
            }
        }
    }


    /// <summary>
    /// Returns true if doubling any single bet would take it over that bet's own limit. DoubleBet
    /// refuses the whole operation in that case; for example, 60 against a max of 100 gives 120.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        SFSObject temp = new SFSObject();
        bool maxreached = false;
        for (int i = 0; i < allBets.Size() && !maxreached; i++)
        {
            temp = (SFSObject)allBets.GetSFSObject(i);
            double tob = temp.GetDouble(betAmount);
            double mxi = 0 + temp.GetInt(maxbetlimit);
            if (tob + tob > mxi)
            {
                maxreached = true;
            }
        }
        return maxreached;
    }

    /// <summary>
    /// Returns true while every number's stake, doubled, stays within STRAIGHTMAX. DoubleBet stops
    /// when this returns false.
    /// </summary>
    private bool isStriaghtPlayReached()
    {
        bool isclear = true;
        for (int i = 0; i < doublearrbets.Length && isclear; i++)
        {
            if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
            {
                isclear = false;
            }
        }
        return isclear;
    }
    /// <summary>
    /// Doubles every bet on the table after a chain of guards: not spinning, betting open, no
    /// refresh pending, no bet or number over its limit, and the table cap. Chips left from the
    /// last spin must be charged again, so they need twice the total in balance; fresh bets need
    /// only the total once more. For example, 40 carried over with a balance of 70 needs 80 and is
    /// refused. A bet whose double exactly reaches its max is set to the max; 50 with max 100 adds
    /// 50.
    /// </summary>
    public void DoubleBet()
    {
        if(isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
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
        if (isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
            return;
        }
        if (!isStriaghtPlayReached())
        {
            ShowTweenLabel("Max Straight Bet Reached ");
            return;
        }
        if (totalBet + totalBet > maxTotalBetLimit)
        {
            ShowTweenLabel("Spot play Reached MaxBet ");
            return;
        }
        if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }
        // The guards above already ensure the balance covers the increase, so this test matches
        // the same state.
        if (!bIsWheelRotating && (dBalance - totalBet >= 0 && BetAcceptFlag))
        {

           
            // Charges last round's stake first, in the same way AddSFSBetObject does.
            if (dBalance - totalBet >= 0 && !bIsnewBet)
            {
                dBalance -= totalBet;
            }
            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;
            SFSObject temp = new SFSObject();
            for (int i = 0; i < allBets.Size(); i += 1)		//find all bets and doubles bet amount
            {
                temp = (SFSObject)allBets.GetSFSObject(i);
                double tempBetAmt = temp.GetDouble(betAmount);
               
                
                if (totalBet >= maxTotalBetLimit)
                {
                    return;
                }
                if (tempBetAmt == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                }

                else
                {
                    double tempbetamt = tempBetAmt;
                    if ((tempBetAmt + tempBetAmt) >= allBetsInfo[i].maxBet)
                    {
                        tempbetamt = allBetsInfo[i].maxBet - tempBetAmt;
                        totalBet = totalBet + tempbetamt;
                        tempBetAmt = allBetsInfo[i].maxBet;
                        dBalance -= tempbetamt;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                        
                    }
                    else
                    {
                        totalBet += tempBetAmt;
                        dBalance -= tempBetAmt;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
                        tempBetAmt += tempBetAmt;
                    }
                    

                    if (totalBet > maxTotalBetLimit)
                    {
                        tempBetAmt = maxTotalBetLimit - (totalBet - tempBetAmt);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;

                    }
                    totalBetLabel.text = string.Empty + totalBet.ToString();			//updts total bet label
                    Text chipValue = allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>();
                    chipValue.text = tempBetAmt.ToString();
                    allBets.GetSFSObject(i).PutDouble(betAmount, tempBetAmt);				//updates values in bet amounts
                }
            }
            // Keeps the per-number stakes in line with the doubled bets.
            doubleStriaghtBets();
        }
        else if (BetAcceptFlag == false)
        {
            ShowTweenLabel("No More Play Please");
        }

    }

    private void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = doublearrbets[i] * 2;
        }
    }

    /// <summary>
    /// Called when the player accepts a refresh. It stops the blinking button and credits the
    /// queued amount.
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
    /// Credits refreshAmt and splits the balance again; 120 plus 0.5 plus a refresh of 30 becomes
    /// 150 and 0.5. It also clears isRefreshChips and isRefreshTaken, so the next refresh reply
    /// starts a new queue.
    /// </summary>
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0;
        double_dBalance = dBalance + fractdBalance;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance + fractdBalance);
        isRefreshTaken = false;

    }

    /// <summary>
    /// Switches the refresh button between two atlas sprites every 0.4 s. The loop ends when
    /// stopBlinkRefresh stops the coroutine. That happens either when the player accepts, or here
    /// when tot reaches 35 to 39, which credits the amount before betting closes.
    /// </summary>
    private IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;

        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(.4f);
            if (tot >= 35 && tot < 40)
            {
                stopBlinkRefresh();
            }
        }

    }
    /// <summary>
    /// Leaves the room, asks the server for the chip balance, and removes this object's reply
    /// listener.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());                         //sends a leave room request
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject())); //sends a getchips request
        reset();
    }
    private void reset()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

    }

    /// <summary>
    /// Reverses updateBetamounts for a removed bet, taking betamt/n from each number; a 20 corner
    /// takes 5 from each of its four numbers. A number is reduced only when its rounded stake is at
    /// least the rounded share.
    /// </summary>
    void clearBetamountsArray(int[] clearson,double betamt)
    {
        double divamt = betamt/clearson.Length;
        for (int i = 0; i < clearson.Length; i += 1)
        {
            if(Math.Round(doublearrbets[clearson[i]])>=Math.Round(divamt))
            {
                doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - divamt;
            }
        }
    }
   
    /// <summary>
    /// Fills the rules window with each payout from WheelGamesPayoutDetails multiplied by 10.
    /// </summary>
    void updatePayoutsDetails()
    {
        int multiplier = 10;
        payoutforstraight.text = string.Empty + WheelGamesPayoutDetails.getStraightBet() * multiplier;
        payoutforsplit.text = string.Empty + WheelGamesPayoutDetails.getSplitBet() * multiplier;
        payoutforstreet.text = string.Empty + WheelGamesPayoutDetails.getStreetBet() * multiplier;
        payoutforcorner.text = string.Empty + WheelGamesPayoutDetails.getCarnorBet() * multiplier;
        payoutfordozen.text = string.Empty + WheelGamesPayoutDetails.getDozenBet() * multiplier;
        payoutforevenodd.text = string.Empty + WheelGamesPayoutDetails.getEvenoddBet() * multiplier;
        payoutforsix.text = string.Empty + WheelGamesPayoutDetails.getSixBet() * multiplier;
        payoutforzerofivebets.text = string.Empty + WheelGamesPayoutDetails.getDoublezeroonerowBet() * multiplier;
    }

  /// <summary>
  /// Maps a bet type and position to the pockets it covers (0 to 37, with 37 shown as "00").
  /// updateBetamounts, clearBetamountsArray and the straight-max checks all use the result. Pairs
  /// not handled here return null, and callers read Length directly, so only positions the table
  /// produces may be passed in.
  /// </summary>
  public int[] getnos(int bettype, int betpos)
  {
     
      // bettype
            //0-other bets
            //1-straight
            //2-split
            //3-street
            //4-corner
            //5-five
            //6-line
            //7-dozen
            //8-column
      switch (bettype)
            {
                case 0://other bets
                    // Position 1 gives 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36, the red
                    // numbers of the standard wheel, and position 2 gives the other 18 of 1 to 36.
                    // Positions 3 and 4 give the evens and odds, 5 gives 1 to 18, and 6 gives 19
                    // to 36.
                    switch (betpos)
                    {
                        case 1:
                            int[] numbers01 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                    numbers01[i] = 2 * i + 1;
                                else
                                    numbers01[i] = 2 * (i + 1);
                            }
                            return numbers01;
                        case 2:
                            int[] numbers02 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                    numbers02[i] = 2 * (i + 1);
                                else
                                    numbers02[i] = 2 * i + 1;
                            }
                            return numbers02;
                        case 3:
                            int[] numbers03 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                numbers03[i] = 2 * (i + 1);
                            }
                            return numbers03;
                        case 4:
                            int[] numbers04 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                numbers04[i] = 2 * i + 1;
                            }
                            return numbers04;
                        case 5:
                            int[] numbers05 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                numbers05[i] = i + 1;
                            }
                            return numbers05;
                        case 6:
                            int[] numbers06 = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                numbers06[i] = i + 19;
                            }
                            return numbers06;
                    }
                    break;
                case 1://striaght
                    int[] numbers1 = new int[1];
                    numbers1[0] = betpos;
                    return numbers1;
                case 2://split
                    int[] numbers2 = new int[2];
                    // Split positions come in groups of 11. Positions 1 to 11 give 3b-2 and 3b+1
                    // (1 gives 1 and 4). Positions 12 to 22 give the next row (12 gives 2 and 5),
                    // and 23 to 33 the row after that (23 gives 3 and 6). From 34, the pairs run
                    // across: 34 gives 1 and 2, and 46 gives 2 and 3.
                    switch ((betpos - 1) / 11)
                    {
                        case 0:
                            numbers2[0] = 3*betpos - 2;
                            numbers2[1] = 3*betpos + 1;
                            break;
                        case 1:
                            numbers2[0] = 3*(betpos-11) - 1;
                            numbers2[1] = 3*(betpos-11) + 2;
                            break;
                        case 2:
                            numbers2[0] = 3*(betpos-22);
                            numbers2[1] = 3*(betpos-22) + 3;
                            break;
                        case 3:
                        case 4:
                        case 5:
                            numbers2[0] = ((betpos - 34) % 12)*3 + 1 + (betpos-34)/12;
                            numbers2[1] = ((betpos - 34) % 12)*3 + 2 + (betpos-34)/12;
                            break;
                    }

                    return numbers2;
                // Street b covers 3b-2 to 3b, so street 1 is 1, 2 and 3.
                case 3://street
                    int[] numbers3 = new int[3];
                    numbers3[0] = 3 * betpos - 2;
                    numbers3[1] = 3 * betpos - 1;
                    numbers3[2] = 3 * betpos;
                    return numbers3;
                case 4://corner
                    int[] numbers4 = new int[4];
                    // Corners below 12 start at 3b-2; corner 1 is 1, 2, 4 and 5. Positions 12 and
                    // up use k = (b+1) % 12 and start at 3k-1, so 12 gives 2, 3, 5 and 6, and 22
                    // gives 32, 33, 35 and 36.
                    if (betpos < 12)
                    {
                        numbers4[0] = 3 * betpos - 2;
                        numbers4[1] = 3 * betpos - 1;
                        numbers4[2] = 3 * betpos + 1;
                        numbers4[3] = 3 * betpos + 2;
                    }
                    else
                    {
                        numbers4[0] = 3 * ((betpos + 1) % 12) - 1;
                        numbers4[1] = 3 * ((betpos + 1) % 12);
                        numbers4[2] = 3 * ((betpos + 1) % 12) + 2;
                        numbers4[3] = 3 * ((betpos + 1) % 12) + 3;
                    }
                    return numbers4;
                case 5://five
                    // Fixed groups built from 0, 37 and the first numbers; position 9 covers 0,
                    // 37, 1, 2 and 3.
                    switch (betpos)
                    {
                        case 1:
                            int[] numbers5build = new int[2];
                            numbers5build[0] = 0;
                            numbers5build[1] = 37;
                            return numbers5build;
                        case 2:
                            int[] numbers52 = new int[2];
                            numbers52[0] = 0;
                            numbers52[1] = 1;
                            return numbers52;
                        case 3:
                            int[] numbers53 = new int[2];
                            numbers53[0] = 0;
                            numbers53[1] = 2;
                            return numbers53;

                        case 4:
                            int[] numbers54 = new int[2];
                            numbers54[0] = 2;
                            numbers54[1] = 37;
                            return numbers54;
                        case 5:
                            int[] numbers55 = new int[2];
                            numbers55[0] = 3;
                            numbers55[1] = 37;
                            return numbers55;
                        case 6:
                            int[] numbers56 = new int[3];
                            numbers56[0] = 0;
                            numbers56[1] = 1;
                            numbers56[2] = 2;
                            return numbers56;
                        case 7:
                            int[] numbers57 = new int[3];
                            numbers57[0] = 0;
                            numbers57[1] = 37;
                            numbers57[2] = 2;
                            return numbers57;
                        case 8:
                            int[] numbers58 = new int[3];
                            numbers58[0] = 2;
                            numbers58[1] = 37;
                            numbers58[2] = 3;
                            return numbers58;
                        case 9:
                            int[] numbers59 = new int[5];
                            numbers59[0] = 0;
                            numbers59[1] = 37;
                            numbers59[2] = 1;
                            numbers59[3] = 2;
                            numbers59[4] = 3;
                            return numbers59;

                    }
                    break;
                case 6://line
                    int[] numbers6 = new int[6];
                    numbers6[0] = 3 * betpos - 2;
                    numbers6[1] = 3 * betpos - 1;
                    numbers6[2] = 3 * betpos;
                    numbers6[3] = 3 * betpos + 1;
                    numbers6[4] = 3 * betpos + 2;
                    numbers6[5] = 3 * betpos + 3;
                    return numbers6;
                // Dozens 1, 2 and 3 cover 1 to 12, 13 to 24 and 25 to 36.
                case 7://dozen
                    switch (betpos)
                    {
                        case 1:
                            int[] numbers7 = new int[12];
                           
                            for (int i = 0; i < 12; i++)
                            {
                                numbers7[i] = i + 1;
                            }
                            return numbers7;
                        case 2:
                            int[] numbers72 = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                numbers72[i] = 12 + (i+1);
                            }
                            return numbers72;

                        case 3:
                            int[] numbers73 = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                numbers73[i] = 24 +(i+1);
                            }
                            return numbers73;
                    }
                    break;
                // Column c covers every third number starting at c, so column 1 is 1, 4, ..., 34.
                case 8://column
                    switch (betpos)
                    {
                        case 1:
                            int[] numbers8 = new int[12];

                           
                            for (int i = 0; i < 12; i++)
                            {
                                numbers8[i] = 3*i + 1; 
                            }
                            return numbers8;
                        case 2:
                            int[] numbers82 = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                numbers82[i] = 3*i + 2;
                            }
                            return numbers82;
                        case 3:
                            int[] numbers83 = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                numbers83[i] = 3*i + 3;
                            }
                            return numbers83;

                    }

                    break;

            }
        return null;
    }
  /// <summary>
  /// Gives the base class the selected chip value and this class's table-cap and spin flags.
  /// </summary>
  public override double BetAmt() { return betAmt; }
  public override bool BIsTableMaxBetLimit() { return bIsTableMaxBetLimit; }
  public override bool BIsWheelRotating() { return bIsWheelRotating; }
}
