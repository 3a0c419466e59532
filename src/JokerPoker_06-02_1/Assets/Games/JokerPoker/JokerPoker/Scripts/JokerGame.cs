/*
 * Runs one joker-poker seat as a state machine over a SmartFox room: add and remove adjust a local
 * stake, and deal sends an "MD" extension request whose packet starts with the current state
 * number. The server's "MR" reply is handed to the JokerResult component for display, and the
 * public Show* methods then apply the server balance, enable the next buttons and write a history
 * row. HistoryContent moves the state on after each result: DEAL to HOLD, a losing HOLD or
 * SMALL_BIG back to DEAL, and TAKE to DEAL, while a win waits in HOLD or SMALL_BIG for Take, Big
 * or Small. Payout multipliers arrive once after start and are shown scaled by the stake. A
 * pending chip refresh blocks betting, holds and windows until RefreshChips credits it.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
/// <summary>
///	State Machine. Handles State changes and User Action requests
///	
/// Also, updates the UI Screen, Buttons
/// </summary> 

[RequireComponent(typeof(SpriteAtlas))]

public class JokerPokerLogic : CGameLogic
{
    /// <summary>
    /// The numeric values go to the server as the first field of the deal packet, and the result
    /// handler tests state &gt;= HOLD, so DEAL=0, HOLD=1, TAKE=2, SMALL_BIG=3 must keep this order.
    /// </summary>
    public enum GAME_ACTION { NONE = -1, DEAL = 0, HOLD, TAKE, SMALL_BIG }
    /// <summary>
    /// Its order matches the indices 0 to 9 that the PAYOUTDETAILS reply fills in payouts.
    /// </summary>
    public enum JP_PAYOUT { JOKER, ROYAL_FLUSH, STAR_FLUSH, FOUR_OF_A_KIND, FULL_HOUSE, FLUSH, STRAIGHT, THREE_OF_A_KIND, TWO_PAIRS, JACK_OR_BETTER };
    /// <summary>
    /// Holds the raw server chip value. ShowHeld and the result methods split it into dBalance and
    /// fractdBalance, e.g. 12.75 becomes 12 and 0.75, and the label shows their sum.
    /// </summary>
    private double double_dBalance;
    /// <summary>
    /// Whole part of the balance. Bets are debited from it locally between server results, and each
    /// result overwrites it.
    /// </summary>
    private double dBalance;
    private double fractdBalance;
    public InputField inputBetAmt;
    /// <summary>
    /// Base multipliers per hand, stored in the index order of PAYOUTDETAILS. They stay null until
    /// that reply arrives, and showPayouts and SetPayoutDetails read them.
    /// </summary>
    private double[] payouts;
    /// <summary>
    /// Its length sizes payouts, so it needs at least ten labels. setWinButtons picks the winning
    /// label counted from the end.
    /// </summary>
    public Text[] Payouts;
    /// <summary>
    /// payouts multiplied by the current stake, rebuilt by showPayouts each time the stake changes.
    /// </summary>
    private double[] displaypayouts;
    public Text[] payoutCaptions;
    public Button dealButton, smallButton, bigButton;
    public GameObject doubleButton, pointingArrow;
    public Button takeButton;
    public Button addButton, removeButton;
    /// <summary>
    /// The five card images. showCardEmpty turns them all to the "--" sprite.
    /// </summary>
    public Transform[] cards;
    public GameObject[] goHolds;
    /// <summary>
    /// Held markers per card. setHeldButtons loops over goHolds' length to index this array, so it
    /// must be at least as long.
    /// </summary>
    public GameObject[] helds;
    public Sprite[] holdSprites, spriteSuits;
    public Image[] bonusSuits;
    public Text lblBonusBet;
    public Image imgBonus;
    private int defaultBetAmt = 1;
    /// <summary>
    /// Filled by LoadCards one frame after Start and keyed by sprite asset name. Dictionary.Add
    /// throws on a repeated name, so names under Cards must be unique.
    /// </summary>
    public Dictionary<string, Sprite> dictCards;
    private double bonusbets = 0;
    /// <summary>
    /// Bonus win from the last result. HistoryContent clears it after writing its row, so each
    /// bonus is shown and logged once.
    /// </summary>
    private double bonusWinamt = 0;
    private bool isBonusImage;
    private GameObject held;
    /// <summary>
    /// Card string from the server with apostrophe-separated entries, recorded in the history cards
    /// column.
    /// </summary>
    private string Cards = string.Empty;
    /// <summary>
    /// -1 means no bonus data. ShowSuit runs only when suit is 0 or more.
    /// </summary>
    private int bonus = -1;
    private int suit = -1;
    /// <summary>
    /// Hold flag per card, 1 held and 0 not, sent to the server by getHelds in the HOLD packet.
    /// </summary>
    private int[] h = new int[5];
    private string loadlevelName = "JokerPoker";
    /// <summary>
    /// Set after every deal send. The next Add, Remove or Deal then treats the existing stake as a
    /// new one and debits it from dBalance once before clearing the flag.
    /// </summary>
    private bool bisnewBet = false;
    private string holdcards;
    private GAME_ACTION state = GAME_ACTION.DEAL;
    /// <summary>
    /// Sent in the SMALL_BIG packet: 0 from BigMoney, 1 from SmallMoney.
    /// </summary>
    private int highlow;
    /// <summary>
    /// Name of the last player action, written to the history action column.
    /// </summary>
    private string action = string.Empty;
    private string handid = string.Empty;
    /// <summary>
    /// Round number for the history. It rises when a result has gameover set, so the next deal row
    /// shows the new round.
    /// </summary>
    private int hist_Count = 1;
    /// <summary>
    /// Becomes 1 once win blinking has started. setWinButtons stops blinking only when it is 1.
    /// </summary>
    private int blink = 0;
    private bool isTake;
    /// <summary>
    /// Server win amount for the current result. Any value of 1 or more counts as a win and enables
    /// Take, Big and Small.
    /// </summary>
    private double winamt = 0;
    /// <summary>
    /// Winning hand index from the server. 0 means no highlighted payout label.
    /// </summary>
    private int winOn = 0;
    private GameObject[] winObject;
    public AudioClip cardflip;
    public AudioClip clipSound;
    public AudioClip trySound;
    public AudioClip winSound;
    //added for double button effect
    public AudioClip takeSound;
    /// <summary>
    /// JokerResult on the same GameObject, which receives the cards to display.
    /// </summary>
    private JokerResult ResultObject;
    /// <summary>
    /// The last win amount. A Take records it as both bet and win in the history, then resets it to
    /// 0.
    /// </summary>
    private double tempTake = 0;
    /// <summary>
    /// The win staked on a Big or Small choice, logged as the bet for that history row.
    /// </summary>
    private double devBet = 0;
    private double tempDBalance;
    /// <summary>
    /// True while a refreshed chip amount waits to be accepted. It blocks bets, holds, deal and the
    /// windows.
    /// </summary>
    private bool isRefreshChips = false;
    public Button RefreshButton;
    /// <summary>
    /// Refresh amounts received since the last acceptance, added to dBalance by stopBlinkRefresh.
    /// </summary>
    private double refreshAmt;
    /// <summary>
    /// The first refresh notice stores its amount and starts blinking. Later notices only add to
    /// refreshAmt.
    /// </summary>
    private bool isRefreshTaken = false;
    public GameObject AlertBox;
    public Text AlertLabel;
    /// <summary>
    /// Chip value from the last MR reply. It reaches the balance only when a Show* method copies
    /// it.
    /// </summary>
    private double rchips;
    /// <summary>
    /// True while rules or history is open. Update ignores keyboard shortcuts then.
    /// </summary>
    private bool isWindowopend = false;
    private GameObject m_gRulesWindow;
    /// <summary>
    /// Server flag for the hand's end. It increments the round and closes the history entry with a
    /// newline.
    /// </summary>
    private bool isgameover = false;
    private bool isPayout;
    /// <summary>
    /// The label and caption that started blinking are kept so the same ones can be stopped later.
    /// </summary>
    private Text lblBlink;
    private Text captionBlink;
    /// <summary>
    /// False until the first history row is written. Every later row's fields start with a newline
    /// separator.
    /// </summary>
    private bool flag;

    // Use this for initialization
    private void Start()
    {
        // Requests fullscreen at the current resolution. A failure is only logged, so start-up
        // goes on.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (System.Exception e) { Debug.Log(e); }
        Init();
        ResultObject = GetComponent<JokerResult>();
        lblBonusBet.text = string.Empty;
        inputBetAmt.text = defaultBetAmt.ToString();
        // Deal needs a stake of at least 5, and AddBet caps the stake at 100.
        minTotalBetLimit = 5;
        maxTotalBetLimit = 100;
        totalBetPlaced = 0;
        addButton.interactable = true;
        removeButton.interactable = true;
        setWinButtons(false);
        setHoldButtons(false);
        setHeldButtons(false);
        HideRules();
        disableSuit();
        hideAlertBox();
        // The balance is read after a short delay rather than at once.
        StartCoroutine(GetBalance());
        // Started by name. The sprites are ready only from the next frame, so showCardEmpty must
        // not run before that.
        StartCoroutine("LoadCards");
        RefreshButton.gameObject.SetActive(false);

        // The reply comes back as PAYOUTDETAILS in OnGameMoveResponse, which fills payouts and the
        // labels.
        OnPostInit();
        isPayout = false;

    }
    /// <summary>
    /// used to get payout details
    /// </summary>
    private void OnPostInit()
    {

        networkManager.RequestPayoutDetails();
    }
    /// <summary>
    /// Loading cards sprites into dictionary
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadCards()
    {
        // Waits one frame before loading the sprites.
        yield return null;
        // Loads every Sprite under a Resources folder named Cards.
        Object[] objs = Resources.LoadAll("Cards", typeof(Sprite));

        dictCards = new Dictionary<string, Sprite>();
        for (int i = 0; i < objs.Length; i++)
        {
            dictCards.Add(objs[i].name, (Sprite)objs[i]);
        }
    }

    /// <summary>
    /// Reads the balance from the network manager after a short delay
    /// </summary>
    /// <returns></returns>
    IEnumerator GetBalance()
    {
        float time = 0.0f;
        yield return new WaitForSeconds(0.3f);
        time += Time.deltaTime;
        // The whole chip value goes into dBalance without a split, so fractdBalance is still 0 at
        // this point.
        dBalance = networkManager.DRealChips;
        balanceLabel.text = "" + (dBalance + fractdBalance);
    }


    #region UI FUNCTIONS
    /// <summary>
    /// Controls the UI Components of win buttons
    /// </summary>
    /// <param name="flag"></param>
    private void setWinButtons(bool flag)
    {
        takeButton.interactable = flag;
        smallButton.interactable = flag;
        bigButton.interactable = flag;
        // Deal is disabled whatever the flag. Callers that end a hand turn it back on themselves.
        dealButton.interactable = false;
        Debug.Log("winon:" + winOn);
        if (flag && winOn > 0)
        {
            // Counts from the end of the labels: with 10 labels, winOn 1 gives index 9 and winOn
            // 10 gives index 0.
            int win = Payouts.Length - winOn;
            lblBlink = Payouts[win];
            captionBlink = payoutCaptions[win];
            Debug.Log("Winning text: " + lblBlink.name + ", payouts length: " + Payouts.Length + ", index: " + win);
            blink = 1;
            strtBlinkDouble();
            strtBlinkLabel(lblBlink);
            strtBlinkLabel(captionBlink);
        }
        else if (blink == 1)
        {
            stopBlinkDouble();
            stopBlinkLabel(lblBlink);
            stopBlinkLabel(captionBlink);
        }
    }
    /// <summary>
    /// Controls the UI Components of hold buttons
    /// </summary>
    /// <param name="flag"></param>
    private void setHoldButtons(bool flag)
    {
        for (int i = 0; i < goHolds.Length; i++)
        {
            goHolds[i].GetComponent<Button>().interactable = flag;
        }
    }

    /// <summary>
    /// Toggling x buttons actions
    /// </summary>
    /// <param name="flag">Enable/disable</param>
    private void setHeldButtons(bool flag)
    {
        for (int i = 0; i < goHolds.Length; i++)
        {

            helds[i].SetActive(flag);
        }
    }

    /// <summary>
    /// Called when clicked on hold buttons
    /// </summary>
    /// <param name="i"></param>
    public void Hold(int i)
    {
        // A pending refresh shows a type-0 alert, which has no hide timer, and the hold is
        // ignored.
        if (isRefreshChips)
        {
            showAlertBox("Accept Refresh Amount", 0);
            return;
        }
        // Toggles the flag, the marker and the button sprite together: holdSprites[0] means not
        // held and [1] means held.
        if (h[i] == 1)
        {
            h[i] = 0;
            helds[i].SetActive(false);
            goHolds[i].GetComponent<Image>().sprite = holdSprites[0];
        }
        else
        {
            h[i] = 1;
            helds[i].SetActive(true);
            goHolds[i].GetComponent<Image>().sprite = holdSprites[1];
        }
    }


    /// <summary>
    /// called when click on add button
    /// </summary>
    public void AddBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        // Text that cannot be parsed becomes 0 and is rejected below as an invalid bet.
        double sAmt = 0;
        try
        {
            sAmt = double.Parse(inputBetAmt.text);
        }
        catch (System.Exception e)
        {
            sAmt = 0;
        }
        if (sAmt <= 0)
        {
            ShowAlert("Invalid Bet to proceed");
            return;
        }
        // After a finished hand the previous stake carries over. If the balance cannot cover even
        // the added amount, the stake is reset to 0.
        if (bisnewBet && dBalance < sAmt)
        {
            ShowAlert("Insufficient Balance to proceed");
            totalBetPlaced = 0;
            betLabel.text = "" + totalBetPlaced;
            showPayouts();
            return;
        }
        if (dBalance < sAmt)
        {
            Debug.Log("balance not available");
            ShowAlert("Insufficient Balance");
            return;
        }
        // Caps the total stake: with 98 staked, adding 5 gives 103, which is over 100 and is
        // refused.
        if ((totalBetPlaced + sAmt) > maxTotalBetLimit)
        {
            Debug.Log(" maxTotalBetLimit riched");
            ShowAlert("Max Bet Amount is: " + maxTotalBetLimit);
            return;
        }

        // The carried stake is cut to fit the balance. With balance 10, stake 20 and an add of 1:
        // the stake becomes 9 and the balance 1, then the add below gives 10 and 0.
        if (bisnewBet && totalBetPlaced > dBalance)
        {
            totalBetPlaced = dBalance - 1;
            dBalance = 1;
            bisnewBet = false;
            ShowAlert("Insufficient Balance");
            Debug.Log("balace not available");
        }
        // The carried stake is debited once: balance 50, stake 10, add 1 leaves balance 39 and
        // stake 11. Card faces reset unless a Take just did it.
        if (bisnewBet)
        {
            dBalance -= totalBetPlaced;
            if (!isTake)
            {
                dealButton.interactable = false;
                showCardEmpty();
            }
            
            Debug.Log("bis new bet calling");
        }
        PlayAudio(clipSound, false);
        handIdLabel.text = string.Empty;
        // The add itself moves the amount from the balance to the stake.
        totalBetPlaced += sAmt;
        dBalance -= sAmt;
        betLabel.text = "" + totalBetPlaced;
        balanceLabel.text = "" + (dBalance + fractdBalance);
        showPayouts();
        dealButton.interactable = true;
        bisnewBet = false;
        winLabel.text = string.Empty;
        // Echoes the parsed amount back, so text like "02" shows as "2".
        inputBetAmt.text = "" + sAmt;
    }
    /// <summary>
    /// Shows all cards face down
    /// </summary>
    private void showCardEmpty()
    {
        foreach (Transform card in cards)
        {
            // Needs a sprite named "--" in dictCards.
            card.GetComponent<Image>().sprite = dictCards["--"];
        }
        dealButton.interactable = true;
    }

    /// <summary>
    /// called on pressing remove button
    /// </summary>
    public void RemoveBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        double sAmt = 0;
        try
        {
            sAmt = double.Parse(inputBetAmt.text);
        }
        catch (System.Exception e)
        {
            sAmt = 0;
        }
        if (sAmt <= 0)
        {
            ShowAlert("Invalid Bet to proceed");
            return;
        }
        // Like AddBet, a carried stake the balance cannot cover by the entered amount is reset to
        // 0.
        if (dBalance < sAmt && bisnewBet)
        {
            Debug.Log("balance not available 1");
            totalBetPlaced = 0;
            betLabel.text = "" + totalBetPlaced;
            showPayouts();
            ShowAlert("Insufficient Balance to proceed with previous play");
            return;
        }
        // No more than the current stake can be removed.
        if (totalBetPlaced < sAmt)
        {
            Debug.Log("add a bet ");
            ShowAlert("Invalid Bet Amount");
            return;
        }
        
        // The carried stake is clipped to the whole balance, which drops to 0.
        if (bisnewBet && totalBetPlaced > dBalance)
        {
            Debug.Log("balance not available 2");
            totalBetPlaced = dBalance;
            dBalance = 0;
            bisnewBet = false;
            ShowAlert("Insufficient Balance");
        }
        if (bisnewBet)
        {
            // Debits the carried stake once before the removal: balance 50, stake 10, remove 1
            // leaves balance 41 and stake 9.
            dBalance -= totalBetPlaced
                ;
            if (!isTake)
            {
                dealButton.interactable = false;
                showCardEmpty();
            }
        }
        handIdLabel.text = string.Empty;
        totalBetPlaced -= sAmt;
        dBalance += sAmt;
        bisnewBet = false;
        dealButton.interactable = true;
        betLabel.text = "" + totalBetPlaced;
        // Deal stays off when the stake falls under 1.
        if (totalBetPlaced < 1)
        {
            dealButton.interactable = false;
        }
        PlayAudio(clipSound, false);
        balanceLabel.text = "" + (dBalance + fractdBalance);
        showPayouts();
        winLabel.text = string.Empty;
        inputBetAmt.text = "" + sAmt;
    }


    /// <summary>
    /// Plays audio
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="loop"></param>
    public void PlayAudio(AudioClip clip, bool loop)
    {
        // The clip is replaced on the shared AudioSource, so a new sound cuts off the current one.
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = loop;
    }
    /// <summary>
    /// Stops audio
    /// </summary>
    protected void StopAudio()
    {
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Stop();
    }


    /// <summary>
    /// method called when you clicked on deal button
    /// </summary>
    public void SendDealDetails()
    {
        Debug.Log("SendDealDetails: " + getState());
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }

        // Take, Big and Small also call this method, so these stake checks apply to them too.
        if (totalBetPlaced < 0 || dBalance < 0)
        {
            Debug.Log("balance not available");
            ShowAlert("Insufficient Balance");

            return;
        }
        // The minimum also applies in TAKE and SMALL_BIG, so a win can be taken or gambled only
        // while the stake still meets it.
        if (totalBetPlaced < minTotalBetLimit)
        {
            ShowAlert("Place min bet amount: " + minTotalBetLimit);
            return;
        }
        
        // Only a fresh deal checks the carried stake against the balance. Failing it clears the
        // stake and disables deal.
        if (bisnewBet && totalBetPlaced > dBalance && (int)getState() == (int)GAME_ACTION.DEAL)
        {
            Debug.Log("balance not available");
            ShowAlert("Insufficient Balance to proceed with previous play");
            totalBetPlaced = 0;
            betLabel.text = "" + totalBetPlaced;
            dealButton.interactable = false;
            return;
        }
        // Dealing straight after a hand, with no add or remove, debits the carried stake here
        // instead.
        if (bisnewBet && (int)getState() == (int)GAME_ACTION.DEAL)
        {
            dBalance -= totalBetPlaced;
            balanceLabel.text = "" + (dBalance + fractdBalance);
            Debug.Log("xxxx is : " + getState());

        }
        Debug.Log("state:" + getState());
        // With the minimum at 5 this branch is reached only if the minimum is lowered.
        if (totalBetPlaced < 1)
        {
            if (dBalance < 1)
                ShowAlert("Insufficient Balance");
            else
                ShowAlert("Place new Bet");
            return;
        }
        // The packet is built from the current state, so callers must set the state before calling
        // this method.
        SendBetDetails();
        inputBetAmt.text = defaultBetAmt.ToString();
        inputBetAmt.enabled = false;
        dealButton.interactable = false;
        addButton.interactable = false;
        setHoldButtons(false);
        removeButton.interactable = false;
        disableSuit();
        lblBonusBet.text = string.Empty;
        // Marks the stake as spent, so the next bet action or deal debits it again for the next
        // hand.
        bisnewBet = true;
        isTake = false;
        // The win label is cleared only when a new hand is dealt.
        if ((int)getState() == (int)GAME_ACTION.DEAL)
            winLabel.text = string.Empty;
    }


    /// <summary>
    /// Handles the game responses from the server
    /// </summary>
    /// <param name="evt"></param>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        // The payload of every command is read as an SFSObject.
        ISFSObject respObj = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                {
                    NetworkManager.CheckServerResponse(evt);
                    try
                    {

                        SFSObject arrResult = new SFSObject();
                        // The new chip value is only stored here. The Show* methods apply it after
                        // the cards are displayed.
                        rchips = respObj.GetDouble("realchips");
                        Debug.Log("Rchips: " + rchips);
                        arrResult = (SFSObject)respObj.GetSFSObject("result");
                        Cards = arrResult.GetUtfString("Cards");
                        bonusbets = arrResult.GetDouble("bonusbet");
                        bonus = arrResult.GetInt("bonus");
                        bonusWinamt = arrResult.GetDouble("bonuswinamt");
                        Debug.Log("bonuswinamout saved: " + bonusWinamt);
                        suit = arrResult.GetInt("suite");
                        isgameover = respObj.GetBool("gameover");
                        handid = respObj.GetUtfString("handid");
                        Debug.Log("getState() - " + getState());
                        // In DEAL the reply has the dealt cards and a HoldString of suggested
                        // holds, both passed to ResultObject.
                        if ((int)getState() == (int)GAME_ACTION.DEAL)
                        {
                            string holdString = arrResult.GetUtfString("HoldString");
                            Debug.Log("result Hold :" + holdString);
                            Debug.Log("result Cards :" + Cards);
                            ResultObject.ShowCardHold(Cards, holdString);
                            action = "Deal";
                        }
                        else if ((int)getState() >= (int)GAME_ACTION.HOLD)
                        {
                            // After a draw or a gamble the reply has the win amount and the
                            // winning hand index.
                            double winamount = respObj.GetDouble("winamount");
                            isBonusImage = arrResult.GetBool("BonusImage");
                            winOn = arrResult.GetInt("winOn");
                            winamt = winamount;
                            Debug.Log("is state :" + getState());
                            Debug.Log("winamt xxxx :" + winamt);
                            if (winamt >= 1)
                            {
                                Debug.Log("win amt true");
                                // A won Big or Small shows the gamble cards from "DupRes" instead
                                // of the hand.
                                if (getState() == GAME_ACTION.SMALL_BIG)
                                {
                                    Cards = arrResult.GetUtfString("DupRes");
                                    ResultObject.ShowCards(Cards);
                                    Debug.Log("CAME TO RESULT STATE 3:" + Cards);
                                }
                                else
                                {
                                    if (getState() == GAME_ACTION.HOLD)
                                    {
                                        action = "Hold&Deal";
                                    }
                                    // A won hand goes to ResultObject with the bonus data for the
                                    // full result display.
                                    ResultObject.ShowCards(Cards, winamt, bonus, bonusbets, suit, winOn);
                                }
                                // Keeps the win so a later Take can log it.
                                tempTake = winamt;

                            }
                            else if (getState() == GAME_ACTION.HOLD)
                            {
                                action = "Hold&Deal";
                                ResultObject.ShowCards(Cards);
                            }
                            //added for double button
                            else if (getState() == GAME_ACTION.TAKE)
                            {
                                Cards = "--'--'--'--'--";
                                ResultObject.ShowCardsTake(Cards);
                            }
                            else if (getState() == GAME_ACTION.SMALL_BIG)
                            {
                                Cards = arrResult.GetUtfString("DupRes");
                                Debug.Log("CAME TO RESULT STATE 3:" + Cards);
                                ResultObject.ShowCards(Cards);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A missing key or a failed cast ends reading here. Fields read before it
                        // keep their new values and the rest keep their old ones.
                        Debug.LogError("MR - Exception" + e);
                    }
                    break;
                }
            case "refreshChips":
                {
                    // Ignored outside this scene and outside DEAL, so a refresh during a hand is
                    // lost.
                    if (Application.loadedLevelName == loadlevelName)
                    {
                        Debug.Log("Joker Poker real chips :" + respObj.GetDouble("realchips") + "state is :" + getState());
                        if ((int)getState() == (int)GAME_ACTION.DEAL)
                        {
                            isRefreshChips = true;
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = respObj.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (System.Exception e)
                                {
                                    Debug.Log("exception came in joker poker");
                                }
                            }
                            else
                            {
                                // Later notices add up: 100 and then 50 credit 150 on acceptance.
                                double tempref = respObj.GetDouble("refreshAmount");
                                refreshAmt += tempref;
                            }
                        }


                    }
                    break;
                }
            case "PAYOUTDETAILS":
                {
                    Debug.Log("PayoutDetails");
                    NetworkManager.CheckServerResponse(evt);
                    // The array is sized by the labels, but ten fixed indices are written, so at
                    // least ten labels are needed.
                    payouts = new double[Payouts.Length];
                    payouts[0] = respObj.GetDouble("WLGSPECIAL");
                    payouts[1] = respObj.GetDouble("ROYALFLUSH");
                    payouts[2] = respObj.GetDouble("STRTFLUSH");
                    payouts[3] = respObj.GetDouble("FOUROFAKIND");
                    payouts[4] = respObj.GetDouble("FULLHOUSE");
                    payouts[5] = respObj.GetDouble("FLUSH");
                    payouts[6] = respObj.GetDouble("STRT");
                    payouts[7] = respObj.GetDouble("THREEOFAKIND");
                    payouts[8] = respObj.GetDouble("TWOPAIRS");
                    payouts[9] = respObj.GetDouble("JACKSANDBETTER");
                    SetPayoutDetails();

                    break;
                }
        }
    }
    /// <summary>
    /// used to set payoutdetails on choose up
    /// </summary>
    private void SetPayoutDetails()
    {
        for (int i = 0; i < payouts.Length; i++)
        {
            // Shows the base multipliers, the same as a stake of 1.
            Payouts[i].text = payouts[i] + "";
        }
        // Passes a copy of the values to the rules window.
        rules.UpdatePayoutDetails(new List<double>(payouts));
    }
    /// <summary>
    /// SentDeal details to server to get cards
    /// </summary>
    private void SendBetDetails()
    {
        string dealPack = string.Empty;
        SFSObject obj = new SFSObject();
        if ((int)getState() == (int)GAME_ACTION.DEAL)
        {
            handIdLabel.text = string.Empty;
            // Comma-separated packets: DEAL with stake 10 is "0,10", HOLD is "1,10,1'0'0'1'0", Big
            // is "3,0" and TAKE is "2".
            dealPack = ((int)getState()) + "," + totalBetPlaced;
        }
        else if (getState() == GAME_ACTION.HOLD)
        {
            dealPack = ((int)getState()) + "," + totalBetPlaced + "," + getHelds();
        }
        else if (getState() == GAME_ACTION.SMALL_BIG)
        {
            dealPack = ((int)getState()) + "," + highlow;
        }
        else
        {
            dealPack = ((int)getState()) + "";
            handIdLabel.text = string.Empty;
        }
        Debug.Log("sending " + getState() + " - " + dealPack);
        obj.PutUtfString("MDOS", dealPack);
        // Sends an "MD" extension request to the room joined last, and the reply comes back as
        // "MR".
        networkManager.SfxServer.Send(new ExtensionRequest("MD", obj, networkManager.SfxServer.LastJoinedRoom));
    }


    /// <summary>
    /// GEtting Held ids
    /// </summary>
    /// <returns></returns>
    private string getHelds()
    {
        // Five flags joined by apostrophes, e.g. cards 0 and 3 held give "1'0'0'1'0".
        return h[0] + "'" + h[1] + "'" + h[2] + "'" + h[3] + "'" + h[4];
    }


    /// <summary>
    /// after server response then only show screen
    /// shows what are cards selected to hold buttons based on previous plays
    /// </summary>
    /// <param name="Holdstr"></param>
    public void ShowHeld(string Holdstr)
    {
        // Holdstr lists card indices separated by apostrophes, e.g. "0'3" pre-holds cards 0 and 3.
        // Empty entries are skipped.
        string[] holdheld = Holdstr.Split('\'');
        Debug.Log("ShowHeld - " + getState() + ", HoldStr: " + Holdstr + ", holdheld: " + holdheld.Length);
        for (int i = 0; i < holdheld.Length; i++)
        {
            if (!holdheld[i].Trim().Equals(string.Empty))
            {
                int ix = int.Parse(holdheld[i].Trim());
                // Setting the flag to 0 first makes Hold turn it to held whatever its earlier
                // value. An index outside 0 to 4 throws.
                h[ix] = 0;
                Hold(ix);
            }
        }

        Debug.Log("calling again");
        //Error fix
        if (suit >= 0)
        {
            Debug.Log("ok");
            ShowSuit(suit, bonus, bonusbets);
        }
        // Turns on holds and deal so the player can draw, and keeps the win buttons off.
        setHoldButtons(true);
        setWinButtons(false);
        dealButton.interactable = true;
        winLabel.text = "" + winamt;
        handIdLabel.text = handid;
        double_dBalance = rchips;
        // Splits the server chips: 12.75 becomes dBalance 12 and fractdBalance 0.75.
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = "" + (dBalance + fractdBalance);


        // With the state at DEAL, this writes the round's first row and moves the state to HOLD.
        HistoryContent();



    }



    /// <summary>
    /// on pressing deal shows the cards which are dealed
    /// </summary>
    public void ShowCardsAnimResult()
    {

        // A win waits for Take, Big or Small. Otherwise betting and deal are turned back on at
        // once.
        if (winamt >= 1)
        {
            setWinButtons(true);

        }
        else
        {
            setWinButtons(false);
            dealButton.interactable = true;
            addButton.interactable = true;
            removeButton.interactable = true;
            if (bonusWinamt > 0)
            {
                PlayAudio(winSound, false);
            }
            else
                PlayAudio(trySound, false);
        }
        setHoldButtons(false);
        //Error fix
        if (suit >= 0)
        {
            Debug.Log("ok");
            ShowSuit(suit, bonus, bonusbets);
        }
        imgBonus.enabled = isBonusImage;
        // The win label adds any bonus win, e.g. 20 + 5 shows 25.
        if (bonusWinamt > 0)
            winLabel.text = "" + (bonusWinamt + winamt);
        else
            winLabel.text = "" + winamt;
        double_dBalance = rchips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = "" + (dBalance + fractdBalance);

        Debug.Log("ShowCardsAnimResult - " + getState());
   

        // Runs after the labels are set because it clears bonusWinamt and may move the state back
        // to DEAL.
        HistoryContent();
        // With no whole chip left and no win, the stake is cleared so deal cannot repeat it.
        if ((dBalance < 1 && winamt < 1) )
        {
            isPayout = false;
            totalBetPlaced = 0;
            showPayouts();
            betLabel.text = "" + totalBetPlaced;
        }

    }

    /// <summary>
    /// Method triggered when clicked on double button
    /// </summary>
    public void ShowCardsTakeResult()
    {
        // Acts only in TAKE. It resets the cards and betting buttons after the win is collected.
        if (getState() == GAME_ACTION.TAKE)
        {
           
            showCardEmpty();
            setWinButtons(false);
            addButton.interactable = true;
            removeButton.interactable = true;
            setHoldButtons(false);
            //Error fix
            if (suit >= 0)
            {
                Debug.Log("ok");
                ShowSuit(suit, bonus, bonusbets);
            }
            imgBonus.enabled = isBonusImage;
            PlayAudio(winSound, false);
            winLabel.text = "" + winamt;
            double_dBalance = rchips;
            dBalance = (int)double_dBalance;
            fractdBalance = double_dBalance - dBalance;
            balanceLabel.text = "" + (dBalance + fractdBalance);
            // Tells the next Add or Remove that the cards are already face down.
            isTake = true;
            Debug.Log("ShowCardTakeResult - " + getState());

            // Logs the taken amount and moves the state back to DEAL.
            HistoryContent();

            dealButton.interactable = true;
        }
    }

    public void ShowCardsAnimResult(double _wina, int _bonus, double _bonusbets, int _suit, int _winOn)
    {
        //Error fix
        if (_suit >= 0)
        {
            Debug.Log("ShowCardsAnimResult - suit: " + _suit + ", bonus: " + _bonus + ", bonusbets: " + _bonusbets);
            ShowSuit(_suit, _bonus, _bonusbets);
        }
        // Reads the winamt field set by the MR handler, not the passed amount.
        if (winamt >= 1)
        {
            setHoldButtons(false);
            setWinButtons(true);

        }
        else
        {
            setHoldButtons(false);
            setHeldButtons(false);
            setWinButtons(false);
            dealButton.interactable = true;
            addButton.interactable = true;
            removeButton.interactable = true;
            // A loss returns the state to DEAL here, before HistoryContent runs.
            setState(GAME_ACTION.DEAL);
            if (bonusWinamt > 0)
            {
                PlayAudio(winSound, false);
            }
            else
                PlayAudio(trySound, false);
        }
        if (bonusWinamt > 0)
            winLabel.text = "" + (winamt + bonusWinamt);
        else
            winLabel.text = "" + winamt;
        double_dBalance = rchips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = "" + (dBalance + fractdBalance);
        imgBonus.enabled = isBonusImage;
        Debug.Log("ShowCardsAnimResult - " + getState());
        
        HistoryContent();
    }

    /// <summary>
    /// Making all helds(boolean array) values to 0(false)
    /// </summary>
    public void makeZero()
    {
        // Setting each flag to 1 makes Hold toggle it to 0 and show the unheld sprite. While a
        // refresh is pending, Hold returns early and the flag stays 1.
        for (int i = 0; i < h.Length; i++)
        {
            h[i] = 1;
            Hold(i);
        }
    }

    /// <summary>
    /// called when click on take winamount amount button
    /// </summary>
    public void TakeMoney()
    {
        Debug.Log("Take money called");
        // The state is set first so SendDealDetails builds the TAKE packet "2".
        setState(GAME_ACTION.TAKE);
       
        SendDealDetails();
        setWinButtons(false);
        dealButton.interactable = false;

        action = "Take";

    }

    /// <summary>
    ///  called when clicked on big button
    /// </summary>
    public void BigMoney()
    {
        setState(GAME_ACTION.SMALL_BIG);
        // 0 marks Big in the SMALL_BIG packet.
        highlow = 0;
        SendDealDetails();
        setWinButtons(false);
        action = "Big";
        // The current win is the amount gambled, logged as the bet.
        devBet = winamt;

    }
    /// <summary>
    ///  called when clicked on small button
    /// </summary>
    public void SmallMoney()
    {
        setState(GAME_ACTION.SMALL_BIG);
        // 1 marks Small in the SMALL_BIG packet.
        highlow = 1;
        SendDealDetails();
        setWinButtons(false);
        action = "Small";
        devBet = winamt;
    }

    /// <summary>
    /// sets state of the game
    /// </summary>
    /// <param name="st"></param>
    private void setState(GAME_ACTION st)
    {
        Debug.Log("Set State - prev: " + state + ", new: " + st);
        state = st;
    }
    private GAME_ACTION getState() { return state; }
    /// <summary>
    /// Scales the payouts by the placed bet
    /// </summary>
    private void showPayouts()
    {
        displaypayouts = new double[Payouts.Length];
        for (int i = 0; i < Payouts.Length; i++)
        {
            // A stake of 0 or less shows the base values. Otherwise, e.g. multiplier 50 with stake
            // 10 shows 500.
            if(totalBetPlaced<=0)
             displaypayouts[i] = payouts[i] * (1);
            else
            displaypayouts[i] = payouts[i] * (totalBetPlaced);
        }
        updatePayoutDetails();
    }
    /// <summary>
    /// updating payoutdetails
    /// </summary>
    private void updatePayoutDetails()
    {
        for (int i = 0; i < payouts.Length; i++)
        {
            Payouts[i].text = displaypayouts[i] + "";
        }
    }

    void Update()
    {
        // Each shortcut fires only when its button is interactable, so keys follow the same gating
        // as clicks.
        if (!isWindowopend)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (addButton.interactable)
                    AddBet();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (removeButton.interactable)
                    RemoveBet();
            }
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                if (dealButton.interactable)
                    SendDealDetails();
            }

            // Keys 1 to 5, on the top row or keypad, toggle holds 0 to 4.
            if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
            {
                if (goHolds[0].GetComponent<Button>().interactable)
                    Hold(0);
            }
            if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
            {
                if (goHolds[1].GetComponent<Button>().interactable)
                    Hold(1);
            }
            if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
            {
                if (goHolds[2].GetComponent<Button>().interactable)
                    Hold(2);
            }
            if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
            {
                if (goHolds[3].GetComponent<Button>().interactable)
                    Hold(3);
            }
            if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5))
            {
                if (goHolds[4].GetComponent<Button>().interactable)
                    Hold(4);
            }

            if (Input.GetKeyDown(KeyCode.B) && bigButton.GetComponent<Button>().interactable)
            {
                BigMoney();
            }
            if (Input.GetKeyDown(KeyCode.S) && smallButton.GetComponent<Button>().interactable)
            {
                SmallMoney();
            }
            // Delete or keypad period takes the win.
            if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.KeypadPeriod))
            {
                if (takeButton.GetComponent<Button>().interactable)
                    TakeMoney();
            }
        }
    }
    /// <summary>
    /// for some reason if we lost conection to server we have to send the user to gamelobby
    /// </summary>
    void FixedUpdate()
    {
        // Checked on every fixed step. While disconnected, each step shows the alert and starts a
        // reload coroutine.
        checkNetWork();
    }
    /// <summary>
    /// it makes abutton ti blink(start)
    /// </summary>
    public void strtBlinkDouble()
    {
        // Swaps the double label to its enabled sprite and shows the arrow, without a timed blink.
        doubleButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("Label_Enabled");
        pointingArrow.SetActive(true);
    }
    /// <summary>
    /// it makes button stop blinking
    /// </summary>
    public void stopBlinkDouble()
    {
        doubleButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("Label_Disabled");
        pointingArrow.SetActive(false);
    }
    /// <summary>
    /// it makes text to blink
    /// </summary>
    /// <returns></returns>
    IEnumerator blinkDouble()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;
        print("TIME IS : " + timer);
        while (timer > 0)
        {
            doubleButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnBlue");
            yield return new WaitForSeconds(0.5f);
            doubleButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnRed");
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// it makes button blink(start)
    /// </summary>
    /// <param name="t"></param>
    public void strtBlinkLabel(Text t)
    {
        // Started by name so StopCoroutine with the same name can stop it.
        StartCoroutine("blinkLabel", t);        
    }
    /// <summary>
    /// it makes button stop blink
    /// </summary>
    /// <param name="t"></param>
    public void stopBlinkLabel(Text t)
    {
        // Stopping by name ends every blinkLabel coroutine on this behaviour, so one call stops
        // both label and caption. The second call only resets the color.
        StopCoroutine("blinkLabel");
        t.color = Color.white;
    }
    /// <summary>
    /// it makes text to blink
    /// </summary>
    /// <param name="m_t"></param>
    /// <returns></returns>
    IEnumerator blinkLabel(Text m_t)
    {
        // Runs until StopCoroutine stops it, switching green and white every half second.
        float timer = 0.0f;
        timer += Time.deltaTime;
        while (timer > 0)
        {
            m_t.color = Color.green;
            yield return new WaitForSeconds(0.5f);
            m_t.color = Color.white;
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// Shows the bonus suits and the flush bet
    /// </summary>
    /// <param name="suit"></param>
    /// <param name="bonus"></param>
    /// <param name="bonbet"></param>
    private void ShowSuit(int suit, int bonus, double bonbet)
    {
        Debug.Log("ShowSuite - suit: " + suit + ", bonus: " + bonus + ", bonusbet: " + bonbet);
        // Shows the first `bonus` icons, all with the suit's sprite: bonus 3 and suit 2 show three
        // copies of spriteSuits[2]. bonus must not exceed bonusSuits' length.
        for (int i = 0; i < bonus; i++)
        {
            bonusSuits[i].enabled = true;
            bonusSuits[i].sprite = spriteSuits[(suit)];
        }
        // The flush bet label is not cleared here. SendDealDetails clears it on the next deal.
        if (bonbet > 0)
        {
            lblBonusBet.text = "Flush Bet :" + bonbet;
        }
    }

    /// <summary>
    /// Hides the bonus suits and the bonus image
    /// </summary>
    private void disableSuit()
    {
        Debug.Log("DisableSuit");
        for (int i = 0; i < bonusSuits.Length; i++)
        {
            bonusSuits[i].enabled = false;
        }
        imgBonus.enabled = false;
    }
    /// <summary>
    /// Leaves the room only in deal state
    /// </summary>
    public override void LeaveRoom()
    {
        Debug.Log("Leave Room");
        // Leaving is ignored in the middle of a hand.
        if ((int)getState() == (int)GAME_ACTION.DEAL)
            base.LeaveRoom();
    }
    /// <summary>
    /// Adds the current play to the history
    /// </summary>
    public void HistoryContent()
    {
        Debug.Log("history state: " + getState());
        // One string per history column, appended to the history window in order.
        string h1 = string.Empty, h2 = string.Empty, h3 = string.Empty, h4 = string.Empty, h5 = string.Empty, h6 = string.Empty;
        // Every row after the first starts each column with a newline.
        if (flag)
        {
            h1 = h2 = h3 = h4 = h5 = h6 = "\n";
        }
        else
        {
            flag = true;
        }
        // Increments before the row is written, so the next deal row gets the new round number.
        if (isgameover)
        {
            hist_Count++;
        }
        // Only the deal row gets the round and hand id, and the state moves on to HOLD.
        if ((int)getState() == (int)GAME_ACTION.DEAL)
        {
            h1 += hist_Count;
            h2 += handid;
            setState(GAME_ACTION.HOLD);
        }
        else if (getState() == GAME_ACTION.HOLD && winamt < 1)
        {
            setState(GAME_ACTION.DEAL);
        }
        h3 += Cards;
        // A gamble logs the staked win as its bet. A lost gamble returns to DEAL, and a won one
        // stays for another choice.
        if (getState() == GAME_ACTION.SMALL_BIG)
        {
            h4 += devBet;
            if (winamt < 1)
            {
                setState(GAME_ACTION.DEAL);
            }
        }
        else if (getState() != GAME_ACTION.TAKE)
        {
            h4 += totalBetPlaced;
        }
        // Take logs the taken amount as both bet and win, e.g. 40 with bonus 5 shows "40+5(B)",
        // then clears tempTake.
        if (getState() == GAME_ACTION.TAKE)
        {
            h4 += tempTake;
            if (bonusWinamt > 0)
            {
                h6 += tempTake + "+" + bonusWinamt + "(B)";
            }
            else
            {
                h6 += tempTake;
            }
            
            setState(GAME_ACTION.DEAL);
            tempTake = 0;
        }
        else
        {
            if (bonusWinamt > 0)
            {
                h6 += winamt + "+" + bonusWinamt + "(B)";
            }
            else
            {
                h6 += winamt;
            }       
        }
        h5 += action;
        // The end of the hand closes each column with a newline and turns the bet input back on.
        if (isgameover)
        {
            h1 += "\n";
            h2 += "\n";
            h3 += "\n";
            h4 += "\n";
            h5 += "\n";
            h6 += "\n";
            inputBetAmt.enabled = true;
        }
        List<string> lstStr = new List<string>();
        lstStr.Add(h1);//round
        lstStr.Add(h2);//hand id
        lstStr.Add(h3);//cards
        lstStr.Add(h4);//bet amount
        lstStr.Add(h5);//action
        lstStr.Add(h6);//WIn amount
        history.UpdateHistory(lstStr);
        // Cleared so the bonus is not logged or shown again with the next result.
        bonusWinamt = 0;
    }
    /// <summary>
    /// Opens the history window
    /// </summary>
    public void _ShowHistory()
    {
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        // Only one window is open at a time. Opening history closes rules.
        if (isWindowopend)
            HideRules();
        isWindowopend = true;
        history.gameObject.SetActive(true);
    }
    /// <summary>
    /// Closes the history window
    /// </summary>
    public void _HideHistory()
    {
        HideHistory();
        isWindowopend = false;
    }
    /// <summary>
    /// Opens the rules window
    /// </summary>
    public void ShowRules()
    {
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        // Opening rules closes history.
        if (isWindowopend)
            HideHistory();
        isWindowopend = true;
        rules.gameObject.SetActive(true);
    }
    /// <summary>
    /// Closes the rules window
    /// </summary>
    public void HideRules()
    {
        rules.gameObject.SetActive(false);
        isWindowopend = false;
    }

    public void ShowAlert(string label)
    {
        // Type 1 hides itself after two seconds.
        showAlertBox(label, 1);
    }
    #endregion
    #region ALERTBOX
    private void hideAlertBox()
    {
        AlertBox.gameObject.SetActive(false);
        AlertLabel.text = string.Empty;
    }

    private void showAlertBox(string msg, int type)
    {
        AlertBox.gameObject.SetActive(true);
        AlertLabel.text = msg;
        // Only type 1 starts a hide timer. Other types stay until a later hideAlertBox call.
        if (type == 1)
            StartCoroutine(HideAlert());
    }
    /// <summary>
    /// Hides the alert box after two seconds
    /// </summary>
    /// <returns></returns>
    IEnumerator HideAlert()
    {
        // Every type-1 alert starts its own timer, and each timer hides whatever alert is showing
        // when it ends.
        yield return new WaitForSeconds(2f);
        hideAlertBox();
    }
    #endregion

    /// <summary>
    /// method to select on refreshing the chips
    /// </summary>
    public void RefreshChips()
    {
        // Accepting the refresh credits the stored amount and unlocks the table.
        stopBlinkRefresh();
    }
    private void strtBlinkRefresh()
    {
        RefreshButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnRefresh");
        RefreshButton.gameObject.SetActive(true);
        // Started by name so stopBlinkRefresh can stop it.
        StartCoroutine("blinkRefreshButton");
    }
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkRefreshButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnRefresh");
        RefreshButton.gameObject.SetActive(false);
        // Credits the whole-chip part: balance 20 with 150 pending becomes 170.
        dBalance += refreshAmt;
        refreshAmt = 0;
        balanceLabel.text = "" + (dBalance + fractdBalance);
        // Resets the flag so the next refresh notice starts a new blink.
        isRefreshTaken = false;
    }
    /// <summary>
    /// makes the refresh button blink
    /// </summary>
    /// <returns></returns>
    IEnumerator blinkRefreshButton()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;
        yield return null;
        // Runs until stopped, switching between normal and hover sprites every 0.4 seconds.
        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnRefresh");
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("BtnRefresh_Hover");
            yield return new WaitForSeconds(0.4f);
        }
    }
    #region NETWORK CONNECTION
    /// <summary>
    /// Returns to the login screen when the connection is lost
    /// </summary>
    private void checkNetWork()
    {
        if (networkManager.SfxServer.IsConnected == false)
        {
            // Type 2 has no hide timer, so the alert stays until the scene changes.
            showAlertBox("Please Wait Network is not Responding", 2);
            StartCoroutine(reLoadLoginScreen());
        }
    }

    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3);
        showAlertBox("ReLogin Again", 1);
        // After three seconds it loads the build's first scene.
        Application.LoadLevel(0);
    }
    #endregion
}
