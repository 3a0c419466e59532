/*
 * Runs the client side of a timed roulette round. It places, merges, doubles, removes and clears
 * chips, keeps a local working balance, sends the bet list to the server once per round, and plays
 * out the wheel result the server returns. FixedUpdate derives a whole-second round clock, tot,
 * from a shared stopwatch plus a server-corrected offset; betting stays open below 35, closes from
 * 35 to 40, and after 40 the round waits for the server's "MR" response. Each bet lives in two
 * lists that must stay index-aligned: allBets, the payload sent as "MDOS", and allBetsInfo, the
 * chip transform and collider. OnGameMoveResponse starts the spin and stores the win, hand id and
 * server balance, and CheckIfWheelHasStop applies them; refreshChips messages queue a balance
 * top-up that the player accepts through a blinking button.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Requests;
using System.Threading;
using UnityEngine.UI;

public class ERGameLogicMiniTimer : ERGameManagerMiniTimer
{


	public String num = "0";
 	/// <summary>
 	/// Win amount text from the last MR response. CheckIfWheelHasStop parses it, rounds it to two
 	/// places, copies it into the history and then empties it.
 	/// </summary>
 	String winAmt = "0";
    /// <summary>
    /// Elapsed-second mark at which FixedUpdate raises sendFlag so the bet list goes to the server;
    /// sentStatusFlag keeps it from firing twice before the end-of-round reset.
    /// </summary>
    int deltatime = 37;
    /// <summary>
    /// True until a non-empty first bet has been sent. Together with bIsRebet it decides in
    /// FixedUpdate whether the table's bets are sent or the table is cleared and an empty list
    /// sent; ClearAllBetOnTable sets it back to true.
    /// </summary>
    bool bIsInitbet = true;
    /// <summary>
    /// Becomes false when a spin starts, so the chips left on the table count as a pending rebet.
    /// It becomes true once the player commits to new or repeated chips, and ClearAllBetOnTable
    /// refunds totalBet only while it is true.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// Records whether the last MD request carried an empty bet list.
    /// </summary>
    bool emptyflag = true;
    double minBetAmount = 2;
	/// <summary>
	/// Scene name that every server response is checked against, so responses arriving while
	/// another scene is loaded are ignored.
	/// </summary>
	string loadLevelLabel = "ERouletteMiniTimer";

    /// <summary>
    /// Bet-type codes compared with the type passed in by a table region; getnos maps each type and
    /// position to the numbers the bet covers.
    /// </summary>
    const int OTHERBETS = 0;
    const int STRAIGHT = 1;
    const int SPLIT = 2;
    const int STREET = 3;
    const int CORNER = 4;
    const int FIVE = 5;
    const int LINE = 6;
    const int DOZEN = 7;
    const int COLUMN = 8;
    /// <summary>
    /// Per-number share of the current stake, indexed 0 to 37, where ball position 37 is written as
    /// 00 in the history. A bet covering n numbers adds amount/n to each entry, and the STRAIGHTMAX
    /// cap is checked against these sums.
    /// </summary>
    double[] doublearrbets = new double[38];
    /// <summary>
    /// double_dBalance is the full balance. dBalance keeps only its whole part and is the working
    /// balance that chips are charged to, while fractdBalance keeps the remainder. Every label
    /// shows dBalance + fractdBalance.
    /// </summary>
    private double double_dBalance;
    private double dBalance;
    private double fractdBalance;
    public ERBaseRotationMiniTimer innerWheel;
    public ERBaseRotationMiniTimer baseWheel;
    /// <summary>
    /// Result display found in Start; its ClearBet, isAnim and previewsResult members are used to
    /// reset results and feed the previous-results strip.
    /// </summary>
    ERShowResultsMiniTimer results;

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
    /// Server balance parsed from the MR response. It is kept here and written into dBalance only
    /// when the wheel stops, in CheckIfWheelHasStop.
    /// </summary>
    double arrivedBalance;
    public Transform ballPosition;
    /// <summary>
    /// Both flags are reset at each CheckForOverrideBet call and select which amount is charged
    /// when a chip is merged into an existing one.
    /// </summary>
    bool individualMaxFlag = false;
    bool totalMaxFlag = false;
    /// <summary>
    /// Cap on any single number's share in doublearrbets; it is checked before a chip is added and
    /// before the table is doubled.
    /// </summary>
    double STRAIGHTMAX = 10000;
    double OUTSTRAIGHTMAX = 50000;
    public AudioClip clipSound;
    public AudioClip SpinSounds;
    /// <summary>
    /// Ball position captured in Start; StartWheelRotation puts the ball back here before each
    /// spin.
    /// </summary>
    protected Vector3 baseBallPosition;
    ERBallSpeedManagerMiniTimer ballManager;

    // Rotation properties
    protected int numWheelStopMoving = 0;
    int nInnerWheel = 0;
    /// <summary>
    /// Set by Rebet and consumed once by the FixedUpdate send step, so the repeated chips are sent
    /// as this round's bets.
    /// </summary>
    bool bIsRebet = false;
    /// <summary>
    /// Previous results, newest first; AppendPrevResult shows the first six of them.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    /// <summary>
    /// Hand ids already received in MR responses. A repeated id is treated as a network fault and
    /// sends the player back to the login screen.
    /// </summary>
    LinkedList<string> handslist = new LinkedList<string>();
    public bool bIsSpAmRoulette;

    GameObject pinkCircle;
    Timer t;
    /// <summary>
    /// Running row number shown in the history window.
    /// </summary>
    int count = 0;

    //time
    float tot = 0;
    bool sendSpin;
    /// <summary>
    /// Raised at the send mark. SendBetDetails and SendEmptyBetDetails lower it, so only one MD
    /// request goes out per raise.
    /// </summary>
    bool sendFlag;
    /// <summary>
    /// Guards the send mark so it fires only once per round; it is re-armed near the end of the
    /// round.
    /// </summary>
    bool sentStatusFlag = false;
    public Text TimerLabel;

    bool finalRotationFlag = false;
    /// <summary>
    /// Set when tot equals the server's round length. It makes the next FixedUpdate skip the
    /// send-mark checks for one tick.
    /// </summary>
    bool totInitFlag = false;

    /// <summary>
    /// True while the clock is in the green or yellow betting phase. Clear, Rebet and DoubleBet
    /// read it through BetAcceptFlag.
    /// </summary>
    bool betAcceptFlag = false;
    /// <summary>
    /// True while the last round's chips are offered as a rebet and the Rebet button is showing. It
    /// blocks new chips and changes which buttons the history and rules windows hide.
    /// </summary>
    bool bIsRebetNSpinOn = false;
    /// <summary>
    /// True while the history or rules window is open; the clock closes both windows when betting
    /// closes.
    /// </summary>
    bool isWindowopend = false;
    /// <summary>
    /// Server balance delivered with a refreshChips message while a spin is in progress. It
    /// replaces arrivedBalance when the wheel stops if isRefreshChips is set.
    /// </summary>
    double tempDBalance;
    /// <summary>
    /// True while a refresh is pending. It blocks history, rules, clear, rebet and double until
    /// stopBlinkRefresh accepts the refresh.
    /// </summary>
    public bool isRefreshChips = false;

    public GameObject RefreshButton;
    /// <summary>
    /// Refresh bonus added up across refreshChips messages and credited to dBalance in
    /// stopBlinkRefresh.
    /// </summary>
    double refreshAmt = 0;
    /// <summary>
    /// Set once the first bonus of a refresh has started the blinking button, so later bonuses are
    /// only added to refreshAmt.
    /// </summary>
    bool isRefreshTaken = false;

    public GameObject m_gRulesWindow;
    GameObject AlertBox;
    GameObject AlertLabel;
    public Text alert;
    /// <summary>
    /// Objects found by tag in Start. EnableClick and DisableClick toggle the buttons under the
    /// first set and the active state of the second set.
    /// </summary>
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;

    //History var
    GameObject m_gHistory;
    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;
    public string m_sBallPos = string.Empty;
    public string m_sWon = string.Empty;
    public string m_sHandID = string.Empty;
    /// <summary>
    /// Stays 0 until the first history row is written; every later row gets an extra newline before
    /// it.
    /// </summary>
    int flag = 0;

    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;
    /// <summary>
    /// Remembers that an open window hid the Clear and Double buttons, so closing the window shows
    /// them again.
    /// </summary>
    bool isclearenable;
    /// <summary>
    /// Set when an MR response is handled and cleared when the wheel stops. While it is set, a
    /// refreshChips message only stores the new balance.
    /// </summary>
    bool mrflag = false;

    public Button ButtonHistory;
    public Button ButtonRules;

    public bool isWheelRotating;
    public GameObject m_CUICamera;
    public Text hid;
    public Transform ChipObj;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    bool isdisable;
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    /// <summary>
    /// Set when the wheel stops and cleared on MR. Once tot is past 40, a refreshChips message adds
    /// a bonus only while this flag is set.
    /// </summary>
    bool refreshatend;
    public GameObject m_gUICam;
    static Dictionary<string, int> kk;
    /// <summary>
    /// Static hash of the instance that last ran Start. Only that instance acts on MR responses,
    /// even if more than one instance is listening.
    /// </summary>
    static int HashId = -1;

    /// <summary>
    /// Appends one row to the five history columns from the pending m_sBallPos, m_sWon and
    /// m_sHandID plus the current totalBet, then empties the pending values. m_sBallPos must hold a
    /// number, or double.Parse throws. Example: ball 37, stake 20 and win 0 append 00, 20, 0, the
    /// row count and the hand id.
    /// </summary>
    public void HistoryContent()
    {
        count++;
        // From the second row on, each column gets an extra line break, so rows are separated by a
        // blank line.
        if (flag != 0)
        {
            m_lBallPosLabel.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
            m_lHandIDLabel.text += "\n";
        }

        // Ball position 37 is written as 00.
        if (double.Parse(m_sBallPos) == 37)
        {
            m_lBallPosLabel.text += "\n00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;
        }
        // Called from CheckIfWheelHasStop, where totalBet still holds the stake of the round that
        // just finished.
        m_lPlayLabel.text += "\n" + totalBet.ToString();
		m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count.ToString();
        m_lHandIDLabel.text += "\n" + m_sHandID;

        flag = 1;
        m_sBallPos = string.Empty;
        m_sWon = string.Empty;
        m_sHandID = string.Empty;

    }

    /// <summary>
    /// Opens the history window unless a refresh is waiting to be accepted. It closes the rules
    /// window first so only one window is open, and raises the UI camera depth to 2.
    /// </summary>
    public void ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // During a pending rebet only Rebet is hidden. Otherwise Clear and Double are hidden if
        // they are showing, and isclearenable records this for HideHistory.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
            if (clearButton.active)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                isclearenable = true;
            }
    }

    /// <summary>
    /// Reverses ShowHistory. It restores Rebet, or Clear and Double when isclearenable says they
    /// were hidden, and drops the camera depth back to 1.
    /// </summary>
    public void HideHistory()
    {
        m_gHistory.SetActive(false);
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                isclearenable = false;
            }
        isWindowopend = false;
        m_CUICamera.GetComponent<Camera>().depth = 1;
    }

    /// <summary>
    /// Same gating and button handling as ShowHistory, but for the rules window.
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
        // Payout texts are recomputed each time the window opens.
        updatePayoutsDetails();
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
            if (clearButton.active)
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
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                isclearenable = false;
            }
        isWindowopend = false;
    }

    /// <summary>
    /// Returns the whole-unit working balance, without the fractional part.
    /// </summary>
    public double getDBalance()
    {
        return this.dBalance;
    }

    #region Unity Lifecycle
    /// <summary>
    /// Finds scene objects, subscribes OnGameMoveResponse to server extension responses and resets
    /// the bet state. networkManager must be found before sfxServer and the player id are read from
    /// it; the listener is removed again by LevelSelect through reset.
    /// </summary>
    protected override void Start()
    {
        // A failure to change the screen resolution is ignored.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {
        }

        results = (ERShowResultsMiniTimer)FindObjectOfType(typeof(ERShowResultsMiniTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        pinkCircle = GameObject.Find("pink_circle");
        // Requires an object tagged NetworkManager. sfxServer is taken from it, and every later
        // request goes through it.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");

        m_gHistory = GameObject.Find("HistoryWindow");
        // The window is looked up while it is still active and only then hidden, because
        // GameObject.Find does not return inactive objects.
        m_gHistory.SetActive(false);

        allBets = new SFSArray();
        allBetsInfo = new List<ERGameManagerMiniTimer.betInfo>();

        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerMiniTimer>();

        // Table-wide cap on totalBet, checked by every path that adds stake.
        maxTotalBetLimit = 1000000; //setting Max Bet Limit for table	
        bIsSpAmRoulette = true;


        clearButton.SetActive(false);
        doubleButton.SetActive(false);

        // Inject Audio clip
        GetComponent<AudioSource>().clip = clipSound;

		playerIDLabel.text = networkManager.userID;        
		// Marks this instance as the one that handles MR responses.
		HashId = this.GetHashCode();
      
		// Loads the starting balance a moment later; see GetBalance.
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);
		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);
		try
		{
			// Looked up before hideAlertBox deactivates the box, for the same reason as the
			// history window.
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}
		catch(Exception)
		{
		}
		hideAlertBox();
        // Starts with a zero share on every number.
        initmaxbets();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		
		
	}

    /// <summary>
    /// Sets every per-number share back to zero.
    /// </summary>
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
    /// Type 1 hides the box after two seconds; any other type leaves it showing.
    /// </summary>
    private void showAlertBox(string msg, int type)//type 1 for fade, 2 for loginscreen
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1)
        {
            StartCoroutine(HideAlert());
        }
    }
    /// <summary>
    /// Waits two seconds, then empties and hides the alert.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }

    /// <summary>
    /// Re-enables every Button under the Disable-tagged objects and reactivates every bet region.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject g in m_gDisableClick)
        {
            Component[] l_buttons = g.GetComponentsInChildren<Button>();
            foreach (Button b in l_buttons)
            {
                b.enabled = true;
            }
        }
        foreach (GameObject g in m_gBetRegion)
        {
            g.SetActive(true);
        }
    }

    /// <summary>
    /// Counterpart of EnableClick: disables the same buttons and deactivates the bet regions.
    /// </summary>
    public void DisableClick()
    {
        foreach (GameObject g in m_gDisableClick)
        {
            Component[] l_buttons = g.GetComponentsInChildren<Button>();
            foreach (Button b in l_buttons)
            {
                b.enabled = false;
            }
        }
        foreach (GameObject g in m_gBetRegion)
        {
            g.SetActive(false);
        }
    }



    /// <summary>
    /// Waits a hundredth of a second, then splits NetworkManager's DRealChips into whole and
    /// fractional parts and shows their sum. Example: 123.45 gives dBalance 123 and fractdBalance
    /// of about 0.45, shown as 123.45.
    /// </summary>
    IEnumerator GetBalance()
    {
        float time = 0f;
		yield return new WaitForSeconds(0.01f);
        time += Time.deltaTime;
        double_dBalance = networkManager.DRealChips;
        // The int cast drops the fraction, which is kept separately in fractdBalance.
        dBalance = (int)double_dBalance;
        fractdBalance = (double_dBalance) - dBalance;
        // The format pads to at least two integer digits and two decimals, so 5.5 shows as 05.50.
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
    }

    public bool BetAcceptFlag
    {
        get
        {
            return betAcceptFlag;
        }
    }

    /// <summary>
    /// The D key doubles the bets only while the Double button is showing.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
        {
            DoubleBet();
        }
    }

    /// <summary>
    /// Adds to networkManager.timeValue the gap between v and the stopwatch seconds plus
    /// getTimeValue. MR calls it with 40. Example: 1000 stopwatch seconds and getTimeValue 30 give
    /// a correction of 40 - 1030 = -990, which is added to timeValue.
    /// </summary>
    void setCorrection(int v)
    {
        correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        // The offset now lives in timeValue, so the field is zeroed to keep FixedUpdate from
        // adding it a second time.
        correction = 0;
    }
    int correction;

    /// <summary>
    /// Runs the round clock while networkManager.waitFlag is set. tot takes only whole-second
    /// values and the marks are compared with ==, so each mark acts on every tick of its second
    /// unless a flag guards it. For tot 0 to 40 it sets the betting light, countdown and accept
    /// flag. It raises the bet send at deltatime, and after 40 (totflag) hides the timer and, near
    /// Rouletteminitimervalue, re-arms the send and offers Rebet.
    /// </summary>
    void FixedUpdate()
    {
        if (networkManager.waitFlag == true)
        {
            int temp = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            // Passes the raw stopwatch seconds plus the correction on to the network manager.
            networkManager.setMiniTimerValue(temp);

            temp = correction + (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
            tot = temp + networkManager.getTimeValue;
            // Checked on every tick; a lost connection sends the player back to the login screen.
            checkNetWork();

            if (baseWheel.getFinalRotationFlag() == true)
            {
                baseWheel.setFinalRotationFlag(false);
            }
            // After tot has equalled the round length, the send-mark checks are skipped for one
            // tick.
            if (totInitFlag == true)
            {
                totInitFlag = false;
            }
            else
            {
                // The one-time send mark for this round.
                if (tot == deltatime && sentStatusFlag == false)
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
                    catch (Exception)
                    {
                    }

                }
            }
            // In the first second of a round, prompts the player to rebet if chips are waiting,
            // otherwise to place a bet.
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
            if (networkManager.totflag == false)
            {

                // The phase is chosen by the seconds left. Example: tot 28 leaves 12, which is
                // yellow and still accepting; tot 36 leaves 4, which is red and closed; tot 10
                // leaves 30, which is green.
                if (tot >= 0 && tot <= 40)
                {
                    if (40 - tot <= 15 && 40 - tot > 5)
                    {
                        if (!ButtonHistory.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if (40 - tot <= 5)
                    {
                        // Only on the first red tick, while betAcceptFlag is still true, is the
                        // last result moved into the strip and the result display cleared.
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;

                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        if (isWindowopend)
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
                    // The circle drains as time passes. Example: tot 10 gives a fill of 0.75.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - (tot / 40);
                    // At 40 the round switches to the post-betting branch through
                    // networkManager.totflag.
                    if (tot == 40)
                    {
                        networkManager.totflag = true;
                        betAcceptFlag = false;
                    }

                    TimerLabel.text = "Time Left: " + (40 - tot);

                }
            }
            else if (networkManager.totflag == true)
            {

                // Between 40 and the server's round length, the circle and the countdown are
                // hidden.
                if (tot > 40 && tot <= networkManager.Rouletteminitimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0f;
                }

                // From one second before the round length, this runs on each tick: sentStatusFlag
                // is re-armed, and if the balance still covers the previous stake, the Rebet
                // button appears.
                if (tot >= networkManager.Rouletteminitimervalue - 1)
                {
                    sentStatusFlag = false;

                    // When dBalance is below prevBetTotal, this clears the table, which leaves
                    // totalBet at 0, so Rebet is not offered.
                    checkNclearReBet();
                    if (totalBet > 0)
                    {
                        rebetButton.SetActive(true);
                        bIsRebetNSpinOn = true;
                    }

                    pinkCircle.GetComponent<Image>().fillAmount = 0f;
                }
            }

            if (sendSpin == true)
            {
                try
                {
                    sendSpin = false;
                }
                catch (Exception)
                {
                }
            }
            // For a rebet or a first bet, the table's chips are sent, or an empty list if nothing
            // is staked; bIsRebet is consumed here, and bIsInitbet drops after a non-empty first
            // bet. Otherwise the table is cleared and an empty list is sent. Any exception is
            // swallowed.
            if (sendFlag == true)
            {
                try
                {
                    if (bIsRebet || bIsInitbet)
                    {
                        if (bIsRebet == true)
                        {
                            bIsRebet = false;
                        }
                        else if (totalBet > 0)
                        {
                            bIsInitbet = false;
                        }
                        if (totalBet > 0)
                        {
                            this.SendBetDetails();
                        }
                        else
                        {
                            this.SendEmptyBetDetails();
                        }
                    }
                    else
                    {

                        this.ClearAllBetOnTable();
                        this.SendEmptyBetDetails();

                    }
                }
                catch (Exception)
                {
                }
            }
            // The C key clears the bets only while the Clear button is showing.
            if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
            {
                this.ClearAllBet();
            }
        }
    }
    /// <summary>
    /// If the server connection is down, shows a lasting alert and has the network manager reload
    /// the login screen.
    /// </summary>
    private void checkNetWork()
    {
        if (!sfxServer.IsConnected)
        {
            showAlertBox("Please Wait Network is not Responding", 2);
            networkManager.reLoadLoginScreen();
        }
    }
    /// <summary>
    /// Same as checkNetWork but without the connection test; used when an MR response cannot be
    /// read or carries a repeated hand id.
    /// </summary>
    private void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }
    /// <summary>
    /// Shows a fading alert and loads scene index 0.
    /// </summary>
    private void reLoadLoginScreen()
    {
        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }

	/// <summary>
	/// Runs every check and shows a message for each failure, returning false if any failed. Later
	/// messages replace earlier ones because they share the alert box. The checks are: the table
	/// limit, the balance covering the chip, the stake on this spot plus the chip reaching minBet,
	/// and the current stake being below maxBet.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool aflag = true;
		//check for max total bet
		if(this.totalBet >= this.maxTotalBetLimit)
		{
			this.ShowTweenLabel("Max Bet Limit Reached!");
			aflag = false;
		}
		
		//check balance
		if(this.dBalance <= 0 || this.dBalance - betAmt < 0)
		{
			this.ShowTweenLabel("Insufficient Balance To Place Bet");
			aflag = false;
		}
		//check min bet
		
		double currAmt = this.getBetAmtOnPos(bettype, betpos);
		// Example: minBet 10 with 4 already on the spot and a chip of 5 gives 9, which is rejected
		// with the minimum message, or with the balance message if dBalance is below 10.
		if(currAmt + betAmt < minBet)
		{
            if (this.dBalance < minBet)
            {
                this.ShowTweenLabel("Insufficient Balance To Place Bet");
            }
            else
            {
                this.ShowTweenLabel("Minimum Bet Amount is :" + minBet);

            }
			aflag = false;
		}
	
		//check max bet
		
		if(currAmt >= maxBet)
		{
            this.ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
			aflag = false;
		}

		return aflag;
		
		
	}
	
	/// <summary>
	/// Adds up betAmount over every allBets entry with the same type and position; returns 0 when
	/// none match.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos)
	{
		double result = 0;
		SFSObject obj = new SFSObject();
		for(int i = 0; i < allBets.Size(); i++)
		{
			obj = (SFSObject) allBets.GetSFSObject(i);
			if(betPos == obj.GetUtfString(betPosition) && bettype == obj.GetInt(betType))
			{
				result = result + obj.GetDouble(betAmount);
			}
		}
		return result;
	}

    /// <summary>
    /// Returns true when dBalance still covers prevBetTotal. Otherwise it clears the table, moves
    /// the last result into the strip and returns false.
    /// </summary>
    private bool checkNclearReBet()
    {
        bool flag = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            flag = true;
        }
        return flag;

    }
    /// <summary>
    /// Places the selected chip (betAmt) on a table region. After the rebet and straight-cap guards
    /// and checkValidness, it settles any leftover rebet and clamps the chip to the position
    /// maximum and to dBalance. It then either merges the chip into an existing one on the same
    /// spot through CheckForOverrideBet, or adds a new chip with matching allBets and allBetsInfo
    /// entries at the same index.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
		if(bIsRebetNSpinOn)
		{
			ShowTweenLabel("Please Click on Rebet button");
			return;
		}
        // _betPos must be an integer string, because int.Parse throws otherwise.
        if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
        {
            ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX);
            return;
        }

        // If the result animation is still showing, placing a chip clears it and moves the result
        // into the previous-results strip.
        if (results.isAnim)
        {
            results.ClearBet();
            AppendPrevResult();
        }

        winLabel.text = string.Empty;

        if (checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
        {
            // bIsnewBet is false when the chips from the last spin are still on the table as a
            // pending rebet.
            if (bIsnewBet == false)
            {
                if (checkNclearReBet())
                {
                    // The balance covers them, so the previous stake becomes the live totalBet and
                    // is charged now.
                    totalBet = prevBetTotal;
                    prevBetTotal = 0;
                    dBalance = dBalance - totalBet;
                    bIsnewBet = true;
					bIsRebetNSpinOn = false;
                }
                else
                {
                    // The balance did not cover them, so checkNclearReBet has already cleared the
                    // table and only the bookkeeping is reset.
                    prevBetTotal = 0;
                    bIsnewBet = true;
                    bIsRebetNSpinOn = false;
                }
            }

            double tmpBetAmount = betAmt;
            // Example: a 500 chip on a spot whose maximum is 200 is placed as 200.
            if (tmpBetAmount > _maxBet)
            {
                tmpBetAmount = _maxBet; //setting Max Bet Limit for a position
                ShowTweenLabel("Max Bet Limit Reached!");
            }
            // Example: balance 3, a chip of 5, minBet 2 and nothing on the spot give 0 + 3 > 2, so
            // 3 is bet; with balance 2 the bet is refused.
            if (tmpBetAmount > dBalance)
            {
                double currentSum = getBetAmtOnPos(_betType, _betPos) + dBalance;
                if (currentSum > _minBet)
                {
                    tmpBetAmount = dBalance;
                }
                else
                {
                    ShowTweenLabel("Insufficient balance to play");
                    return;
                }
            }

            // CheckForOverrideBet returns true whenever a chip already sits on this spot, whether
            // it merged or refused the new chip; only false leads to a new chip here.
            if (!CheckForOverrideBet(_betPos, _betType, tmpBetAmount, _maxBet))
            {

                // Refuses the chip outright if it would push totalBet past the table limit.
                if (totalBet + tmpBetAmount > maxTotalBetLimit) //if table limit is reached
                {
                    ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                    return;
                }

                totalBet = totalBet + tmpBetAmount;
                if (totalBet > maxTotalBetLimit)
                {
                    tmpBetAmount = maxTotalBetLimit - (totalBet - tmpBetAmount);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }

                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();

                totalBetLabel.text = string.Empty + totalBet.ToString();

                // The chip is charged to the working balance when placed; the server balance
                // replaces dBalance when the wheel stops.
                dBalance = dBalance - tmpBetAmount;


                // Spreads the chip over the numbers it covers, for the straight cap.
                int[] clearson = getnos(_betType, int.Parse(_betPos));
                updateBetamounts(clearson, tmpBetAmount);
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));

                // The chip is parented under the object named BetRegion and centred on the clicked
                // region's collider.
                Transform ChipsPlaced = (Transform)Instantiate(ChipObj);
                ChipsPlaced.parent = GameObject.Find("BetRegion").transform;
                ChipsPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                ChipsPlaced.position = _betCollider.bounds.center;
                ChipsPlaced.localEulerAngles = new Vector3(0, 0, 0);

                Text text1 = ChipsPlaced.GetComponentInChildren<Text>() as Text;
                text1.text = tmpBetAmount.ToString();

                // Added at the same index as the allBets entry below; CheckForOverrideBet,
                // RemoveBet and DoubleBet rely on this alignment.
                allBetsInfo.Add(new betInfo(ChipsPlaced, _betCollider, _maxBet));

                //Send Bet Details
                SFSObject obj = new SFSObject();
                obj.PutInt(betType, _betType);
                obj.PutUtfString(betPosition, _betPos);
                obj.PutDouble(betAmount, tmpBetAmount);

                // The position maximum travels with the bet so isAnyBetReachedMaxBet can read it
                // back.
                obj.PutInt(maxbetlimit, _maxBet);

                allBets.AddSFSObject(obj);

                //Show Clear Button
                if (clearButton.active == false)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Splits betamt evenly over the covered numbers and returns true if any number's existing
    /// share plus the split, both rounded to two places, would exceed STRAIGHTMAX. Example: a split
    /// of 1000 adds 500 to each of its two numbers, so a number already holding 9600 would reach
    /// 10100 and trip the cap.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool flag = false;
        double allsplits = betson.Length;
        double ind = betamt / allsplits;
        for (int i = 0; i < betson.Length && flag == false; i++)
        {
            double addbets = Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber(ind, 2) - STRAIGHTMAX;
            if (addbets > 0)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// Adds amt/n to each of the n covered numbers. Example: a street bet of 30 adds 10 to each of
    /// its three numbers.
    /// </summary>
    private void updateBetamounts(int[] betson, double amt)
    {
        double allsplits = betson.Length;
        double ind = amt / allsplits;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[betson[i]] = doublearrbets[betson[i]] + ind;
        }
    }

    /// <summary>
    /// Looks for a chip with the same type and position. If one is found, the new chip is either
    /// refused (the existing chip is at its maximum, the table limit has been hit, or the merged
    /// amount would exceed a limit) or merged into it. Returns true in both found cases and false
    /// when no chip matches.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double tempAmt = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;

        double currTotal = totalBet;
        double holdAmount = 0;
        SFSObject obj = new SFSObject();

        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            obj = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == obj.GetUtfString(betPosition) && _betType == obj.GetInt(betType))
            {
                // The existing chip equal to its position maximum, or a table already at its
                // limit, ends the merge.
                if (obj.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;
                }
                else
                {

                    double temparr = amt;
                    holdAmount = obj.GetDouble(betAmount);
                    // amt now holds the merged amount. Example: 40 already on the spot plus a chip
                    // of 10 gives 50.
                    amt = amt + obj.GetDouble(betAmount);

                    // Example: with totalBet 990,000, merging 50 gives 50 + 990,000, which is
                    // under the 1,000,000 limit and passes.
                    if (amt + currTotal > maxTotalBetLimit) //if table limit is reached
                    {
                        ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }

                    if (amt > maxTotalBetLimit) //if table limit is reached
                    {
                        ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }
                    if (amt > _maxBet)
                    {
                        ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                        return true;
                    }
                    // Only the new chip is added to the running total, because the existing part
                    // is already counted in totalBet.
                    currTotal += temparr;
                    if (currTotal > maxTotalBetLimit) //if table limit is reached
                    {
                        if (!individualMaxFlag)
                        {
                            tempAmt = _maxBet - totalBet;
                            amt = tempAmt + holdAmount;
                        }
						ShowTweenLabel("amt"+ amt +"TempAmt" + temparr + "totalBet"+ totalBet + "holdAmount" + holdAmount );
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        totalMaxFlag = true;
                    }
                    else
                    {
                        totalBet = currTotal;

                    }
                    if (individualMaxFlag)
                    {
                        dBalance = dBalance - temparr;
                        int[] clearson = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(clearson, temparr);
                    }
                    else if (totalMaxFlag)
                    {
                        dBalance = dBalance - tempAmt;
                        int[] clearson = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(clearson, tempAmt);
                        amt = amt;
                    }
                    else
                    {
                        // In the usual case only the new chip is charged, since the existing part
                        // was charged when it was first placed.
                        dBalance = dBalance - (temparr);
                        int[] clearson = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(clearson, temparr);
                    }

                    balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));

                    totalBetLabel.text = string.Empty + totalBet.ToString();
                    // Index i is the same for allBets and allBetsInfo, so this is the chip that
                    // belongs to the matched bet.
                    Transform ChipsPlaced = allBetsInfo[i].chipsPlaced;

                    Text text1 = ChipsPlaced.GetComponentInChildren<Text>() as Text;
                    text1.text = amt.ToString();

                    // Overwrites the stored amount, so the spot is sent to the server as a single
                    // bet.
                    allBets.GetSFSObject(i).PutDouble(betAmount, amt);



                    GetComponent<AudioSource>().clip = clipSound;
                    GetComponent<AudioSource>().Play();

                    return true;
                }
            }

        }
        return false;
    }

    // Handle responses from the server
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Handles server extension responses. MR carries the spin result and round outcome;
        // refreshChips carries a balance top-up. Both are ignored unless the game scene is loaded.
        string cmd = (string)evt.Params["cmd"];
        ISFSObject response = (SFSObject)evt.Params["params"];

        switch (cmd)
        {
            case "MR":
                #region "Move Request/Response"
                // An MR response first accepts any pending refresh, which credits refreshAmt to
                // dBalance.
                stopBlinkRefresh();
                if (Application.loadedLevelName == loadLevelLabel)
                {
                    // Only the instance that last ran Start acts on the result.
                    if (HashId == this.GetHashCode())
                    {
						// The wheel starts before the result is read; DestFinalWheelPosition then
						// sets where it stops.
						StartWheelRotation();
                        string strr1 = string.Empty;
                        try
                        {
                            // A missing or unreadable result sends the player back to the login
                            // screen.
                            strr1 = response.GetUtfString("result"); ;
                        }
                        catch (Exception)
                        {
                            checkNetWork1();
                        }

                        try
                        {
                            DestFinalWheelPosition(strr1);
                        }
                        catch (Exception)
                        {
                            checkNetWork1();
                        }
                        strr1 = string.Empty;
                        // The win amount and server balance are held until the wheel stops.
                        // realchips must parse as a number, or double.Parse throws.
                        winAmt = response.GetUtfString("winamount");
						refreshatend = false;
                        mrflag = true;
                        arrivedBalance = double.Parse(response.GetUtfString("realchips"));
                        

                        try
                        {
                            // A hand id of 0 is kept as is; later it skips the history row and
                            // shows dashes instead of the win.
                            string tempHandId = response.GetUtfString("handid").Trim();

                            if (!tempHandId.Equals(("0").Trim()))
                            {
                                m_sHandID = tempHandId;
                                // A hand id seen before is reported as a disconnect and sends the
                                // player to the login screen.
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
                                m_sHandID = ("0").Trim();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Resynchronises the round clock so it reads 40 when the result arrives.
                        setCorrection(40);
                        sendSpin = true;

                    }
                }
                // Lets AppendPrevResult add one entry for this result.
                clr = false;
                #endregion

                break;
			// Handling depends on the clock. At exactly 40 with MR already handled, only the new
			// balance is stored for the wheel stop. From 36 to 39 the message is ignored. Past 40
			// it adds a bonus once the wheel has stopped (refreshatend), or stores the balance if
			// the spin is still running. Below 36 it adds a bonus.
			case "refreshChips":
				if(Application.loadedLevelName == loadLevelLabel)
				{
					if(tot == 40)
					{
						if(mrflag)
						{
							tempDBalance = response.GetDouble("realchips");
							isRefreshChips = true;
						}
					}
					else if(tot >= 36 && tot <= 40)
					{
					}
					else
					{
						if(tot > 40)
						{
							if(refreshatend)
							{
								isRefreshChips = true;
								// The first bonus shows the blinking refresh button; later bonuses
								// only add to refreshAmt until the refresh is accepted.
								if(!isRefreshTaken)
								{
									try
									{
										refreshAmt = response.GetDouble("refreshAmount");
										strtBlinkRefresh();
										isRefreshTaken = true;
									}
									catch(Exception)
									{
									}
								}
								else
								{
									double tempRefreshBonus = response.GetDouble("refreshAmount");
									refreshAmt += tempRefreshBonus;
								}
							}
							else if(mrflag)
							{
								tempDBalance = response.GetDouble("realchips");
								isRefreshChips = true;
							}
						}
						else 
						{
							// Same bonus handling as after the wheel stops, used while betting is
							// still open.
							isRefreshChips = true;
							if(!isRefreshTaken)
							{
								try
								{
									refreshAmt = response.GetDouble("refreshAmount");
									strtBlinkRefresh();
									isRefreshTaken = true;
								}
								catch(Exception)
								{
								}
							}
							else
							{
								double tempRefreshBonus = response.GetDouble("refreshAmount");
								refreshAmt += tempRefreshBonus;
							}
						}
					}
				}
				break;
        }
    }

    // Request to Send Bet details to server

    public override void SendBetDetails()
    {
        // Sends the whole allBets array as MDOS in an MD request to the last joined room, and
        // lowers sendFlag.
        sendFlag = false;
        emptyflag = false;
        SFSObject sdto = new SFSObject();

        sdto.PutSFSArray("MDOS", allBets);

        sfxServer.Send(new ExtensionRequest("MD", sdto, sfxServer.LastJoinedRoom));

    }
    /// <summary>
    /// Sends an MD request with an empty MDOS array, so the server still receives this player's
    /// entry for the round.
    /// </summary>
    public void SendEmptyBetDetails()
    {
        sendFlag = false;
        emptyflag = true;
        SFSObject sdto = new SFSObject();
        sdto.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", sdto, sfxServer.LastJoinedRoom));
    }

    // Update Wheel Ball Points
    public void DestFinalWheelPosition(String r1Pos, String r2Pos = "", String r3Pos = "")
    {
        // Only the first position is used. It must be an integer string; it sets the inner wheel
        // and the ball stop and is kept for the history row.
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos;
        r1Pos = string.Empty;
    }

    bool clr = false;
    /// <summary>
    /// Puts results.previewsResult at the front of pr once per result, guarded by clr, which MR
    /// resets. It then rebuilds the strip from the six newest entries and clears the hand id and
    /// win labels. Example: with eight results stored, only the newest six are shown.
    /// </summary>
    private void AppendPrevResult()
    {
        if (!clr)
        {
            pr.AddFirst(results.previewsResult);

            previousResultsLabel.text = string.Empty;
            int i = 0;
            foreach (string l in pr)
            {
                if (i < 6)
                {
                    previousResultsLabel.text += l;
                }
                i++;
            }
            hid.text = string.Empty;
            winLabel.text = string.Empty;
            clr = true;
        }
    }
    #region Wheel Game Play Methods

    /// <summary>
    /// Starts the wheel rotation.
    /// </summary>
    public override void StartWheelRotation()
    {
        // Resets the ball to its start and starts the looped spin sound, the ball velocity and the
        // base wheel. It hides the bet buttons and marks bIsnewBet false so the chips on the table
        // become a pending rebet.
        sendSpin = false;
        GetComponent<ERCloseCamMiniTimer>().m_bGetBallPos = false;
        ERBaseRotationMiniTimer.m_bkeepRotating = false;
        GetComponent<AudioSource>().clip = SpinSounds;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;
        bIsWheelRotating = true;
		isWheelRotating = true;
        ballManager.OnBallAddVelocity();
        baseWheel.StartRotating();
        // Stores the stake that Rebet and checkNclearReBet compare against the balance.
        prevBetTotal = totalBet;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        bIsnewBet = false;
    }
    #endregion

    #region Chip Button Click Events
    /// <summary>
    /// Selects the 2 chip. The previously selected button (lastBetChip, 1-based into betChips) is
    /// re-enabled and scaled back to 1, and slot 1 is scaled to 1.3 and disabled to mark it as
    /// selected. Buttons are found by name, so each name must be unique in the scene.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 1;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    /// <summary>
    /// Same as AddChip2 for the 5 chip in slot 2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 2;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 10 chip in slot 3.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 3;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 50 chip in slot 4.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 4;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 100 chip in slot 5.
    /// </summary>
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 5;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 500 chip in slot 6.
    /// </summary>
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 6;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 1000 chip in slot 7.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 7;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for the 3000 chip in slot 8.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject temp = GameObject.Find(betChips[lastBetChip - 1].name);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            lastBetChip = 8;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject temp2 = GameObject.Find(betChips[lastBetChip - 1].name);
            temp2.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }
    #endregion Chip Button Click Events

    // Clear all the bet locations removing chips on table
    protected override void ClearAllBetOnTable()
    {
        // Empties allBets, destroys every chip and re-enables its collider, then resets totals,
        // flags, buttons and per-number shares for a fresh start. The stake is refunded to
        // dBalance only when bIsnewBet is true.
        int allBetsCount = allBets.Size();

        int count = allBets.Size() - 1;
        // Entries are removed from the end until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(count);
            count = allBets.Size() - 1;
        }
        //Destroy Chips on Table
        foreach (betInfo info in allBetsInfo)
        {
            // Re-enabling the collider lets its region take a chip again.
            Transform ChipsPlaced = info.chipsPlaced;
            Destroy(ChipsPlaced.gameObject);
            info.betCollider.enabled = true;
        }
        //Refresh Bet Stuff
        allBetsInfo.Clear();
        // When bIsnewBet is false, the chips come from a spun round whose stake dBalance no longer
        // holds after the wheel-stop balance update, so nothing is refunded.
        if (bIsnewBet)
        {
            dBalance = dBalance + totalBet;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
        }

        // The cleared stake is kept as prevBetTotal before totalBet is zeroed.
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
        bIsnewBet = true;
		bIsInitbet = true;
		bIsRebet = false;
        rebetButton.SetActive(false);
        isdisable = false;
        initmaxbets();
    }

    /// <summary>
    /// Checks if wheel has stop rotating and set's the animation to show earning chip winnings and not winning chip losses.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        // Called as the wheel stops. It moves the close camera, rounds and shows the win, and
        // writes a history row unless the hand id is 0. It replaces the local balance with the
        // server balance, or with the refresh balance if one is pending, and hides the chips
        // without deleting them so Rebet can show them again.
        numWheelStopMoving++;

        int numWheelExpected = 0;

        // numWheelExpected is 0, so this branch runs on every call.
        if (numWheelStopMoving >= numWheelExpected)
        {
            if (bIsSpAmRoulette == true)
            {
                GetComponent<ERCloseCamMiniTimer>().SetCamPosition();
            }
            numWheelStopMoving = 0;
            double tempWinAmt = double.Parse(winAmt);
            // winAmt must hold a number from MR. Example: 7.456 is rounded to 7.46.
            winAmt = (System.Math.Round(tempWinAmt, 2)) + (string.Empty);
            m_sWon = winAmt;
            // Hand id 0 gets no history row, and dashes replace the hand id.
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
            // The server's balance overwrites the local one, split again into whole and fractional
            // parts.
            if (isRefreshChips == false)
            {
                double_dBalance = arrivedBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = (double_dBalance) - dBalance;
            }
            else
            {
                double_dBalance = tempDBalance;
                dBalance = (int)double_dBalance;
                fractdBalance = (double_dBalance) - dBalance;
                tempDBalance = 0.0;
                isRefreshChips = false;
            }
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));

            if (allBetsInfo != null)
            {
                // Chips are only deactivated; Rebet reactivates them and ClearAllBetOnTable
                // destroys them.
                foreach (betInfo info in allBetsInfo)
                {
                    info.chipsPlaced.gameObject.SetActive(false);
                }
                totalBetLabel.text = string.Empty;
            }
            isdisable = true;
            bIsWheelRotating = false;
			isWheelRotating = false;
            mrflag = false;
			refreshatend = true;
            winAmt = string.Empty;

        }
    }
    /// <summary>
    /// Shows the message in the alert box and fades it after two seconds.
    /// </summary>
    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
    }
    /// <summary>
    /// Same result as ShowTweenLabel, done inline.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }

    /// <summary>
    /// Removes the first chip matching the type and position. It subtracts the chip from the
    /// per-number shares and from totalBet, destroys it, and removes the allBets and allBetsInfo
    /// entries at the same index. Outside a pending rebet the amount goes back to dBalance.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        SFSObject obj = new SFSObject();
        int Size = 0;
        bool tempBool = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            if (obj.GetInt(betType) == _betType && obj.GetUtfString(betPosition) == _betPos)
            {
                // A live chip was charged when placed, so its amount is refunded.
                if (!bIsRebetNSpinOn)
                {

                    double tempBetAmount = obj.GetDouble(betAmount);

                    int[] clearson = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(clearson, tempBetAmount);

                    totalBet = totalBet - tempBetAmount;

                    totalBetLabel.text = string.Empty + totalBet;
                    dBalance = dBalance + tempBetAmount;


                    balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
                }
                else
                {
                    double tempBetAmount = obj.GetDouble(betAmount);
                    int[] clearson = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(clearson, tempBetAmount);
                    totalBet = totalBet - tempBetAmount;
                    // During a pending rebet, removing one chip turns the rest into a live bet and
                    // charges their total now. Example: a 50 rebet minus a 10 chip charges 40.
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
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                Size = i;
                tempBool = true;
                break;
            }

        }
        if (tempBool == true)
        {
            allBets.RemoveElementAt(Size);
            allBetsInfo.RemoveAt(Size);
            // Removing any chip lifts the table-limit flag.
            if (bIsTableMaxBetLimit)
                bIsTableMaxBetLimit = false;
        }
        try
        {
            // Clear and Double are hidden once no bets remain.
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Clears every bet while betting is open; it is refused while the wheel spins or a refresh is
    /// pending.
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
        // The result is moved into the strip before the table is cleared.
        if (!bIsWheelRotating && BetAcceptFlag)
        {
            initmaxbets();
            AppendPrevResult();
            ClearAllBetOnTable();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
        }
    }

    /// <summary>
    /// Starts WaitAndClear by name.
    /// </summary>
    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    /// <summary>
    /// Empties the previous-results strip.
    /// </summary>
    private void RestorePreviousResults()
    {
        previousResultsLabel.text = string.Empty;
    }

    /// <summary>
    /// A zero-second wait resumes on a later frame, so the table is cleared one frame after the
    /// call.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Re-stakes the chips kept from the last spin. It needs betting open and no pending refresh.
    /// It charges totalBet to dBalance, shows the hidden chips again and sets bIsRebet so
    /// FixedUpdate sends them. If the balance is short, all bets are cleared instead.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
            return;
        }
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        if (!bIsWheelRotating)
        {
            // totalBet still holds the previous stake. Example: balance 100 and stake 30 leave 70.
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();
                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);

                // Reactivates the chips that CheckIfWheelHasStop hid.
                foreach (betInfo info in allBetsInfo)
                {
                    info.chipsPlaced.gameObject.SetActive(true);
                }
                totalBetLabel.text = string.Empty + prevBetTotal;

                // Consumed by the FixedUpdate send step.
                bIsRebet = true;
                winLabel.text = string.Empty;
            }
            else
            {
                //If balance is less than bet placed before , then clear all bets and show alert..

                ShowTweenLabel("Insufficient Balance");
                rebetButton.SetActive(false);
                // ClearAllBet repeats its own guards before clearing.
                ClearAllBet();
                return;
            }
        }
    }

    /// <summary>
    /// Returns true if doubling any bet would exceed the position maximum stored on it. Example: 60
    /// with a maximum of 100 doubles to 120, so it returns true.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool flag = false;
        SFSObject obj = new SFSObject();
        for (int i = 0; i < allBets.Size() && flag == false; i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            double tempAmt = obj.GetDouble(betAmount);
            double eachTableBet = 0 + obj.GetInt(maxbetlimit);
            if (tempAmt + tempAmt > eachTableBet)
            {
                flag = true;
            }
        }
        return flag;
    }
    /// <summary>
    /// Returns true while doubling every number's share stays at or under STRAIGHTMAX, and false as
    /// soon as one share would exceed it; DoubleBet needs true.
    /// </summary>
    bool isStriaghtPlayReached()
    {
        bool flag = true;
        for (int i = 0; i < doublearrbets.Length && flag == true; i++)
        {
            if ((doublearrbets[i] + doublearrbets[i]) > STRAIGHTMAX)
            {
                flag = false;
            }
        }
        return flag;
    }
    /// <summary>
    /// Doubles each chip on the table after the timing, refresh, straight-cap, position-max and
    /// balance checks. It clamps each chip to its position maximum and the total to the table
    /// limit, and writes new amounts into both the chip text and allBets. A pending rebet is
    /// charged first, so the double is applied on top of it.
    /// </summary>
    public void DoubleBet()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");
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
        if (this.isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
            return;
        }
        // If bIsnewBet is true, the stake is already charged and doubling costs totalBet;
        // otherwise it costs twice that. Example: stake 50 with balance 40 is refused in either
        // case.
        if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!");
            return;
        }
        if (!bIsWheelRotating && dBalance - totalBet >= 0  && BetAcceptFlag == true)
        {
            // A pending rebet is charged here before the chips are doubled.
            if (dBalance - totalBet >= 0 && bIsnewBet == false)
            {
                dBalance -= totalBet;
            }
            bIsnewBet = true;//send empty record to server

            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;

            SFSObject aObject = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                aObject = (SFSObject)allBets.GetSFSObject(i);
                double singleBetAmount = aObject.GetDouble(betAmount);
                // Stops as soon as the table limit is reached, leaving the remaining chips
                // unchanged.
                if (totalBet >= maxTotalBetLimit)
                {
                    return;
                }
                // A chip already at its position maximum is left as is.
                if (singleBetAmount == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                else
                {


                    double tempSingleBetAmount = singleBetAmount;
                    // Example: 60 with a maximum of 100 adds 40 and the chip becomes 100.
                    if ((singleBetAmount + singleBetAmount) >= allBetsInfo[i].maxBet)
                    {
                        tempSingleBetAmount = allBetsInfo[i].maxBet - singleBetAmount;
                        totalBet = totalBet + tempSingleBetAmount;
                        singleBetAmount = allBetsInfo[i].maxBet;
                        dBalance = dBalance - tempSingleBetAmount;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
                    }
                    else
                    {
                        // Adds the chip's amount again, so the chip doubles.
                        totalBet = totalBet + singleBetAmount;
                        dBalance = dBalance - singleBetAmount;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
                        singleBetAmount = singleBetAmount + singleBetAmount;
                    }

                    // If the total passes the table limit, the chip takes only what fits and the
                    // table is marked as full.
                    if (totalBet > maxTotalBetLimit) //if table limit is reached
                    {
                        singleBetAmount = maxTotalBetLimit - (totalBet - singleBetAmount);

                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;

                    }
                    totalBetLabel.text = string.Empty + totalBet.ToString();

                    allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = singleBetAmount.ToString();

                    allBets.GetSFSObject(i).PutDouble(betAmount, singleBetAmount);
                }
            }
            // Every per-number share is doubled to match.
            doubleStriaghtBets();
        }
		else if(!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
    }


    /// <summary>
    /// Multiplies every per-number share by 2.
    /// </summary>
    private void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = doublearrbets[i] * 2;
        }
    }

	/// <summary>
	/// Button handler that accepts a pending refresh.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();
	}
	
	/// <summary>
	/// Shows the refresh button and starts its blinking by name, so stopBlinkRefresh can stop it by
	/// the same name.
	/// </summary>
	void strtBlinkRefresh()
	{
		RefreshButton.SetActive(true);
		StartCoroutine("blinkButton");
	}
	
	/// <summary>
	/// Stops the blinking, credits refreshAmt to the balance and splits it again into whole and
	/// fractional parts. Example: 100 plus 0.5 with a refresh of 20 gives 120 and 0.5, shown as
	/// 120.50.
	/// </summary>
	void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
        dBalance = (int)double_dBalance;
        fractdBalance = (double_dBalance) - dBalance;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", (dBalance + fractdBalance));
		isRefreshTaken = false;
	}
	
	/// <summary>
	/// Alternates two atlas sprites every 0.4 seconds.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer = 0.0f;    
		timer += Time.deltaTime;
		while(timer > 0)
		{	
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
			yield return new WaitForSeconds(0.4f);
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
			yield return new WaitForSeconds(0.4f);
			// Once tot is from 35 to 39, the pending refresh is accepted automatically.
			if(tot >= 35 && tot < 40)
			{
				stopBlinkRefresh();
			}
		}
	}

    #region "For Disconnecting Server"
    /// <summary>
    /// Leaves the room, sends a getchips request and stops listening for responses.
    /// </summary>
    public void LevelSelect()
    {
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips",new SFSObject()));
        reset();
    }
    /// <summary>
    /// Unsubscribes the listener added in Start.
    /// </summary>
    void reset()
    {
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
    #endregion
    /// <summary>
    /// Subtracts amt/n from each covered number whose rounded share is at least the rounded split.
    /// Example: removing a street of 30 takes 10 from each of its numbers holding at least 10.
    /// </summary>
    private void clearBetamountsArray(int[] clearson, double betamt)
    {
        double allsplits = clearson.Length;
        double ind = betamt / allsplits;
        for (int i = 0; i < clearson.Length; i++)
        {

            // A number whose rounded share is below the rounded split is left unchanged.
            if (System.Math.Round(doublearrbets[clearson[i]]) >= System.Math.Round(ind))
            {
                doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - ind;
            }
        }
    }




    /// <summary>
    /// Shows each payout value from WheelGamesPayoutDetails multiplied by 10.
    /// </summary>
    private void updatePayoutsDetails()
    {
        int mulFactor = 10;
        payoutforstraight.text = string.Empty + (WheelGamesPayoutDetails.getStraightBet() * mulFactor);
        payoutforsplit.text = string.Empty + (WheelGamesPayoutDetails.getSplitBet() * mulFactor);
        payoutforstreet.text = string.Empty + (WheelGamesPayoutDetails.getStreetBet() * mulFactor);
        payoutforcorner.text = string.Empty + (WheelGamesPayoutDetails.getCarnorBet() * mulFactor);
        payoutfordozen.text = string.Empty + (WheelGamesPayoutDetails.getDozenBet() * mulFactor);
        payoutforevenodd.text = string.Empty + (WheelGamesPayoutDetails.getEvenoddBet() * mulFactor);
        payoutforsix.text = string.Empty + (WheelGamesPayoutDetails.getSixBet() * mulFactor);
    }
    /// <summary>
    /// Maps a bet type and position to the numbers it covers, from 0 to 37. Returns null for an
    /// unknown type or position, and for SPLIT an out-of-range position gives two zeros.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                {
                    switch (betpos)
                    {
                        // Gives 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34 and
                        // 36: odd numbers for i 0–4 and 9–13, even ones otherwise.
                        case 1:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    if (i < 5 || i > 8 && i < 14)
                                    {
                                        ret[i] = 2 * i + 1;
                                    }
                                    else
                                    {
                                        ret[i] = 2 * (i + 1);
                                    }
                                }
                                return ret;
                            }
                        // The complement of position 1: 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22,
                        // 24, 26, 28, 29, 31, 33 and 35.
                        case 2:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    if (i < 5 || i > 8 && i < 14)
                                    {
                                        ret[i] = 2 * (i + 1);
                                    }
                                    else
                                    {
                                        ret[i] = 2 * i + 1;
                                    }
                                }
                                return ret;
                            }
                        // Position 3 gives the even numbers 2 to 36, and position 4 the odd
                        // numbers 1 to 35.
                        case 3:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    ret[i] = 2 * (i + 1);
                                }
                                return ret;
                            }
                        case 4:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    ret[i] = 2 * i + 1;
                                }
                                return ret;
                            }
                        // Position 5 gives 1 to 18, and position 6 gives 19 to 36.
                        case 5:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    ret[i] = i + 1;
                                }
                                return ret;
                            }
                        case 6:
                            {
                                int[] ret = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    ret[i] = i + 19;
                                }
                                return ret;
                            }
                        default:
                            return null;
                    }
                }
            case STRAIGHT:
                {
                    // A straight bet covers only its own number.
                    int[] ret = { betpos };
                    return ret;
                }
            case SPLIT:
                {
                    // Positions are grouped by (betpos - 1) / 11: 1–11, 12–22, 23–33, and 34–66
                    // for the last three groups.
                    switch ((betpos - 1) / 11)
                    {
                        // Pairs p with p + 3. Example: position 1 gives 1 and 4, and position 11
                        // gives 31 and 34.
                        case 0:
                            {
                                int[] ret = new int[2];
                                ret[0] = 3 * betpos - 2;
                                ret[1] = 3 * betpos + 1;

                                return ret;
                            }
                        // Example: position 12 gives 2 and 5.
                        case 1:
                            {
                                int[] ret = new int[2];
                                ret[0] = 3 * (betpos - 11) - 1;
                                ret[1] = 3 * (betpos - 11) + 2;

                                return ret;
                            }
                        // Example: position 23 gives 3 and 6.
                        case 2:
                            {

                                int[] ret = new int[2];
                                ret[0] = 3 * (betpos - 22);
                                ret[1] = 3 * (betpos - 22) + 3;

                                return ret;
                            }
                        // Side-by-side pairs. Example: position 34 gives 1 and 2, position 35
                        // gives 4 and 5, and position 46 gives 2 and 3.
                        case 3:
                        case 4:
                        case 5:
                            {

                                int[] ret = new int[2];
                                ret[0] = 3 * ((betpos - 34) % 12) + 1 + (int)(betpos - 34) / 12;
                                ret[1] = 3 * ((betpos - 34) % 12) + 2 + (int)(betpos - 34) / 12;
                                return ret;
                            }
                        default:
                            return new int[2];
                    }
                }
            case STREET:
                {
                    // Three numbers in a row. Example: position 2 gives 4, 5 and 6.
                    int[] ret = new int[3];
                    ret[0] = 3 * betpos - 2;
                    ret[1] = 3 * betpos - 1;
                    ret[2] = 3 * betpos;
                    return ret;
                }
            case CORNER:
                {
                    int[] ret = new int[4];
                    // Below 12, the square starts at 3p - 2. Example: position 1 gives 1, 2, 4 and
                    // 5.
                    if (betpos < 12)
                    {
                        ret[0] = 3 * betpos - 2;
                        ret[1] = 3 * betpos - 1;
                        ret[2] = 3 * betpos + 1;
                        ret[3] = 3 * betpos + 2;
                    }
                    else
                    {
                        // From 12 on, q = (p + 1) % 12. Example: position 12 gives q = 1 and the
                        // numbers 2, 3, 5 and 6.
                        ret[0] = 3 * ((betpos + 1) % 12) - 1;
                        ret[1] = 3 * ((betpos + 1) % 12);
                        ret[2] = 3 * ((betpos + 1) % 12) + 2;
                        ret[3] = 3 * ((betpos + 1) % 12) + 3;
                    }
                    return ret;
                }
            case FIVE:
                {
                    // Fixed sets built from 0, 37 and the lowest numbers; positions 4 and 7 and
                    // any unlisted position return null.
                    switch (betpos)
                    {
                        case 1:
                            {
                                int[] ret = new int[2];
                                ret[0] = 0;
                                ret[1] = 37;
                                return ret;
                            }
                        case 2:
                            {
                                int[] ret = new int[2];
                                ret[0] = 0;
                                ret[1] = 1;
                                return ret;
                            }
                        case 3:
                            {
                                int[] ret = new int[2];
                                ret[0] = 0;
                                ret[1] = 2;
                                return ret;
                            }
                        case 5:
                            {
                                int[] ret = new int[2];
                                ret[0] = 3;
                                ret[1] = 0;
                                return ret;
                            }
                        case 6:
                            {
                                int[] ret = new int[3];
                                ret[0] = 0;
                                ret[1] = 1;
                                ret[2] = 2;
                                return ret;
                            }
                        case 8:
                            {
                                int[] ret = new int[3];
                                ret[0] = 2;
                                ret[1] = 0;
                                ret[2] = 3;
                                return ret;
                            }
                        case 9:
                            {
                                int[] ret = new int[4];
                                ret[0] = 0;
                                ret[1] = 1;
                                ret[2] = 2;
                                ret[3] = 3;
                                return ret;
                            }

                        default:
                            return null;
                    }

                }
            case LINE:
                {
                    // Six numbers from 3p - 2. Example: position 1 gives 1 to 6.
                    int[] ret = new int[6];
                    ret[0] = 3 * betpos - 2;
                    ret[1] = 3 * betpos - 1;
                    ret[2] = 3 * betpos;
                    ret[3] = 3 * betpos + 1;
                    ret[4] = 3 * betpos + 2;
                    ret[5] = 3 * betpos + 3;
                    return ret;
                }
            case DOZEN:
                {
                    // Positions 1 to 3 give 1–12, 13–24 and 25–36.
                    switch (betpos)
                    {
                        case 1:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = i + 1;
                                }
                                return ret;
                            }
                        case 2:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = 12 + (i + 1);
                                }
                                return ret;
                            }
                        case 3:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = 24 + (i + 1);
                                }
                                return ret;
                            }
                        default:
                            return null;
                    }
                }
            case COLUMN:
                {
                    // Position c gives every third number from c. Example: position 2 gives 2, 5,
                    // … 35.
                    switch (betpos)
                    {
                        case 1:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = 3 * i + 1;
                                }
                                return ret;
                            }
                        case 2:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = 3 * i + 2;
                                }
                                return ret;
                            }
                        case 3:
                            {
                                int[] ret = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    ret[i] = 3 * i + 3;
                                }
                                return ret;
                            }
                        default:
                            return null;
                    }
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Value of the selected chip.
    /// </summary>
    public override double BetAmt()
    {
        return betAmt;
    }

    /// <summary>
    /// True once a chip has filled the table limit; RemoveBet and ClearAllBetOnTable reset it.
    /// </summary>
    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    /// <summary>
    /// True from the start of a spin until the wheel stops or the send mark is reached.
    /// </summary>
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
    #endregion
}
