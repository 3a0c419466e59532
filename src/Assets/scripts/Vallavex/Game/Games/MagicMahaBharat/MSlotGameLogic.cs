/*
 * Runs one slot-machine table scene. It keeps a local balance and stake, sends spin, gamble and
 * collect requests to a SmartFoxServer extension, and redraws the UI from the replies. Bet buttons
 * and arrow keys change totalBetAmt and dBalance. SendPlayDetails marks the round busy and calls
 * SendBetDetails, which sends the current state. OnGameMoveResponse picks its branch from that
 * state: state 0 hands the spin result to MSlotsResults, state 2 shows the gamble card, and state
 * 1 runs GambleCollect, which returns the state to 0. The payout tables arrive once after Start,
 * and the remaining methods switch UI objects between the table, pay table, gamble and history
 * views.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class MSlotGameLogic : MSlotGameManager {

    /// <summary>
    /// Static, so every instance shares it. Start overwrites it with the starting instance's hash,
    /// and OnGameMoveResponse handles spin replies only on the instance whose hash matches. After a
    /// reload, only the most recently started instance acts on them.
    /// </summary>
    private static int HashId  = -1;

    public MSlotsHelpScript                 helpPanel;
    public Inventory                        portalPanel;
    public MSlotsHistory                    historyPanel;
    public MSlotsPayout[]                   payouts;

    public Transform   m_tTexture;
    public Texture     m_tPay1Texture;
    public Texture     m_tPayLinesTexture;
    public Texture     m_tEmptyTexture;
    public Texture     m_tTableTexture;
    public Texture     m_tGambleTexture;
    public GameObject  m_gleavebutton;
    public GameObject  m_gPayTablebutton;
    public GameObject  m_gDoublebutton;
    public GameObject  m_gClearBetbutton;
    public GameObject  m_gPlaybutton;
    public GameObject  m_gGambleCard;
    public GameObject  m_gGambleBlack;
    public GameObject  m_gGambleRed;
    public GameObject  m_gGamble1;
    public GameObject  m_gGamble2;
    public GameObject  m_gGamble3;
    public GameObject  m_gGamble4;
    public GameObject  m_gGamble5;
    public GameObject  m_gCollect;
    public Text        doubleWinLabel;
    public Text        doubleToWinLabel;
    public GameObject  movieFullScreen = null;
    public Image       resLine;
    private GameObject[] row1;
    private GameObject[] row2;
    private GameObject[] row3;
    private GameObject[] m_gLineLabel;
    public GameObject [] lines;


    public string HandId {
            get;
            set;
    }

    /// <summary>
    /// Holds one symbol index per reel cell. Start allocates 15 entries and SaveSlotsList fills
    /// them from each spin result. OnClickPayout uses the entry at a cell position as the key into
    /// dictPayouts.
    /// </summary>
    public int[] slotsIndex {
        get;
        set;
    }
    /// <summary>
    /// Set true when a spin is sent. While it is true, PlaceBet, RemoveBet, SendPlayDetails,
    /// ShowHistory and ClearBet refuse to act.
    /// </summary>
    public bool IsGameInProgress {
        get;
        set;
    }

    /// <summary>
    /// Round state sent with every request: 0 for a spin, 1 after Collect, 2 after choosing red or
    /// black. GambleCollect returns it to 0, and OnGameMoveResponse picks its branch from it.
    /// </summary>
    private int state;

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
    private int defaultChipAmount = 1;
    private int minbet = 1;
    public GameObject Scattered;
    public GameObject RayObj;
    public GameObject m_gWinAmt;
    public GameObject m_gBalance;
    public GameObject m_gPlayerName;
    public GameObject AlertBox;
    public GameObject m_gRules;
    public GameObject m_gHistory;
    private double tbet;
    private double dBalance;
    /// <summary>
    /// True once a spin has been sent. At that point totalBetAmt still holds the last stake, but
    /// dBalance has not been charged for it again. PlaceBet, RemoveBet, SendPlayDetails and
    /// ClearBet each settle that pending charge in their own way before clearing the flag.
    /// </summary>
    private bool bisnewBet;
    public  bool m_bPlay;
   
    public Transform Card;
    public Text playerName;
    /// <summary>
    /// Set to 1 by GambleRed and 2 by GambleBlack, and sent as "bettype" with every request.
    /// </summary>
    private int betType;
    double winAmount;
    private bool gameover;
    private string loadlevelName = "MahaBharatSlots";
    public GameObject Circle;
    /// <summary>
    /// Wild positions from a spin reply. They are stored only when "iswildthere" is true, so
    /// otherwise this keeps the value from an earlier spin.
    /// </summary>
    private int[] slotslist;
    private bool iswildscat;
    private string wildReplacer;
    private MSlotsResults slotsResult;
    public MSlotAnimation m_SlotAnimation;
    public GameObject[] WildAnim;
    public GameObject[] LineSymbolAnim;
    public GameObject[] gMagicPortal;
    [HideInInspector]
    public int[] portalIndices = { 5, 9 };

    public bool m_bPayTable;
    /// <summary>
    /// Current pay-table page: 0 while the pay table is closed, and 1 to 4 while browsing. GoLeft
    /// and GoRight keep it in that range.
    /// </summary>
    public int count;
    private string emptycard = "----";
    public Texture m_tPay2Texture;
    public Texture m_tPay3Texture;
    public Texture m_tPay4Texture;
    public GameObject m_sp1;
    public GameObject m_sp2;
    public bool m_bSwitch;
    public GameObject wildinfo;
    /// <summary>
    /// Index of the payout panel OnClickPayout is showing, or -1 when none is shown.
    /// </summary>
    private int iVisiblePayout = -1;

    /// <summary>
    /// Filled from the first PAYOUTDETAILS reply with keys 0 to 13. SetPayoutDetails ignores any
    /// later replies.
    /// </summary>
    private Dictionary<int, int[]> dictPayouts;

    void Awake() {
    }

    protected override void Start () {
        try {
            // Requests full screen at the display's current resolution. Any exception is swallowed
            // so the rest of the setup still runs.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (System.Exception) {
        }

		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		
		// Registered here and removed in OnDestroy. This one handler receives both the spin
		// replies and the payout replies.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        slotsResult = GetComponent<MSlotsResults>();
        maxTotalBetLimit = 2000f;
        totalBetAmt = 0;
        IsGameInProgress = false;
        hideAlertBox();

        this.dictPayouts = new Dictionary<int, int[]>();
        this.slotsIndex = new int[15];
        m_SlotAnimation.PopulateReel();

        DisablePayouts();
        EnableHistoryWindow(false);
        resLine.enabled = false;

        playerName.text = networkManager.userID;

        // dBalance is still zero when the label below is first set, so the label reads "00.00"
        // until the coroutine fills it 0.3 seconds later.
        StartCoroutine(GetBalance());
        HashId = GetHashCode();

        playButton.interactable = false;
        clearButton.interactable = false;
        inputChipAmount.text = defaultChipAmount.ToString();
        maxTotalBetLimit = 2000f;
        minTotalBetLimit = 5;
        // The "{0:00.00}" format pads to at least two integer digits and exactly two decimals, so
        // 5.5 shows as "05.50" and 123.4 as "123.40".
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        Circle = GameObject.Find("Circle");
        // The tagged labels are collected once here. PayTable and DoubleBet disable their Text
        // components, and GambleCollect and BackHome enable them again.
        m_gLineLabel = GameObject.FindGameObjectsWithTag("LineLabel");
        OnPostInit();
	}

    private void OnPostInit() {
        // The reply comes back as "PAYOUTDETAILS" in OnGameMoveResponse, which fills dictPayouts
        // and the help panel.
        networkManager.RequestPayoutDetails();
        this.helpPanel.gameObject.SetActive(false);
        this.portalPanel.gameObject.SetActive(false);
    }
	
	private void OnDestroy() {
		// Remove SFS2X listeners
		// This should be called anytime object that adds the listener is destroyed
		if (this.networkManager != null && networkManager.SfxServer != null) {
            this.networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        }
	}  

    private void DisablePayouts() {
        for (int i = 0; i < this.payouts.Length; i++) {
            this.payouts[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles a payout panel for one reel cell. Every panel is hidden first. Clicking the index
    /// that is already visible leaves all panels hidden and resets iVisiblePayout to -1; any other
    /// index shows that panel with the payouts for the symbol now in that cell. This requires the
    /// payout reply to have arrived and slotsIndex[index] to be a key of dictPayouts.
    /// </summary>
    public void OnClickPayout(int index) {
        if(index >= this.payouts.Length) {
            return;
        }

        this.DisablePayouts();

        if(index == this.iVisiblePayout) {
            this.iVisiblePayout = -1;
            return;
        }

        this.iVisiblePayout = index;
        this.payouts[index].gameObject.SetActive(true);

        this.payouts[index].SetPayoutDetails(this.dictPayouts[this.slotsIndex[index]]);       
    }

    /// <summary>
    /// Reads the real-chip balance once, 0.3 seconds after Start, into dBalance and the label. From
    /// then on, dBalance changes only through local bet arithmetic and server replies.
    /// </summary>
    IEnumerator GetBalance()
    {
        float time = 0;
        yield return new WaitForSeconds(0.3f);
        time += Time.deltaTime;
        dBalance = networkManager.DRealChips;
        balanceLabel.text =  string.Empty + string.Format("{0:00.00}", dBalance);
    }

    /// <summary>
    /// Adds the chip amount from the input field to the stake and takes it from the local balance.
    /// It refuses while a round is busy, when the balance is below the chip, or when the stake is
    /// already over maxTotalBetLimit (2000). Because that check runs before the addition, a stake
    /// of 2000 can still grow once.
    /// </summary>
    public void PlaceBet()
    {
        if(IsGameInProgress) {
            showAlertBox("Please wait", false);
            return;
        }

        double betamt = double.Parse(inputChipAmount.text);
        if (dBalance < betamt) 
        {
            showAlertBox("Balance not available", false);
            return;
        }

        if(this.totalBetAmt > this.maxTotalBetLimit) {
            showAlertBox(" Max bet limit reached", false);
            return;
		}

        // When a stake from the last spin is still pending, the balance must cover it before
        // anything more is added.
        if(this.bisnewBet && this.totalBetAmt > this.dBalance) {
            showAlertBox("Balace not available", false);
		    return;
		}

        ClearHandDetails();
        // Example: after a spin with stake 10, where the reply set the balance to 100, adding a
        // chip of 1 first charges the pending 10 (balance 90), then raises the stake to 11 and
        // charges 1 more (balance 89).
        if (bisnewBet) {
            dBalance -= totalBetAmt;
        }
        bisnewBet = false;
        totalBetAmt += betamt;
        dBalance -= betamt;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        betLabel.text = string.Empty + totalBetAmt;
        clearButton.interactable = true;
        playButton.interactable = true;
        inputChipAmount.text = defaultChipAmount.ToString();
    }

    /// <summary>
    /// Lowers the stake by the chip amount, capped at the stake itself, and refunds that amount to
    /// dBalance. A pending stake from the last spin is charged first. If the balance cannot cover
    /// it, the stake is cut to the balance and the balance is set to zero.
    /// </summary>
    public void RemoveBet()
    {
        Debug.Log("BetRemove()");
        if(IsGameInProgress) {
            showAlertBox("Please wait", false);
            return;
        }

        if(this.totalBetAmt < this.minbet) {
            showAlertBox("Add a bet", false);
            return;
        }

        if(this.bisnewBet && this.totalBetAmt > this.dBalance) {
            this.showAlertBox("Balance not available", false);
            this.totalBetAmt = this.dBalance;
            this.dBalance = 0;
            this.bisnewBet = false;
        }

        this.ClearHandDetails();
        if (bisnewBet) {
            this.dBalance -= this.totalBetAmt;
        }
        this.bisnewBet = false;

        double removebetamt = double.Parse(inputChipAmount.text);
        // Example: with a stake of 3 and a chip of 5, only 3 is removed. The stake drops to 0,
        // which disables the clear and play buttons below.
        if(removebetamt > this.totalBetAmt) {
            removebetamt = this.totalBetAmt;
        }

        this.totalBetAmt -= removebetamt;
        dBalance += removebetamt;
        balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
        betLabel.text = string.Empty + this.totalBetAmt ;
        if (this.totalBetAmt == 0) {
            clearButton.interactable = false;
            playButton.interactable = false;
        }

        this.inputChipAmount.text = this.defaultChipAmount.ToString();
    }

    /// <summary>
    /// Starts a spin after checking, in this order: the round is not busy, neither amount is
    /// negative, and any pending replay stake is covered. It then charges that pending stake,
    /// checks the stake against the minimum, and resets the reel display. SendBetDetails is called
    /// with state 0, and bisnewBet is set so the next bet action knows the stake is pending again.
    /// </summary>
    public void SendPlayDetails()
    {
        if (IsGameInProgress)
        {
            this.showAlertBox("Please Wait", false);
            return;
        }

        if (totalBetAmt < 0 || dBalance < 0) {
            showAlertBox("Balance not available", false);
            return;
        }
            
        // In state 0 with a pending stake, replaying charges the same stake again. For example,
        // stake 10 with balance 50 leaves 40 before the request is sent.
        if (bisnewBet && totalBetAmt > dBalance && getState() == 0) {
            showAlertBox("Balance not available", false);
            return;
        }
        else if (bisnewBet && getState()==0)
        {
            dBalance -= totalBetAmt;
            balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
            Debug.Log("xxxx is: "+getState());
            bisnewBet = false;
        }

        // minTotalBetLimit is set to 5 in Start, so a stake of 4 stops here.
        if (totalBetAmt < minTotalBetLimit) {
            showAlertBox("Place minimium " + minTotalBetLimit + " bet to play.", false);
			return;
		}
       
        // Marks the round busy before the request goes out, so the guarded bet, clear and history
        // actions do nothing until the flag is cleared again.
        this.IsGameInProgress = true;
        m_gDoublebutton.SetActive(false);

        m_SlotAnimation.isLinerun = true;                
        resLine.enabled=false;
        slotsResult.WinLine.text = "";
        m_SlotAnimation.StopBlinkLine();
        foreach(GameObject _go in gMagicPortal)
        {
            _go.SetActive(true);
        }
        SendBetDetails();
        m_SlotAnimation.StopAllVideo();
        winLabel.text = string.Empty;
        lblHandId.text = string.Empty;
        m_gClearBetbutton.SetActive(false);
        inputChipAmount.text = defaultChipAmount.ToString();
        foreach(GameObject go in WildAnim) {
            go.SetActive(false);
        }
        foreach(GameObject go in m_SlotAnimation.LineSymbolAnim) {
            go.SetActive(false);
        }
        this.DisablePayouts();
        bisnewBet = true;
    }

    /// <summary>
    /// Packs the current state, a fixed line count of 25, the bet type, the stake and both portal
    /// indices into one object. It nests that object under "MDOS" and sends it as extension command
    /// "MD" to the last joined room. Spin, gamble and collect requests all go through here and
    /// differ only in state and bettype.
    /// </summary>
    protected override void SendBetDetails()
    {
        SFSObject BetObj = new SFSObject();
        SFSObject gameParameters = new SFSObject();
        BetObj.PutInt("state",getState());
        BetObj.PutInt("nlines",25);
        BetObj.PutInt("bettype",betType);
        BetObj.PutDouble("totalbet", totalBetAmt);
        BetObj.PutInt("p1i", portalIndices[0]);
        BetObj.PutInt("p2i", portalIndices[1]);

        Debug.Log("sending spin state " +getState()+"bet amout :"+ totalBetAmt);

        gameParameters.PutSFSObject("MDOS", BetObj);

        sfxServer.Send(new ExtensionRequest("MD", gameParameters, sfxServer.LastJoinedRoom));
    }
    
   void setState(int st)
    {
        state = st;
    }

    int getState()
    {
        return state;
    }

    /// <summary>
    /// Dispatches extension replies by their "cmd" value. "MR" carries spin and gamble outcomes,
    /// "PAYOUTDETAILS" carries the payout tables, and any other command is ignored.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject gameParameters = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                // Ignores the reply unless this scene is the loaded level and this instance owns
                // HashId.
                if (Application.loadedLevelName == loadlevelName && HashId == GetHashCode())
                {
                    // In state 1 or 2 the reply is a gamble or collect outcome. The balance is
                    // taken from "realchips"; state 2 then shows the drawn card and the win, and
                    // any other non-zero state closes the gamble view and sets state 0.
                    if (getState() != 0)
                    {
                        this.dBalance = double.Parse(gameParameters.GetUtfString("realchips"));
                        if (getState() == 2) StartShowCard(gameParameters.GetUtfString("doubleupcard"), gameParameters.GetDouble("winamt")); else GambleCollect();
                        break;
                    }
                    this.HandId = gameParameters.GetUtfString("handid");

                    string realchipstxt = gameParameters.GetUtfString("realchips");
                    this.gameover = gameParameters.GetBool("gameover");
                    string[] slotslist = gameParameters.GetUtfStringArray("islotslist");
                    this.wildReplacer = gameParameters.GetUtfString("wildreplacer");

                    double scatterWinamt = gameParameters.GetDouble("scatterwinamt");
                    double winamt = gameParameters.GetDouble("winamt");
                    string scatterid = gameParameters.GetUtfString("scatterstring");
                    SFSArray winlines = (SFSArray)gameParameters.GetSFSArray("winlines");

                    bool wildthere = gameParameters.GetBool("iswildthere");
                    bool isWildisscatter = gameParameters.GetBool("iswildisscatter");

                    this.setWinAmt(winamt);
                    this.setIswildScatter(isWildisscatter);

                    // The new balance arrives as a string and replaces the local one outright, so
                    // any local arithmetic since the request is overwritten.
                    this.dBalance = double.Parse(realchipstxt);

                    if (wildthere)
                    {
                        int[] wildpositions = gameParameters.GetIntArray("wildpositions");
                        this.setWildSlots(wildpositions);
                    }

                    // The 15 symbol names are first converted to indices for OnClickPayout. They
                    // are then passed, with the wins, win lines and new balance, to MSlotsResults
                    // for display.
                    SaveSlotsList(slotslist);
                    slotsResult.ShowResult(slotslist, scatterWinamt, winamt, scatterid, winlines, this.dBalance, wildthere);
                }
                break;

            case "PAYOUTDETAILS":
                // Reads 14 payout arrays keyed "0" to "9", then "S", "K", "Y" and "B", and passes
                // them in that order to this class and to the help panel. The four letter keys
                // therefore become dictionary keys 10 to 13. Any exception is logged and the reply
                // is dropped.
                try {
                    int[] payout0 = gameParameters.GetIntArray("0");
                    int[] payout1 = gameParameters.GetIntArray("1");
                    int[] payout2 = gameParameters.GetIntArray("2");
                    int[] payout3 = gameParameters.GetIntArray("3");
                    int[] payout4 = gameParameters.GetIntArray("4");
                    int[] payout5 = gameParameters.GetIntArray("5");
                    int[] payout6 = gameParameters.GetIntArray("6");
                    int[] payout7 = gameParameters.GetIntArray("7");
                    int[] payout8 = gameParameters.GetIntArray("8");
                    int[] payout9 = gameParameters.GetIntArray("9");
                    int[] payout10 = gameParameters.GetIntArray("S");
                    int[] payout11 = gameParameters.GetIntArray("K");
                    int[] payout12 = gameParameters.GetIntArray("Y");
                    int[] payout13 = gameParameters.GetIntArray("B");

                    UnityEngine.Debug.Log("0: " + payout0 + ", 1: " + payout1 + ", 2: " + payout2 + ", 3: " + payout3 + ", 4: " + payout4 + ", 5: " + payout5 + ", 6: " + payout6 + ", 7: " + payout7 + ", 8: " + payout8 + ", 9: " + payout9 + ", 10: " + payout10 + ", 11: " + payout11 + ", 12: " + payout12 + ", 13: " + payout13);
                    SetPayoutDetails(
                        payout0, payout1, payout2, payout3, payout4, payout5, payout6, payout7, payout8, payout9,
                        payout10, payout11, payout12, payout13
                    );
                    helpPanel.SetPayoutDetails(
                        payout0, payout1, payout2, payout3, payout4, payout5, payout6, payout7, payout8, payout9,
                        payout10, payout11, payout12, payout13
                    );
                }catch(Exception e) {
                    Debug.LogError("Exception: " + e.Message);
                }
                break;

            default:
                break;
        }
    }

    

    /// <summary>
    /// Stores only the first set of tables: once key 0 exists the method returns. That early return
    /// also keeps Dictionary.Add from throwing on duplicate keys when a second reply arrives.
    /// </summary>
    private void SetPayoutDetails(int[] v0, int[] v1, int[] v2, int[] v3, int[] v4, 
            int[] v5, int[] v6, int[] v7, int[] v8, int[] v9, 
            int[] v10, int[] v11, int[] v12, int[] v13) {
        if(this.dictPayouts.ContainsKey(0)) {
            return;
        }

        this.dictPayouts.Add(0, v0);
        this.dictPayouts.Add(1, v1);
        this.dictPayouts.Add(2, v2);
        this.dictPayouts.Add(3, v3);
        this.dictPayouts.Add(4, v4);
        this.dictPayouts.Add(5, v5);

        this.dictPayouts.Add(6, v6);
        this.dictPayouts.Add(7, v7);
        this.dictPayouts.Add(8, v8);
        this.dictPayouts.Add(9, v9);
        this.dictPayouts.Add(10, v10);

        this.dictPayouts.Add(11, v11);
        this.dictPayouts.Add(12, v12);
        this.dictPayouts.Add(13, v13);
    }

    /// <summary>
    /// Converts the first slotsIndex.Length (15) symbol names into indices through
    /// m_SlotAnimation.getResult, so the reply's array must hold at least 15 entries.
    /// </summary>
    private void SaveSlotsList(string[] slotslist)
    {
        for(int i=0; i<this.slotsIndex.Length; i++) {
            this.slotsIndex[i] = m_SlotAnimation.getResult(slotslist[i]);
        }
    }

    void setWinAmt(double win)
    {
        winAmount = win;
    }

    double getWinAmt()
    {
        return winAmount;
    }   

    public void setWildSlots(int[] wslots) {
        slotslist = wslots;
    }

    public int[] getWildSlots() {
        return slotslist;
    }

    public void setIswildScatter(bool iswildisscatter) {
        iswildscat = iswildisscatter;
    }

    public bool getIswildScatter() {
        return iswildscat;
    }

    public string GetWildReplacer() {
        return wildReplacer;
    }

    /// <summary>
    /// Keyboard shortcuts for spin, add bet and remove bet. The else-if chain handles at most one
    /// per frame, with Enter taking priority over the arrows.
    /// </summary>
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.Return)) || (Input.GetKeyDown(KeyCode.KeypadEnter)))
        {
            SendPlayDetails();
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            PlaceBet();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            RemoveBet();
        }
    }

    public void ShowHistory() {
        if(IsGameInProgress) {
            return;
        }
        this.EnableHistoryWindow(true);
    }
    public void HideHistory() {
        this.EnableHistoryWindow(false);
    }

    /// <summary>
    /// Hides the reel line symbols while the history window is open and shows them again when it
    /// closes. The help and portal windows below follow the same pattern.
    /// </summary>
    private void EnableHistoryWindow(bool enable) {
        m_SlotAnimation.LineSymbols.SetActive(!enable);
        this.historyPanel.gameObject.SetActive(enable);
    }

    public void ShowRules()
    {      
    }

    /// <summary>
    /// Restarts the card coroutine and fills the double-up labels. It is started by its string
    /// name, so the StopCoroutine call with the same string can stop a previous run. A positive win
    /// offers to double it again: 12.5 shows "12.50" and "25.00" and brings back the collect, red
    /// and black buttons. A zero win shows "00.00" in both labels and closes the gamble view after
    /// 2.5 seconds.
    /// </summary>
    public void StartShowCard(string result, double win)
    {
        this.StopCoroutine("ShowCard");       
        this.StartCoroutine("ShowCard", result);
        if (win > 0)
        {
            doubleWinLabel.text = string.Empty+string.Format("{0:00.00}", win);
            doubleToWinLabel.text = string.Empty+string.Format("{0:00.00}",(win*2));
            m_gCollect.SetActive(true);
            m_gGambleBlack.SetActive(true);
            m_gGambleRed.SetActive(true);
        }
        else
        {
            doubleWinLabel.text = string.Empty+string.Format("{0:00.00}", win);
            doubleToWinLabel.text = string.Empty+string.Format("{0:00.00}",win);
            startCloseWindow();
        }
        balanceLabel.text = string.Empty+string.Format("{0:00.00}", dBalance);
    }

    /// <summary>
    /// startCloseWindow runs closeWindow, which waits 2.5 seconds and then calls stopCloseWindow.
    /// That runs GambleCollect, which restores the table and sets state 0.
    /// </summary>
    void startCloseWindow()
    {
        this.StartCoroutine("closeWindow");
    }
    void stopCloseWindow()
    {
        GambleCollect();
        this.StopCoroutine("closeWindow");
    }
    IEnumerator closeWindow()
    {
        Debug.Log("calling close window");
        float ltime = 2.5f;
        yield return new WaitForSeconds(ltime);
        stopCloseWindow();
    }
    /// <summary>
    /// Waits frame by frame until the card's local Y angle exceeds 90 degrees. It then snaps the Y
    /// angle back to 0 and passes the card string to ShowSmallCards.
    /// </summary>
    IEnumerator ShowCard(string doubleupcard)
    {
        Debug.Log("show card is :"+doubleupcard);
        while (Card.localEulerAngles.y <= 90)
        {
            yield return null;
        }
        Card.localEulerAngles = new Vector3(Card.localEulerAngles.x, 0, Card.localEulerAngles.z);
        this.ShowSmallCards(doubleupcard);
        Debug.Log("value card: " + doubleupcard + " small value: " + this.smallcount);

        this.StopCoroutine("ShowCard");
    }
    int smallcount = 0;
    void ShowSmallCards(string devup)
    {
    }

   /// <summary>
   /// Sets state 2 and bet type 1, sends the request, and hides the three choice buttons so only
   /// one choice goes out. The reply is handled by StartShowCard.
   /// </summary>
   public  void GambleRed()
    {
        Debug.Log("Show Red");
        setState(2);
        betType=1;
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }

    /// <summary>
    /// Same flow as GambleRed, with bet type 2.
    /// </summary>
    public void GambleBlack()
    {
        Debug.Log("Show Black");
        setState(2);
        betType=2;
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }

    /// <summary>
    /// Sends state 1. Its reply runs GambleCollect, which restores the table and resets the state
    /// to 0.
    /// </summary>
    public void Collect()
    {
        setState(1);
        SendBetDetails();
        m_gCollect.SetActive(false);
        m_gGambleBlack.SetActive(false);
        m_gGambleRed.SetActive(false);
    }

    /// <summary>
    /// Moves back one pay-table page and stops at page 1. Returning to page 1 sets m_bSwitch and
    /// starts another SwitchSlide. Reaching page 2 clears m_bSwitch, so running slides end once
    /// their current cycle finishes.
    /// </summary>
    public void GoLeft()
    {
        if (count > 1)
        {
            count--;
        }
        else
        {
            return;
        }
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

    /// <summary>
    /// Moves forward one page. A step past page 4 sets count back to 4 without changing the
    /// texture, so repeated presses stay on the last page. From count 0, the first press opens page
    /// 1 the same way PayTable does.
    /// </summary>
    public void GoRight()
    {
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
        }else if (count == 4)
        {
            m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay4Texture;
        }
        else if (count == 5)
        {
            count = 4;
        }

    }

    /// <summary>
    /// Calls StartDisable and then StartEnable, each after a 3-second wait, for as long as
    /// m_bSwitch is true. The flag is checked only after both waits, so each started instance runs
    /// at least one full 6-second cycle.
    /// </summary>
    IEnumerator SwitchSlide()
    {
        while (m_bSwitch)
        {
            yield return new WaitForSeconds(3f);
            StartDisable();
            yield return new WaitForSeconds(3f);
            StartEnable();
        }

    }

    private void StartDisable()
    {
    }
    private void StartEnable()
    {
    }

    /// <summary>
    /// Stores the new indices and moves each portal object under the reel cell at its index with
    /// zero local offset, so it follows that cell. portals must have no more entries than
    /// gMagicPortal, every index must fall within m_SlotAnimation.slots, and SendBetDetails reads
    /// the first two.
    /// </summary>
    public void SetPortalIndex(int[] portals) {
        Debug.Log("SetPortalIndex");
        foreach(int i in portals) {
            Debug.Log(i);
        }

        portalIndices = portals;
        
        for(int i=0; i < this.portalIndices.Length; i++) {
            Debug.Log(this.portalIndices[i]);
            this.gMagicPortal[i].transform.SetParent(m_SlotAnimation.slots[portalIndices[i]].transform);       
            this.gMagicPortal[i].transform.localPosition = Vector3.zero;
        }
    }

    public void ShowPortalSelectionWindow(bool show) {
        m_SlotAnimation.LineSymbols.SetActive(!show);
        this.portalPanel.gameObject.SetActive(show);
    }

    public void ShowHelpWindow(bool show) {
        m_SlotAnimation.LineSymbols.SetActive(!show);
        this.helpPanel.gameObject.SetActive(show);
    }

    /// <summary>
    /// Opens page 1 of the pay table. It hides the table controls, lines, portals, line labels and
    /// player info, sets count to 1, and starts SwitchSlide. BackHome reverses these changes.
    /// </summary>
    public void PayTable()
    {
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPay1Texture;
        m_gleavebutton.SetActive(false);
        m_gPayTablebutton.SetActive(false);
        m_gDoublebutton.SetActive(false);
        m_gClearBetbutton.SetActive(false);
        m_gPlaybutton.SetActive(false);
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
        foreach (GameObject _go in m_gLineLabel)
        {
            _go.GetComponent<Text>().enabled = false;
        }
        foreach(GameObject _go in lines)
        {
            _go.SetActive(false);
        }
        foreach(GameObject _go in gMagicPortal)
        {
            _go.SetActive(false);
        }
        foreach (GameObject _go in m_SlotAnimation.LineSymbolAnim)
        {
            _go.SetActive(false);
        }
        Circle.SetActive(false);
        m_gRules.SetActive(false);        
        m_gHistory.SetActive(false);
        m_gPlayerName.SetActive(false);
        m_gBalance.SetActive(false);
        m_gWinAmt.SetActive(false);
    }

    public void PayLines()
    {
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tPayLinesTexture;
        AddBetButton.SetActive(false);
        RemoveBetButton.SetActive(false);
        Scattered.SetActive(false);
        resLine.gameObject.SetActive(false);
        foreach(GameObject _go in gMagicPortal)
        {
            _go.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the previous spin's display: stops line blinking, hides the line symbol animations
    /// and the cell RawImages, shows all lines again, and empties the win texts. PlaceBet,
    /// RemoveBet and ClearBet call it before changing the stake.
    /// </summary>
    void ClearHandDetails()
    {        
        m_SlotAnimation.StopBlinkLine();
        m_SlotAnimation.isLinerun = true;
        resLine.enabled = false;
        lblHandId.text = string.Empty;
        foreach (GameObject _go in lines)
        {
            _go.SetActive(true);
        }
        foreach (GameObject _go in m_SlotAnimation.LineSymbolAnim)
        {
            _go.SetActive(false);
        }
        foreach (GameObject _go in m_SlotAnimation.slots)
        {
            _go.GetComponent<RawImage>().enabled = false;
        }
        StopBlinkOn();
        slotsResult.WinLine.text = string.Empty;
        winLabel.text = string.Empty;
    }

    /// <summary>
    /// A pending stake was never charged, so it is simply zeroed. Otherwise the stake was already
    /// taken from dBalance and is refunded; for example, stake 7 with balance 93 goes back to
    /// balance 100. It then disables play and clear, hides the portals and clears the reels.
    /// </summary>
    public void ClearBet()
    {
        Debug.Log("ClearBet");
        if(IsGameInProgress) {
            return;
        }

        this.DisablePayouts();
        
        ClearHandDetails();
        if (bisnewBet)
        {
            totalBetAmt = 0;
            betLabel.text = string.Empty + totalBetAmt;
        }
        else
        {
            dBalance += totalBetAmt;
            totalBetAmt = 0;
            balanceLabel.text = string.Empty+string.Format("{0:00.00}", dBalance);
            betLabel.text = string.Empty + totalBetAmt;
        }
        bisnewBet = false;
        playButton.interactable = false;
        clearButton.interactable = false;
        foreach(GameObject _go in gMagicPortal)
        {
            _go.SetActive(false);
        }
        m_SlotAnimation.ClearSlots();
    }


    /// <summary>
    /// Switches to the gamble view: shows the card, choice and collect buttons, hides the table
    /// controls and labels, and shows the last win next to twice that win. For example, a win of 4
    /// shows 4 and 8, taken from the value stored by the last spin reply.
    /// </summary>
    public void DoubleBet()
    {
        m_SlotAnimation.isLinerun = true;               
        m_SlotAnimation.StopBlinkLine();
        resLine.enabled=false;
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
        scatterlabel.text = string.Empty;
        StopBlinkOn();
        foreach (GameObject _go in m_gLineLabel)
        {
            _go.GetComponent<Text>().enabled = false;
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
        slotsResult.WinLine.text = "";

        doubleWinLabel.text = string.Empty+getWinAmt();
        doubleToWinLabel.text = string.Empty+(getWinAmt() * 2);
    }

    /// <summary>
    /// Reverses DoubleBet, shows the current stake and balance, and sets state 0. The next request
    /// is then a spin, and LeaveTable works again.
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
        slotsResult.WinLine.text = "";
        foreach (GameObject _go in m_gLineLabel)
        {
            _go.GetComponent<Text>().enabled = true;
        }
        foreach (GameObject _go in lines)
        {
            _go.SetActive(true);
        }
        doubleWinLabel.text = string.Empty;
        doubleToWinLabel.text = string.Empty;
        balanceLabel.text = string.Empty+string.Format("{0:00.00}", dBalance);
        setState(0);
    }

    /// <summary>
    /// Closes the pay table and resets count and m_bSwitch so any SwitchSlide ends after its cycle.
    /// After a winning spin the line objects stay hidden and resLine is shown instead; otherwise
    /// all lines are shown.
    /// </summary>
    public void BackHome()
    {
        m_tTexture.GetComponent<Renderer>().material.mainTexture = m_tTableTexture;
        m_gleavebutton.SetActive(true);
        m_gPayTablebutton.SetActive(true);
        m_gClearBetbutton.SetActive(true);
        m_gPlaybutton.SetActive(true);
        m_bPayTable = false;
        AddBetButton.SetActive(true);
        RemoveBetButton.SetActive(true);
        Scattered.SetActive(true);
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
        if(winAmount > 0)
        {
            foreach (GameObject _go in lines)
            {
                _go.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject _go in lines)
            {
                _go.SetActive(true);
            }
        }
        
        if (winAmount > 0)
        {
            resLine.gameObject.SetActive(true);
        }


        if (m_bPlay)
            StartCoroutine("BlinkResultPlane");

        foreach (GameObject _go in m_gLineLabel)
        {
            _go.GetComponent<Text>().enabled = true;
        }
        foreach(GameObject _go in gMagicPortal)
        {
            _go.SetActive(true);
        }
    }

    /// <summary>
    /// After 2.4 seconds, shows every line object and starts blinking the objects named "MOLine"
    /// followed by 1, 5, 9, 11 and 15. GameObject.Find returns only active objects with those
    /// names.
    /// </summary>
    IEnumerator BlinkResultLines()
    {
        yield return new WaitForSeconds(2.40f);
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
        // Stopping by name ends every blinkOnLines started through StrtBlinkLinesOn on this
        // component. The loop below then leaves each line inactive.
        this.StopCoroutine("blinkOnLines");

        foreach (GameObject _go in lines)
        {
            _go.SetActive(true);
            _go.SetActive(false);
        }
    }

    public void StrtBlinkLinesOn(GameObject go)
    {
        this.StartCoroutine("blinkOnLines", go);
    }

    /// <summary>
    /// Switches the object on and off every half second. Nothing inside the loop changes timer, so
    /// once the loop starts it ends only when StopCoroutine is called with this coroutine's name.
    /// </summary>
    IEnumerator blinkOnLines(GameObject m_t)
    {
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0f)
        {
            m_t.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            m_t.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Runs on the same schedule as BlinkResultLines, but for objects named "P1", "P5", "P9", "P11"
    /// and "P15". These blink by moving between layers 0 and 9 rather than by being switched on and
    /// off.
    /// </summary>
    IEnumerator BlinkResultPlane()
    {
        yield return new WaitForSeconds(2.40f);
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
        this.StartCoroutine("blinkOn", go);
    }

    public void StopBlinkOn()
    {
        // Stopping by the string name ends every blinkOn started through StrtBlinkOn on this
        // component, so one call stops all blinking planes at once.
        this.StopCoroutine("blinkOn");
    }

    IEnumerator blinkOn(GameObject m_t)
    {
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0f)
        {
            m_t.layer = 0;
            yield return new WaitForSeconds(.5f);
            m_t.layer = 9;
            yield return new WaitForSeconds(.5f);
        }
    }

    bool bMsgDirty = false;
    /// <summary>
    /// While a message is showing, bMsgDirty makes further calls do nothing, so later alerts are
    /// dropped rather than queued. A non-permanent message hides itself after 2 seconds through
    /// HideAlert, and hideAlertBox clears the flag.
    /// </summary>
    private void showAlertBox(string msg, bool permanent){
        if (bMsgDirty == false)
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
        yield return new WaitForSeconds(2f);
        hideAlertBox ();
    }

    private void hideAlertBox(){
        AlertBox.GetComponentInChildren<Text>().text = string.Empty;
        AlertBox.gameObject.SetActive(false);
        bMsgDirty = false;
    }

	public void LeaveTable( ){
		// Leaving is allowed only in state 0, so the table cannot be left while a gamble or
		// collect is waiting for its reply.
		if (getState ()==0) {
			networkManager.LeaveRoom ();
			Application.LoadLevel ("MainMenu");
		}
	}
}
