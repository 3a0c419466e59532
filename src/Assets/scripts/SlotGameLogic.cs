/*
 * Runs the client side of a nine-line slot table over a SmartFoxServer connection. The player
 * stakes chips, spins, and can then gamble a win on red or black or collect it. Stakes are tracked
 * locally in dBalance and totalBetAmt. Each spin, gamble and collect is sent by SendBetDetails as
 * one "MD" extension request carrying the current state: 0 for a spin, 1 for collect, 2 for
 * gamble. OnGameMoveResponse reads the "MR" reply and replaces the balance with the server's
 * realchips. Depending on state, it then passes the reels to SlotsResults, flips the gamble card,
 * or restores the table through GambleCollect, which sets state back to 0. The remaining members
 * switch texture pages and panels for the pay table, gamble and history views, and blink result
 * objects with name-started coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Random = UnityEngine.Random;

/// <summary>
/// Uses SlotGameManager for networkManager, sfxServer, totalBetAmt and the bet limits. Start fixes
/// the minimum total bet at 5 and the maximum at 2000.
/// </summary>
public class SlotGameLogic : SlotGameManager
{
    public SlotsHelpScript helpPanel;
    public SlotsHistory historyPanel;

    public Transform m_tTexture;

    #region---Bitmaps------
    public Texture m_tPay1Texture;
    public Texture m_tPayLinesTexture;
    public Texture m_tEmptyTexture;
    public Texture m_tTableTexture;
    public Texture m_tGambleTexture;
    #endregion

    #region------BUTTON-----
    public GameObject m_gleavebutton;
    public GameObject m_gPayTablebutton;
    public GameObject m_gDoublebutton;
    public GameObject m_gClearBetbutton;
    public GameObject m_gPlaybutton;
    public GameObject m_gGambleCard;
    public GameObject m_gGambleBlack;
    public GameObject m_gGambleRed;
    public GameObject m_gGamble1;
    public GameObject m_gGamble2;
    public GameObject m_gGamble3;
    public GameObject m_gGamble4;
    public GameObject m_gGamble5;
    public GameObject m_gCollect;

    public Text doubleWinLabel;
    public Text doubleToWinLabel;
    public GameObject movieFullScreen;
    #endregion

    #region-------GameObject------
    private GameObject[] row1;
    private GameObject[] row2;
    private GameObject[] row3;

    private GameObject[] m_gLineLabel;
    public GameObject[] lines;
    public Image resLine;
    #endregion

    /// <summary>
    /// Request mode sent with every request and used to route the MR reply. 0 means spin, 1 means
    /// collect (set by Collect), 2 means gamble (set by GambleRed/GambleBlack). GambleCollect
    /// returns it to 0.
    /// </summary>
    private int state = 0;
    public Text balanceLabel;
    public Text betLabel;
    public Text winLabel;
    public Text lblHandId;
    public Text scatterlabel;
    public Button clearButton;
    public Button playButton;
    public GameObject AddBetButton;
    public GameObject RemoveBetButton;
    public InputField inputChipAmount;
    public GameObject Scattered;
    public GameObject RayObj;
    public GameObject m_gWinAmt;
    public GameObject m_gBalance;
    public GameObject m_gPlayerName;
    public GameObject AlertBox;
    public GameObject m_gRules;
    public GameObject m_gHistory;
    double tbet;//Total bet
    double dBalance;//Player balance after bet outcome    
    /// <summary>
    /// True once a spin has been sent. It means the current totalBetAmt is a stake carried over
    /// from that spin and not yet taken from dBalance. The server's realchips has replaced the
    /// balance by then, so the next bet change or spin subtracts the carried stake first.
    /// </summary>
    bool bisnewBet = false;
    public bool m_bPlay = false;
    public Transform Card;
    /// <summary>
    /// Chip size shown in inputChipAmount. The field is reset to this value after every bet change
    /// and every spin.
    /// </summary>
    int defaultChipAmount = 1;
    int minbet = 1;
    public Text playerName;
    /// <summary>
    /// 1 for red, 2 for black. Nothing resets it, so later spin and collect requests send the last
    /// gamble choice.
    /// </summary>
    int betType;
    double winAmount;
    private bool gameover;
    public GameObject Circle;
    private int[] slotslist;
    private bool iswildscat;
    private string wildReplacer;
    private SlotsResults slotsResult;
    public SlotAnimation m_SlotAnimation;
    public GameObject[] WildAnim;
    public GameObject[] LineSymbolAnim;
    /// <summary>
    /// Filled once by SetPayoutDetails with keys 0 to 13.
    /// </summary>
    private Dictionary<int, int[]> dictPayouts;
    string emptycard = "----";

    public GameObject[] gMagicPortal;
    public bool m_bPayTable;
    public int count;
    public Texture m_tPay2Texture;
    public Texture m_tPay3Texture;
    public Texture m_tPay4Texture;
    public GameObject m_sp1;
    public GameObject m_sp2;
    public bool m_bSwitch;
    public GameObject wildinfo;

    int smallcount;
    [HideInInspector]
    public int[] portalIndices = { 5, 9 };
    /// <summary>
    /// Set while an alert is visible, so showAlertBox drops any other message until hideAlertBox
    /// clears it.
    /// </summary>
    bool bMsgDirty = false;

    public string HandId { get; set; }
    public int[] slotsIndex { get; set; }
    public bool IsGameInProgress { get; set; }

    private static int HashId = -1;

    private static Dictionary<string, int> li;

    void Awake()
    {
    }

    protected override void Start()
    {        
        try
        {
            // Asks for full screen at the display's current resolution. Any exception is caught
            // and ignored so that start-up continues.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {
        }
        // Needs an object tagged NetworkManager in the scene. If none is found,
        // FindGameObjectWithTag returns null and the GetComponent call throws.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer = networkManager.SfxServer;
        // The same handler is removed in OnDestroy, so a destroyed table no longer receives
        // replies.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        slotsResult = GetComponent<SlotsResults>();
        maxTotalBetLimit = 2000;
        totalBetAmt = 0;
        IsGameInProgress = false;

        hideAlertBox();
        
        dictPayouts = new Dictionary<int, int[]>();
        // Holds one reel index per result cell. SaveSlotsList reads exactly this many entries from
        // each spin's slot list.
        slotsIndex = new int[15];
        m_SlotAnimation.PopulateReel();
                
        EnableHistoryWindow(false);
        resLine.enabled = false;

        playerName.text = networkManager.userID;
        // The shown balance is read from the network manager after a short delay rather than here.
        StartCoroutine(GetBalance());
        HashId = GetHashCode();
        playButton.interactable = false;
        clearButton.interactable = false;
        inputChipAmount.text = defaultChipAmount.ToString();
        maxTotalBetLimit = 2000;
        minTotalBetLimit = 5;
        // The format pads to two integer digits and two decimals; for example, 5.5 shows as
        // "05.50" and 123.456 as "123.46".
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        Circle = GameObject.Find("Circle");
        m_gLineLabel = GameObject.FindGameObjectsWithTag("LineLabel");
        // Asks the server for the pay table; the reply arrives as PAYOUTDETAILS in
        // OnGameMoveResponse.
        OnPostInit();
    }
    void OnPostInit()
    {
        networkManager.RequestPayoutDetails();
        helpPanel.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        if (networkManager != null && networkManager.SfxServer != null)
        {
            networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);                        
        }
    }

    IEnumerator GetBalance()
    {
        float time = 0;
        // Waits 0.3 seconds before copying DRealChips into dBalance and the balance label.
        yield return new WaitForSeconds(0.3f);
        time += Time.deltaTime;
        dBalance = networkManager.DRealChips;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
    }

    public void PlaceBet()
    {
        // Each bet, spin and clear entry point refuses to act while a spin request is outstanding.
        if (IsGameInProgress)
        {
            showAlertBox("Please wait", false);
            return;
        }

        // Reads the chip size typed by the player. double.Parse throws on text that is not a
        // number.
        double amt = double.Parse(inputChipAmount.text);

        // Checks only the new chip against the balance. A carried-over stake is checked separately
        // below.
        if (dBalance < amt)
        {
            showAlertBox("Balance not available", false);
            return;
        }

        if (totalBetAmt > maxTotalBetLimit)
        {
            showAlertBox(" Max bet limit reached", false);
            return;
        }

        // With a carried-over stake, the whole stake must still fit the balance before it is taken
        // again.
        if (bisnewBet && totalBetAmt > dBalance)
        {
            showAlertBox("Balace not available", false);
            return;
        }

        // Clears the last hand's lines, labels and slot images as soon as the bet changes.
        ClearHandDetails();

        // Example: the server reports a balance of 95 after a spin with a stake of 10. Pressing Up
        // with a chip of 1 first takes the 10 (leaving 85), then adds the chip, giving a total of
        // 11 and a balance of 84.
        if (bisnewBet)
        {
            dBalance -= totalBetAmt;
        }

        // Clearing the flag here means a later ClearBet refunds the whole stake, because it has
        // now been taken from dBalance.
        bisnewBet = false;



        totalBetAmt += amt;
        dBalance -= amt;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        betLabel.text = string.Empty + totalBetAmt;
        clearButton.interactable = true;
        playButton.interactable = true;
        inputChipAmount.text = defaultChipAmount.ToString();
    }


    public void RemoveBet()
    {
        Debug.Log("BetRemove()");
        // Removes one chip from the stake and returns it to the balance.
        if (IsGameInProgress)
        {
            showAlertBox("Please wait", false);
            return;
        }

        if (totalBetAmt < minbet)
        {
            showAlertBox("Add a bet", false);
            return;
        }

        // A carried-over stake larger than the balance is cut down to the whole balance and marked
        // as taken. For example, a stake of 20 with a balance of 12 becomes a stake of 12 and a
        // balance of 0, with no further deduction below.
        if (bisnewBet && totalBetAmt > dBalance)
        {
            showAlertBox("Balance not available", false);
            totalBetAmt = dBalance;
            dBalance = 0;
            bisnewBet = false;
        }

        ClearHandDetails();

        if (bisnewBet)
        {
            dBalance -= totalBetAmt;
        }

        bisnewBet = false;

        double amt = double.Parse(inputChipAmount.text);

        // The amount removed is capped at the stake. For example, a chip of 5 against a stake of 3
        // returns only 3 and leaves the stake at 0.
        if (amt > totalBetAmt)
            amt = totalBetAmt;

        totalBetAmt -= amt;
        dBalance += amt;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        betLabel.text = string.Empty + totalBetAmt;
        // Play and clear are only offered while some stake remains.
        if (totalBetAmt == 0)
        {
            clearButton.interactable = false;
            playButton.interactable = false;
        }
        inputChipAmount.text = defaultChipAmount.ToString();
    }

    public void SendPlayDetails()
    {
        if (IsGameInProgress)
        {
            showAlertBox("Please Wait", false);
            return;
        }

        // Both the stake and the balance must be non-negative before a spin is allowed.
        if (totalBetAmt < 0 || dBalance < 0)
        {
            showAlertBox("Balance not available", false);
            return;
        }

        // A carried-over stake is only taken again for a normal spin (state 0), never while a
        // gamble or collect is pending.
        if (bisnewBet && totalBetAmt > dBalance && getState() == 0)
        {
            showAlertBox("Balance not available", false);
            return;
        }

        // This deduction happens before the minimum check. A stake of 3 against a minimum of 5 is
        // still taken from the balance and stays staked, and a later ClearBet refunds it because
        // bisnewBet is then false.
        if (bisnewBet && (getState() == 0))
        {
            dBalance -= totalBetAmt;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
            Debug.Log("xxxx is: " + getState());
            bisnewBet = false;
        }

        if (totalBetAmt < minTotalBetLimit)
        {
            showAlertBox("Place minimium " + minTotalBetLimit + " bet to play.", false);
            return;
        }

        // Stays set until cleared from outside this method. Until then it blocks bet changes,
        // ClearBet, ShowHistory and further spins.
        IsGameInProgress = true;
        m_gDoublebutton.SetActive(false);
        m_SlotAnimation.isLinerun = true;
        resLine.enabled = false;
        slotsResult.WinLine.text = string.Empty;
        scatterlabel.text = string.Empty;
        m_SlotAnimation.StopBlinkLine();
        SendBetDetails();
        winLabel.text = string.Empty;
        lblHandId.text = string.Empty;
        m_gClearBetbutton.SetActive(false);
        inputChipAmount.text = defaultChipAmount.ToString();
        foreach (GameObject goWild in WildAnim)
        {
            goWild.SetActive(false);
        }
        // Marks the stake just sent as carried over. The MR reply overwrites dBalance with the
        // server balance, so the next round has to take the stake again.
        bisnewBet = true;
    }

    /// <summary>
    /// Packs the state, the fixed line count of 9, the bet type and the total stake into an object
    /// under "MDOS". It then sends that object as an "MD" extension request to the last joined
    /// room. Spin, gamble and collect all use this one request, and the server tells them apart by
    /// state.
    /// </summary>
    protected override void SendBetDetails()
    {
        SFSObject betparams = new SFSObject();
        SFSObject param = new SFSObject();

        betparams.PutInt("state", getState());
        betparams.PutInt("nlines", 9);
        betparams.PutInt("bettype", betType);
        betparams.PutDouble("totalbet", totalBetAmt);
        Debug.Log("sending spin state " + getState() + "bet amout :" + totalBetAmt);

        param.PutSFSObject("MDOS", betparams);
        sfxServer.Send(new ExtensionRequest("MD", param, sfxServer.LastJoinedRoom));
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
    /// The game response
    /// </summary>
    /// <param name="evt">Event.</param>

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Each extension response carries a command name and a parameter object; only MR and
        // PAYOUTDETAILS are handled.
        string cmd = (string)evt.Params["cmd"];
        ISFSObject dt = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                // A non-zero state means the reply answers a gamble or collect, not a spin. Only
                // the balance is read. State 2 shows the double-up card with the new win, and
                // state 1 restores the table through GambleCollect, which also sets state to 0.
                if (getState() != 0)
                {
                    dBalance = double.Parse(dt.GetUtfString("realchips"));
                    if (getState() == 2) StartShowCard(dt.GetUtfString("doubleupcard"), dt.GetDouble("winamt")); else GambleCollect();
                    break;
                }
                // Spin reply: hand id, balance, the reel result strings, wild and scatter data,
                // total win and the winning lines.
                HandId = dt.GetUtfString("handid");
                string realchips = dt.GetUtfString("realchips");
                gameover = dt.GetBool("gameover");
                // This local shadows the slotslist field; the field is only set through
                // setWildSlots.
                string[] slotslist = dt.GetUtfStringArray("slotslist");
                wildReplacer = dt.GetUtfString("wildreplacer");
                double scatterwinamt = dt.GetDouble("scatterwinamt");
                double totalwon = dt.GetDouble("winamt");
                string scatterstring = dt.GetUtfString("scatterstring");
                SFSArray winlines = (SFSArray)dt.GetSFSArray("winlines");
                bool isPatternScatter = false;
                bool iswildscatter = false;

                // The stored win later feeds the gamble labels in DoubleBet and decides in
                // BackHome whether the result line is shown.
                setWinAmt(totalwon);
                // Passes a local that is false, so getIswildScatter reports false after every spin
                // reply handled here.
                setIswildScatter(iswildscatter);

                dBalance = double.Parse(realchips);
                // Converts the result strings to reel indices before SlotsResults draws the
                // result.
                SaveSlotsList(slotslist);
                slotsResult.ShowResult(slotslist, scatterwinamt, totalwon, scatterstring, winlines, dBalance, isPatternScatter);
                break;
            case "PAYOUTDETAILS":
                // Payout rows arrive under keys "0" to "8" plus "S". Any exception while reading
                // them or passing them to the help panel is logged and ends this case.
                try {
                    var line0 = dt.GetIntArray("0");
                    var line1 = dt.GetIntArray("1");
                    var line2 = dt.GetIntArray("2");
                    var line3 = dt.GetIntArray("3");
                    var line4 = dt.GetIntArray("4");
                    var line5 = dt.GetIntArray("5");
                    var line6 = dt.GetIntArray("6");
                    var line7 = dt.GetIntArray("7");
                    var line8 = dt.GetIntArray("8");
                    var line9 = dt.GetIntArray("S");
                    if (Application.loadedLevelName == "NorthernLightsSlots")
                    {

                        helpPanel.SetPayoutDetails(line0, line1, line2, line3, line4, line5, line6, line7, line8, line9);
                    }
                    else
                    {
                        helpPanel.SetPayoutDetails(line0, line1, line2, line3, line4, line5, line6, line7, line8, line9);

                    }
                    Debug.Log("0: " + line0 + ", 1: " + line1 + ", 2: " + line2 + ", 3: " + line3 + ", 4: " +
                        line4 + ", 5: " + line5 + ", 6: " + line6 + ", 7: " + line7 + ", 8: " + line8+" ,9: "+ line9 + "size is "+
                        dt.Size());
                }
                catch(Exception e)
                {
                    Debug.LogError("Exception: " + e.Message);
                }
                break;
        }
    }

    private void SetPayoutDetails(int[] v0, int[] v1, int[] v2, int[] v3, int[] v4, int[] v5, int[] v6, int[] v7, int[] v8
        , int[] v9, int[] v10, int[] v11, int[] v12, int[] v13)
    {
        // Once key 0 exists, repeated calls return at once instead of throwing on duplicate keys.
        if (dictPayouts.ContainsKey(0))
            return;
        dictPayouts.Add(0, v0);
        dictPayouts.Add(1, v1);
        dictPayouts.Add(2, v2);
        dictPayouts.Add(3, v3);
        dictPayouts.Add(4, v4);
        dictPayouts.Add(5, v5);
        dictPayouts.Add(6, v6);
        dictPayouts.Add(7, v7);
        dictPayouts.Add(8, v8);
        dictPayouts.Add(9, v9);
        dictPayouts.Add(10, v10);
        dictPayouts.Add(11, v11);
        dictPayouts.Add(12, v12);
        dictPayouts.Add(13, v13);
    }

    private void SaveSlotsList(string[] slotslist)
    {
        // Reads exactly slotsIndex.Length (15) entries, so a shorter list from the server throws
        // IndexOutOfRangeException.
        for (int i = 0; i < slotsIndex.Length; i++)
        {
            slotsIndex[i] = m_SlotAnimation.getResult(slotslist[i]);
        }
    }

    private void setWinAmt(double win)
    {
        winAmount = win;
    }

    private double getWinAmt()
    {
        return winAmount;
    }

    public void setWildSlots(int[] wslots)
    {
        slotslist = wslots;
    }

    public int[] getWildSlots()
    {
        return slotslist;
    }

    public void setIswildScatter(bool iswildisscatter)
    {
        iswildscat = iswildisscatter;
    }

    public bool getIswildScatter()
    {
        return iswildscat;
    }

    public string GetWildReplacer()
    {
        return wildReplacer;
    }

    void Update()    
    {
        // Keyboard shortcuts: Enter spins, Up adds a chip, Down removes one. Only one of these
        // runs per frame because of the else-if chain.
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || //On press of "Enter"
            Input.GetKeyDown(KeyCode.Return))
        {
            SendPlayDetails();
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))//On press of Up button
        {
            PlaceBet();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            RemoveBet();
        }
    }
    public void ShowHistory()
    {
        // The history panel cannot be opened while a spin is outstanding.
        if (IsGameInProgress)
            return;
        EnableHistoryWindow(true);
    }

    public void HideHistory()
    {
        EnableHistoryWindow(false);
    }

    void EnableHistoryWindow(bool enable)
    {
        historyPanel.gameObject.SetActive(enable);
    }

    public void ShowRules()
    {

    }

    #region-------Double After Win-----
    public void StartShowCard(string result, double win)
    {
        // Stopping by name first means a second reply never leaves two card flips running. Unity
        // can only stop a coroutine by name if it was started by name.
        StopCoroutine("ShowCard");
        StartCoroutine("ShowCard", result);

        // A positive win offers another gamble: the current win and twice that amount are shown,
        // with Collect, Red and Black buttons. A zero win shows 00.00 in both labels and closes
        // the gamble view after 2.5 seconds.
        if (win > 0)
        {
            doubleWinLabel.text = string.Empty + string.Format("{0:00.00}", win);
            doubleToWinLabel.text = string.Empty + string.Format("{0:00.00}", (win * 2));
            m_gCollect.SetActive(true);
            m_gGambleBlack.SetActive(true);
            m_gGambleRed.SetActive(true);
        }
        else
        {
            doubleWinLabel.text = string.Format("{0:00.00}", win);
            doubleToWinLabel.text = string.Format("{0:00.00}", win);
            startCloseWindow();
        }
        balanceLabel.text = string.Format("{0:00.00}", dBalance);
    }

    void startCloseWindow()
    {
        StartCoroutine("closeWindow");
    }

    void stopCloseWindow()
    {
        GambleCollect();
        StopCoroutine("closeWindow");
    }

    /// <summary>
    /// After 2.5 seconds, calls GambleCollect through stopCloseWindow. That restores the table and
    /// sets state back to 0.
    /// </summary>
    IEnumerator closeWindow()
    {
        Debug.Log("calling close window");
        float ltime = 2.5f;

        yield return new WaitForSeconds(ltime);
        stopCloseWindow();
    }

    IEnumerator ShowCard(string doubleupcard)
    {
        Debug.Log("show card is :" + doubleupcard);
        // Waits one frame at a time until the card's local Y rotation passes 90 degrees.
        // localEulerAngles reports 0 to 360, so a card resting at 0 keeps this loop waiting.
        while (Card.localEulerAngles.y <= 90)
        {
            yield return null;
        }

        // Snaps the card back to 0 degrees on Y and keeps its X and Z angles.
        Card.localEulerAngles = new Vector3(Card.localEulerAngles.x, 0f, Card.localEulerAngles.z);
        ShowSmallCards(doubleupcard);
        Debug.Log("value card: " + doubleupcard + " small value: " + smallcount);
        StopCoroutine("ShowCard");
    }

    void ShowSmallCards(string devup)
    {
    }
    #endregion
    #region-------GambleRed------------
    /// <summary>
    /// Sends a gamble with bet type 1 under state 2. The three choice buttons are hidden straight
    /// away, so a second choice cannot be sent before the reply arrives.
    /// </summary>
    public void GambleRed()
    {
        Debug.Log("Show Red");
        setState(2);
        betType = 1;
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }

    //------------BUTTON Gamble Black Click---------------------
    public void GambleBlack()
    {
        Debug.Log("Show Black");
        setState(2);
        betType = 2;
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }

    //------------BUTTON Gamble Collect Click---------------------
    public void Collect()
    {
        // Sends a collect under state 1. The MR reply then runs GambleCollect, which returns state
        // to 0.
        setState(1);
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }
    #endregion

    #region-------Pay Table Window------------

    //-------------BUTTON Pay table click-------------------
    public void GoLeft()
    {
        // Steps back one pay-table page, never below page 1. Returning to page 1 restarts the
        // slide loop and shows the wild info.
        if (count <= 1)
            return;
        else
            count--;

        if (count == 1)
        {
            
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay1Texture;
            m_sp1.SetActive(true);
            m_sp2.SetActive(true);
            wildinfo.SetActive(true);
            m_bSwitch = true;
            StartCoroutine("SwitchSlide");
        }
        else if (count == 2)
        {
            m_bSwitch = false;
            wildinfo.SetActive(false);
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay2Texture;

        }
        else if (count == 3)
        {
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay3Texture;

        }
    }
    //-------------BUTTON Pay table click-------------------
    public void GoRight()
    {
        // Steps forward through pages 1 to 4. A step to 5 is pulled back to 4 and page 4 stays
        // shown. Starting from BackHome's count of 0, the first step shows page 1.
        count++;

        if (count == 1)
        {
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay1Texture;
            m_sp1.SetActive(true);
            m_sp2.SetActive(true);
            wildinfo.SetActive(true);
            m_bSwitch = true;
            StartCoroutine("SwitchSlide");
        }
        else if (count == 2)
        {
            m_sp1.SetActive(false);
            m_sp2.SetActive(false);
            wildinfo.SetActive(false);
            m_bSwitch = false;
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay2Texture;
        }
        else if (count == 3)
        {
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay3Texture;
        }
        else if (count == 4)
        {
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay4Texture;
        }
        else if (count == 5)
        {
            count = 4;
        }
    }

    /// <summary>
    /// While m_bSwitch is true, calls StartDisable and StartEnable in turn, 3 seconds apart.
    /// Setting m_bSwitch false ends the loop after the current wait.
    /// </summary>
    IEnumerator SwitchSlide()
    {
        while (m_bSwitch)
        {
            yield return new WaitForSeconds(3);
            StartDisable();
            yield return new WaitForSeconds(3);
            StartEnable();
        }
    }
    void StartDisable()
    {
    }

    void StartEnable()
    {
    }
    #endregion
    #region-------Control--------------------
    public void SetPortalIndex(int[] portals)
    {
        Debug.Log("SetPortalIndex");
        foreach (int i in portals)
            Debug.Log(i);
        // The portal array is replaced by the caller's array, and gMagicPortal needs at least as
        // many entries as it has.
        portalIndices = portals;
        for (int i = 0; i < portalIndices.Length; i++)
        {
            Debug.Log(portalIndices[i]);
            // Each portal is parented under its slot and moved to local zero, so it sits on that
            // slot's centre.
            gMagicPortal[i].transform.SetParent(m_SlotAnimation.slots[portalIndices[i]].transform);
            gMagicPortal[i].transform.localPosition = Vector3.zero;
        }
    }

    public void ShowPortalSelectionWindow(bool show)
    {
        // The line symbols are hidden while portal selection is shown, and shown again when it
        // closes.
        m_SlotAnimation.LineSymbols.SetActive(!show);
    }

    public void ShowHelpWindow(bool show)
    {
        helpPanel.gameObject.SetActive(show);
    }

    //-------------BUTTON Pay table click-------------------
    public void PayTable()
    {
        // Opens page 1 of the pay table and hides every table control, line, portal and info
        // panel. BackHome undoes these changes.
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay1Texture;
        m_gleavebutton.SetActive(false);
        m_gPayTablebutton.SetActive(false);
        m_gDoublebutton.SetActive(false);
        m_gClearBetbutton.SetActive(false);
        m_gPlaybutton.SetActive(false);

        // Page counter used by GoLeft and GoRight. The pay table always opens on page 1 with the
        // slide loop running.
        count = 1;
        m_bSwitch = true;
        m_sp1.SetActive(true);
        m_sp2.SetActive(true);
        wildinfo.SetActive(true);
        StartCoroutine("SwitchSlide");
        AddBetButton.SetActive(false);
        RemoveBetButton.SetActive(false);
        Scattered.SetActive(false);
        m_bPayTable = true;
        StopBlinkOn();
        resLine.gameObject.SetActive(false);
        foreach (GameObject line in m_gLineLabel)
        {
            line.GetComponent<Text>().enabled = false;
        }
        foreach (GameObject line in lines)
        {
            line.SetActive(false);
        }

        foreach (GameObject port in gMagicPortal)
        {
            port.SetActive(false);
        }
        Circle.SetActive(false);
        m_gRules.SetActive(false);
        m_gHistory.SetActive(false);
        m_gPlayerName.SetActive(false);
        m_gBalance.SetActive(false);
        m_gWinAmt.SetActive(false);
    }

    //-------------BUTTON Pay Lines click-------------------
    public void PayLines()
    {
        // Shows the pay-line texture and hides bet controls, scatter info, the result line and
        // portals. The other table controls stay as they are.
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPayLinesTexture;
        AddBetButton.SetActive(false);
        RemoveBetButton.SetActive(false);
        Scattered.SetActive(false);
        resLine.gameObject.SetActive(false);


        foreach (GameObject port in gMagicPortal)
        {
            port.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Resets the last hand's display: stops line blinking, shows all pay lines, hides every slot
    /// image and result plane blink, and empties the win, scatter and hand-id labels.
    /// </summary>
    void ClearHandDetails()
    {
        m_SlotAnimation.StopBlinkLine();
        m_SlotAnimation.isLinerun = true;
        resLine.enabled = false;
        lblHandId.text = string.Empty;

        foreach (GameObject line in lines)
            line.SetActive(true);

        foreach (GameObject slots in m_SlotAnimation.slots)
            slots.GetComponent<RawImage>().enabled = false;
        StopBlinkOn();
        scatterlabel.text = string.Empty;
        slotsResult.WinLine.text = string.Empty;
        winLabel.text = string.Empty;
    }

    public void ClearBet()
    {
        Debug.Log("ClearBet");
        if (IsGameInProgress)
            return;
        ClearHandDetails();

        // A carried-over stake was never taken from the current balance, so it is dropped without
        // a refund. Otherwise the stake is returned to dBalance.
        if (bisnewBet)
        {
            totalBetAmt = 0;
            betLabel.text = string.Empty + totalBetAmt;
        }
        else
        {
            dBalance += totalBetAmt;
            totalBetAmt = 0;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
            betLabel.text = string.Empty + totalBetAmt;
        }

        bisnewBet = false;
        playButton.interactable = false;
        clearButton.interactable = false;

        foreach (GameObject port in gMagicPortal)
        {
            port.SetActive(false);
        }
        m_SlotAnimation.ClearSlots();
    }
    #region---------Double Bet Button Click------------
    /// <summary>
    /// Switches to the gamble layout. It shows the gamble card, both colour buttons, the five
    /// small-card objects and Collect, and hides the table controls.
    /// </summary>
    public void DoubleBet()
    {
        m_SlotAnimation.isLinerun = true;
        m_SlotAnimation.StopBlinkLine();
        resLine.enabled = false;
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tGambleTexture;
        m_gGambleCard.SetActive(true);
        m_gGambleBlack.SetActive(true);
        m_gGambleRed.SetActive(true);
        m_gGamble1.SetActive(true);
        m_gGamble2.SetActive(true);
        m_gGamble3.SetActive(true);
        m_gGamble4.SetActive(true);
        m_gGamble5.SetActive(true);
        m_gCollect.SetActive(true);
        m_gPayTablebutton.SetActive(false);
        m_gDoublebutton.SetActive(false);
        m_gClearBetbutton.SetActive(false);
        m_gPlaybutton.SetActive(false);
        betLabel.text = string.Empty;
        winLabel.text = string.Empty;
        StopBlinkOn();

        foreach (GameObject line in m_gLineLabel)
        {
            line.GetComponent<Text>().enabled = false;
        }
        Circle.SetActive(false);
        AddBetButton.SetActive(false);
        RemoveBetButton.SetActive(false);
        Scattered.SetActive(false);
        RayObj.SetActive(false);
        m_gWinAmt.SetActive(false);
        m_gBalance.SetActive(false);
        m_gPlayerName.SetActive(false);
        m_gRules.SetActive(false);
        m_gHistory.SetActive(false);
        scatterlabel.text = string.Empty;
        slotsResult.WinLine.text = string.Empty;

        // These labels are unformatted. For example, a win of 12.5 shows "12.5" and "25", unlike
        // the "00.00" format used in StartShowCard.
        doubleWinLabel.text = string.Empty + getWinAmt();
        doubleToWinLabel.text = string.Empty + getWinAmt() * 2;
    }
    #endregion
    #region-------Collect Button Click--------------------

    
    /// <summary>
    /// Leaves the gamble view and restores the table layout with the Double button hidden. It shows
    /// the current stake and balance and sets state 0, so the next MR reply is handled as a spin.
    /// </summary>
    public void GambleCollect()
    {
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tTableTexture;
        m_gGambleCard.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
        m_gGamble1.SetActive(false);
        m_gGamble2.SetActive(false);
        m_gGamble3.SetActive(false);
        m_gGamble4.SetActive(false);
        m_gGamble5.SetActive(false);
        m_gCollect.SetActive(false);
        m_gPayTablebutton.SetActive(true);
        m_gDoublebutton.SetActive(false);
        m_gClearBetbutton.SetActive(true);
        m_gPlaybutton.SetActive(true);
        Circle.SetActive(true);
        AddBetButton.SetActive(true);
        RemoveBetButton.SetActive(true);
        Scattered.SetActive(true);
        RayObj.SetActive(true);
        m_gWinAmt.SetActive(true);
        m_gBalance.SetActive(true);
        m_gPlayerName.SetActive(true);
        m_gRules.SetActive(true);
        m_gHistory.SetActive(true);

        betLabel.text = totalBetAmt + string.Empty;
        winLabel.text = string.Empty;
        slotsResult.WinLine.text = string.Empty;
        scatterlabel.text = string.Empty;
        foreach (GameObject go in m_gLineLabel)
        {
            go.GetComponent<Text>().enabled = true;
        }
        foreach (GameObject line in lines)
        {
            line.SetActive(true);
        }
        doubleWinLabel.text =  string.Empty;
        doubleToWinLabel.text =  string.Empty;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        setState(0);
    }

    //-------------BUTTON Home Screen message click-------------------
    public void BackHome()
    {
        // Closes the pay table: restores the table texture and controls, and stops the slide loop
        // through m_bSwitch.
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tTableTexture;
        m_gleavebutton.SetActive(true);
        m_gPayTablebutton.SetActive(true);
        m_gClearBetbutton.SetActive(true);
        m_gPlaybutton.SetActive(true);
        m_bPayTable = false;
        AddBetButton.SetActive(true);
        RemoveBetButton.SetActive(true);
        Scattered.SetActive(true);

        // Count 0 means the next GoRight opens page 1.
        count = 0;
        m_bSwitch = false;
        m_sp1.SetActive(false);
        m_sp2.SetActive(false);
        wildinfo.SetActive(false);
        Circle.SetActive(true);
        m_gRules.SetActive(true);
        m_gHistory.SetActive(true);
        m_gPlayerName.SetActive(true);
        m_gBalance.SetActive(true);
        m_gWinAmt.SetActive(true);
        // After a winning spin, the pay lines stay hidden and the result line is shown again.
        // Otherwise all pay lines are shown.
        if (winAmount > 0)
        {
            foreach (GameObject line in lines)
            {
                line.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject line in lines)
            {
                line.SetActive(true);
            }
        }
        if (winAmount > 0)
        {
            resLine.gameObject.SetActive(true);
        }

        // Restarts the result-plane blink only when m_bPlay is set.
        if (m_bPlay)
            StartCoroutine("BlinkResultPlane");

        foreach (GameObject line in m_gLineLabel)
        {
            line.GetComponent<Text>().enabled = true;
        }

        foreach (GameObject port in gMagicPortal)
        {
            port.SetActive(true);
        }
    }

    /// <summary>
    /// After 2.4 seconds, shows all pay lines and starts a blink for each object named "MOLine"
    /// plus one of the five suffixes listed below.
    /// </summary>
    IEnumerator BlinkResultLines()
    {
        yield return new WaitForSeconds(2.4f);
        string[] m_sResult = new string[5];
        m_sResult[0] = "1";
        m_sResult[1] = "5";
        m_sResult[2] = "9";
        m_sResult[3] = "11";
        m_sResult[4] = "15";
        foreach (GameObject _go in lines)
        {
            _go.SetActive(true);
        }
        for (int i = 0; i < m_sResult.Length; i++)
        {
            GameObject go = GameObject.Find("MOLine" + m_sResult[i]);
            StrtBlinkLinesOn(go);
            Debug.Log("go " + go);
        }
    }

    public void StopBlinkLinesOn()
    {
        // Ends every name-started blinkOnLines coroutine. After the loop, every line is left
        // inactive.
        StopCoroutine("blinkOnLines");
        foreach (GameObject line in lines)
        {
            line.SetActive(true);
            line.SetActive(false);
        }
    }

    public void StrtBlinkLinesOn(GameObject go)
    {
        // Started by name so that StopBlinkLinesOn can stop it.
        StartCoroutine("blinkOnLines", go);
    }

    IEnumerator blinkOnLines(GameObject m_t)
    {
        float timer = 0;
        timer += Time.deltaTime;
        // timer only gets one frame's deltaTime added and is never reduced. For any positive frame
        // time, the blink runs until stopped by name, switching the object on and off every half
        // second.
        while (timer > 0)
        {

            m_t.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            m_t.SetActive(false);
            yield return new WaitForSeconds(0.5f);

        }
    }

    /// <summary>
    /// After 2.4 seconds, starts a blink on each object named "P" plus one of the same five
    /// suffixes.
    /// </summary>
    IEnumerator BlinkResultPlane()
    {
        yield return new WaitForSeconds(2.4f);
        string[] m_sResult = new string[5];
        m_sResult[0] = "1";
        m_sResult[1] = "5";
        m_sResult[2] = "9";
        m_sResult[3] = "11";
        m_sResult[4] = "15";
        for (int i = 0; i < m_sResult.Length; i++)
        {
            GameObject go = GameObject.Find("P" + m_sResult[i]);
            StrtBlinkOn(go);
        }
    }

    public void StrtBlinkOn(GameObject go)
    {
        StartCoroutine("blinkOn", go);
    }

    public void StopBlinkOn()
    {
        // Stops every blinkOn coroutine at once, leaving each plane on whichever layer it last
        // had.
        StopCoroutine("blinkOn");
    }

    IEnumerator blinkOn(GameObject m_t)
    {
        float timer = 0;
        timer += Time.deltaTime;
        // Swaps the object between layer 0 and layer 9 every half second until StopBlinkOn stops
        // it.
        while (timer > 0)
        {
            m_t.layer = 0;
            yield return new WaitForSeconds(0.5f);
            m_t.layer = 9;
            yield return new WaitForSeconds(0.5f);

        }
    }

    void showAlertBox(string msg, bool permanent)
    {
        // Only one alert shows at a time. A message sent while another is visible is dropped, and
        // a permanent alert blocks all later ones until hideAlertBox runs.
        if (!bMsgDirty)
        {
            bMsgDirty = true;
            AlertBox.gameObject.SetActive(true);
            AlertBox.GetComponentInChildren<Text>().text = msg;
            if (!permanent)
                StartCoroutine(HideAlert());
        }
    }

    IEnumerator HideAlert()
    {
        // Non-permanent alerts hide themselves after 2 seconds, which also clears bMsgDirty.
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }

    void hideAlertBox()
    {
        AlertBox.GetComponentInChildren<Text>().text = string.Empty;
        AlertBox.gameObject.SetActive(false);
        bMsgDirty = false;
    }

    public void LeaveTable()
    {
        // Leaving is only allowed in state 0. While a gamble or collect is waiting for its reply,
        // the button does nothing.
        if (getState() == 0)
        {
            networkManager.LeaveRoom();
            Application.LoadLevel("MainMenu");
        }
    }

    #endregion
}
