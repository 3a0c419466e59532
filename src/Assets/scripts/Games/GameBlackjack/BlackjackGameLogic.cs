/*
 * Runs the client side of a blackjack table. It sends deal, action and insurance requests to a
 * SmartFoxServer extension and handles the replies in OnExtensionResponse, which dispatches by
 * command name. A deal reply fills the deck regions and builds the turn map dictDeckPositions,
 * which holds the dealer at key 15 plus every seat deck that received cards. DealCards then
 * animates the deal, and StartGame either runs the insurance prompts or begins play. The shared
 * index currentTurn walks the map's keys upward through GetNextDeck, and each HIT, STAND, SPLIT or
 * DOUBLE reply updates the current deck and ends in CheckStatus. A FINAL message reveals the
 * dealer's cards, shows the results, writes history and offers a rebet from the stored bet stacks
 * of seats 3 and 9.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using GameEnums;

/// <summary>
/// Members used here but not declared in this class, such as DeckRegions, dictCards,
/// totalBetPlaced, networkManager and SetBalance, are inherited from BJGameLogic.
/// </summary>
public class BlackjackGameLogic : BJGameLogic
{
    /// <summary>
    /// Receives each DealerState as an int through the integer parameter "DealerState"; the
    /// controller's transitions are keyed on that number.
    /// </summary>
    public Animator DealerAnimator;

    public Button BtnDeal;
    /// <summary>
    /// Shown at the end of a round only when isValidForRebet passes; Rebet hides it again.
    /// </summary>
    public Button BtnRebet;
    /// <summary>
    /// BtnSplit, BtnHit, BtnStand and BtnDouble are toggled together by DisableButtons and shown
    /// one by one by UpdateActions from the current deck's allowed actions.
    /// </summary>
    public Button BtnSplit;
    public Button BtnHit;
    public Button BtnStand;
    public Button BtnDouble;

    //refresh Chips
    public Button BtnRefresh;
    /// <summary>
    /// Becomes true when the first REFRESHCHIPS amount is taken. Later amounts are added to
    /// refreshAmt until stopBlinkRefresh credits the total and resets this flag.
    /// </summary>
    private bool isRefreshTaken=false;

    /// <summary>
    /// Insurance prompt, opened by CheckInsurance and closed by OnClickInsurance before the choice
    /// is sent.
    /// </summary>
    public GameObject windowInsurance;

    /// <summary>
    /// Each value's number equals its index in animationStates, so Array.IndexOf on a state hash
    /// maps back to this enum; Init must fill the hashes in this exact order.
    /// </summary>
    public enum DealerState
    {
        Idle,
        Deck,
        IdleToDeck,
        DeckToIdle,
        DeckToDealer,
        DealerToDeck,
        DealerToIdle,
        DeckToPlayer2,
        Player2ToDeck,
        Player2ToIdle,
        DeckToPlayer4,
        Player4ToDeck,
        Player4ToIdle
    }

    /// <summary>
    /// Last state written to DealerAnimator; every writer sets it first and then pushes it to the
    /// parameter.
    /// </summary>
    private DealerState animationState;
    /// <summary>
    /// Taken from the deal reply; StartGame uses it to choose between the insurance round and
    /// normal play.
    /// </summary>
    private bool insurance;

    private string loadlevelName = "BlackJack";
    /// <summary>
    /// Animator state-name hashes, 13 entries, where index n holds the hash for DealerState value
    /// n.
    /// </summary>
    private int[] animationStates;
    /// <summary>
    /// A FINAL payload that arrives while LastAction is still DEAL is parked here. StartPlaying
    /// processes it once the deal animation and any insurance round are over, and OnGameComplete
    /// clears it.
    /// </summary>
    private ISFSObject finalData;

    /// <summary>
    /// Key in dictDeckPositions of the deck whose turn it is. At -1 no deck is current, so
    /// GetNextDeck and GetNextDeckInsurance begin scanning at index 0.
    /// </summary>
    private int currentTurn = -1;
    /// <summary>
    /// Count of completed rounds, incremented in UpdateHistory and shown as the first history
    /// column.
    /// </summary>
    private int handsCount;
    static Dictionary<string, int> jk;
    public BlackjackGameLogic()
    {

    }

    /// <summary>
    /// Uses the dictionary indexer, so reading it while currentTurn is -1 or any key not in the map
    /// throws KeyNotFoundException.
    /// </summary>
    BJDeckRegion CurrentDeck
    {
        get { return dictDeckPositions[currentTurn]; }
    }

    /// <summary>
    /// Order matters: InitServer must assign networkManager before the name and balance lines below
    /// read from it.
    /// </summary>
    void Start()
    {
      
        //for changing the resolution
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        // Subscribes to extension responses before Init starts loading card sprites in the
        // background.
        InitServer();
        Init();

        txtName.text = (networkManager.Player.PlayerName);
        // The player's balance is set from DRealChips once on scene start; later changes go
        // through SetBalance and the FINAL reply.
        networkManager.Player.SetBalance(networkManager.DRealChips);
        // Two decimals are always shown, so a balance of 1234.5 reads "1234.50".
        txtBalance.text = string.Empty + string.Format("{0:0.00}", networkManager.Player.GetBalance());
        txtHandId.text = string.Empty;

        // The refresh button stays hidden until a REFRESHCHIPS message starts it blinking.
        BtnRefresh.gameObject.SetActive(false);
        PlayDealerAnimation(DealerState.Idle);
    }
   
    /// <summary>
    /// Enter or keypad Enter acts like clicking Deal, but only while no window is open and the deal
    /// button is active.
    /// </summary>
    void Update()
    {
        if (!IsWindowOpend)
        {
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                if (BtnDeal.GetComponent<Button>().IsActive())
                {
                    OnClickedAction((int)GameEnums.BJAction.DEAL);
                }
            }
        }
    }

    /// <summary>
    /// Keeps animationState and the Animator parameter in step; the coroutines below set both
    /// directly in the same way.
    /// </summary>
    void PlayDealerAnimation(DealerState state)
    {
        animationState = state;
        DealerAnimator.SetInteger("DealerState", (int)animationState);
    }

    /// <summary>
    /// Resets the table UI, builds the state-hash table, runs base.Init, makes a fresh empty turn
    /// map and starts loading card sprites.
    /// </summary>
    public void Init()
    {
        ShowDealButton(false);
        DisableButtons(false);
        // With false, ShowArrow only hides the highlight and never reads CurrentDeck, so it is
        // safe to call while currentTurn is -1.
        ShowArrow(false);
        BtnRebet.gameObject.SetActive(false);
        windowInsurance.SetActive(false);
        LastAction = GameEnums.BJAction.NONE;
        // Horizontal spacing between cards in one deck: the card at index n is placed at x = 20 *
        // n, so a third card sits at 40.
        cardOffset = 20;

        // Filled in DealerState order so that index n matches enum value n for the reverse lookups
        // in SetAnimationState.
        animationStates = new int[13];
        animationStates[0] = Animator.StringToHash("Idle");
        animationStates[1] = Animator.StringToHash("Deck");
        animationStates[2] = Animator.StringToHash("IdleToDeck");
        animationStates[3] = Animator.StringToHash("DeckToIdle");
        animationStates[4] = Animator.StringToHash("DeckToDealer");
        animationStates[5] = Animator.StringToHash("DealerToDeck");
        animationStates[6] = Animator.StringToHash("DealerToIdle");
        animationStates[7] = Animator.StringToHash("DeckToPlayer2");
        animationStates[8] = Animator.StringToHash("Player2ToDeck");
        animationStates[9] = Animator.StringToHash("Player2ToIdle");
        animationStates[10] = Animator.StringToHash("DeckToPlayer4");
        animationStates[11] = Animator.StringToHash("Player4ToDeck");
        animationStates[12] = Animator.StringToHash("Player4ToIdle");

        base.Init();

        // Created after base.Init, so this map is the one used for every round that follows.
        dictDeckPositions = new Dictionary<int, BJDeckRegion>();
        // Started by name, so the coroutine method must keep the name LoadCards.
        StartCoroutine("LoadCards");
    }

    /// <summary>
    /// Waits one frame, then loads every Sprite in the Resources folder "Cards" into dictCards,
    /// keyed by asset name. Card strings from the server, including the placeholder "emptyrb", are
    /// looked up by these names, and a duplicate name would make Dictionary.Add throw.
    /// </summary>
    IEnumerator LoadCards()
    {
        yield return 0;

        UnityEngine.Object[] objs = Resources.LoadAll("Cards", typeof(Sprite));
        dictCards = new Dictionary<string, Sprite>();

        for (int i = 0; i < objs.Length; i++)
        {
            dictCards.Add(objs[i].name, (Sprite)objs[i]);
        }
    }

    //Non sfs methods
    #region methods

    public override void OnDeckRegionCreated(BJDeckRegion deck)
    {
        // The array is created lazily on the first region with 16 slots, indexed by deck position;
        // slot 15 is used as the dealer.
        if (DeckRegions == null)
        {
            DeckRegions = new BJDeckRegion[16];
        }
        // A region whose deckPos falls outside 0 to 15 would throw IndexOutOfRangeException here.
        DeckRegions[deck.DeckInfo.deckPos] = deck;
    }

    /// <summary>
    /// Finds the network manager by tag and subscribes OnExtensionResponse; OnDestroy removes the
    /// same handler so replies are not delivered to a destroyed object.
    /// </summary>
    private void InitServer()
    {
        networkManager = GameObject.FindWithTag("NetworkManager").GetComponent<NetworkManager>();
        networkManager.SfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }
    private void RemoveEventListener()
    {
        networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }
    void OnDestroy()
    {
        RemoveEventListener();
    }


    # endregion methods


    //SFS methods
    #region SFSMethods

    public void OnExtensionResponse(BaseEvent evt)
    {
        // Replies are dropped with a logged error unless the loaded scene is named exactly
        // "Blackjack"; the string comparison is case-sensitive.
        if (!Application.loadedLevelName.Equals("Blackjack"))
        {
            Debug.LogError("Loaded level is not correct: " + Application.loadedLevelName + " Event: " + (string)evt.Params["cmd"]);
            return;
        }
        string cmd = (string)evt.Params["cmd"];
        // Upper-casing the command makes the case labels below match no matter how the server
        // cases it.
        cmd = cmd.ToUpper();
        ISFSObject dataObject = (SFSObject) evt.Params["params"];
      
        switch (cmd)
        {
            case "DEAL_RES": OnDealResponse(dataObject); break;
            case "HIT_RES": OnHitResponse(dataObject); break;
            case "STAND_RES": OnStandResponse(dataObject); break;
            case "DOUBLE_RES": OnDoubleResponse(dataObject); break;
            case "SPLIT_RES": OnSplitResponse(dataObject); break;
            case "INSURANCE_RES": OnInsuranceResponse(dataObject); break;
            case "SURRENDER_RES": OnSurrenderResponse(dataObject); break;
            // A FINAL received during the deal is held in finalData so the deal animation finishes
            // first; after any other action it is handled at once.
            case "FINAL": if (LastAction == GameEnums.BJAction.DEAL) { finalData = dataObject; } else { OnFinalResponse(dataObject); } break;

            // Goes straight to StartPlaying, which hands the turn to the next deck that still has
            // actions.
            case "NOBJ": StartPlaying(); break;

            //refresh Chips
            case "REFRESHCHIPS":
                if (Application.loadedLevelName.Equals("Blackjack"))
                {
                    // Refresh amounts that arrive while a round is in progress are ignored.
                    if (IsGameInProgress == false)
                    {
                        // While this is set, Deal refuses to start a round until the player
                        // accepts the refresh through RefreshChips.
                        IsRefreshChips = true;
                        // The first message starts the blinking, and later ones only add to the
                        // total; for example, 50 and then 25 yields refreshAmt 75, which is
                        // credited on acceptance.
                        if (!isRefreshTaken)
                        {
                            try
                            {
                                refreshAmt = dataObject.GetDouble("refreshAmount");
                                strtBlinkRefresh();
                                isRefreshTaken = true;
                            }
                            catch (Exception)
                            {
                                Debug.Log("exception came in joker poker");
                            }
                        }
                        else
                        {
                            double newAmt = dataObject.GetDouble("refreshAmount");
                            refreshAmt += newAmt;
                        }

                    }
                   
                }
                break;

        }
    }

    //refresh Chips
    public void RefreshChips()
    {
        stopBlinkRefresh();

    }

    //refresh Chips
    private void strtBlinkRefresh()
    {
        BtnRefresh.GetComponent<Image>().sprite = resultSprites[5];
        BtnRefresh.gameObject.SetActive(true);
        StartCoroutine("blinkRefreshButton");

    }

    //refresh Chips
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkRefreshButton");
        IsRefreshChips = false;
        BtnRefresh.GetComponent<Image>().sprite = resultSprites[5];
        BtnRefresh.gameObject.SetActive(false);
        SetBalance(refreshAmt, true);
        refreshAmt = 0;
        isRefreshTaken = false;
    }

    //refresh Chips
    IEnumerator blinkRefreshButton()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;
        yield return null;
        while (timer > 0.0f)
        {
            BtnRefresh.GetComponent<Image>().sprite = resultSprites[5];
            yield return new WaitForSeconds(0.4f);
            BtnRefresh.GetComponent<Image>().sprite = resultSprites[6];
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Turns the deal reply into deck data, builds the turn map with the dealer and each seat that
    /// received cards, and starts DealCards, which ends in StartGame.
    /// </summary>
    private void OnDealResponse(ISFSObject dataObject)
    {
        // Set first so that a FINAL message arriving before the deal animation ends is parked in
        // finalData instead of being processed at once.
        LastAction = GameEnums.BJAction.DEAL;

        try
        {
            // A status other than 100 ends handling here. If reading the status throws, the empty
            // catch lets processing go on.
            int status = dataObject.GetInt("status");
            if (!status.Equals(100))
            {
                string comment = dataObject.GetUtfString("comment");
                Debug.LogError("Deal Response - " + comment);
                return;
            }
        }
        catch (Exception)
        {
        }

        try
        {
            string handId = dataObject.GetUtfString("handid");
            // A bad hand id is only logged, and it is still shown.
            if (handId.Equals(string.Empty) || handId.Equals("0"))
            {
                Debug.LogError("Hand id is not correct");
            }
            txtHandId.text = handId;
        }
        catch (Exception e2)
        {
            Debug.LogError("Hand id: " + e2.Message);
        }

        try
        {
            // The dealer gets its visible card plus the placeholder "emptyrb" as a second card.
            // OnFinalResponse later removes that placeholder, and ShowDealerCard flips card index
            // 1 to the real card.
            string dealerCard = dataObject.GetUtfString("dealerCard");
            string dealerSum = dataObject.GetUtfString("dealercardsum");

            BJDeckRegion dealer = DeckRegions[15];
            dealer.DeckInfo.cards.Add(dealerCard);
            dealer.DeckInfo.cards.Add("emptyrb");
            dealer.DeckInfo.cardsTotal = dealerSum;
    
        }
        catch (Exception e4)
        {
            Debug.LogError(e4);
        }
        try
        {
            // Each entry describes one seat deck: its position, card list, next allowed actions,
            // card sum and result.
            ISFSArray decDetails = dataObject.GetSFSArray("decksdata");
            for (int i = 0; i < decDetails.Count; i++)
            {
                ISFSObject betDeck = decDetails.GetSFSObject(i);

                int deckPosition = betDeck.GetInt("deckposition");
                string[] cards = betDeck.GetUtfStringArray("cardslist");
                int[] actions = betDeck.GetIntArray("nextactions");
                string cardssum = betDeck.GetUtfString("cardssum");
                BJResult result = (BJResult)betDeck.GetInt("result");

                BJDeckRegion deck = DeckRegions[deckPosition];
                deck.DeckInfo.cardsTotal = cardssum;
                deck.DeckInfo.result = result;

                foreach (string card in cards)
                {
                    deck.DeckInfo.cards.Add(card);
                }

                foreach (int at in actions)
                {
					// Zero entries in nextactions are skipped, so a deck whose list holds only
					// zeros gets no actions and GetNextDeck passes over it.
					if (at != 0)
					{
						deck.DeckInfo.actions.Add((BJAction)at);
					}                   
                }

            }
        }
        catch (Exception e4)
        {
            Debug.LogError("deck cards not correct - " + e4);
        }

        insurance = dataObject.GetBool("insurance");

        // The map should have been emptied by Rebet or by the insufficient-balance path. If key 15
        // were still present, the Add below would throw ArgumentException.
        if (dictDeckPositions.Count > 0)
        {
            Debug.LogError("dictionary should be empty - " + dictDeckPositions.Count);
        }

        dictDeckPositions.Add(15, DeckRegions[15]); //dealer always comes in first turn
       
        // Seat positions 0 to 14 join the turn map only if their region exists and received at
        // least one card in this deal.
        for (int i = 0; i < 15; i++)
        {
            if (DeckRegions[i] != null && DeckRegions[i].DeckInfo.cards.Count > 0)
            {
                dictDeckPositions.Add(i, DeckRegions[i]);
            }
        }

        try
        {
            StartCoroutine(DealCards());
        }
        catch (Exception e5)
        {
            Debug.LogError("dealing cards not correct - " + e5);
        }
    }

    /// <summary>
    /// Called at the end of DealCards, so insurance prompts or the first turn only appear after
    /// every card has been dealt.
    /// </summary>
    void StartGame()
    {
        if(insurance)
        {
            CheckInsurance();
        }
        else
        {
            StartPlaying();
        }
    }
    /// <summary>
    /// Records the new card on the deck at currentpos and animates it; the AddCard coroutine ends
    /// in CheckStatus, which shows the next buttons or moves the turn.
    /// </summary>
    void OnHitResponse(ISFSObject dataObject)
    {
        LastAction = GameEnums.BJAction.HIT;
        PlayAudio(hitSound, false);

        try
        {
            int status = dataObject.GetInt("status");
            string comment = dataObject.GetUtfString("comment");

            // On a failed status, nothing is redrawn and the buttons stay hidden, because
            // OnClickedAction hid them before sending.
            if (status != 100)
            {
                Debug.LogError("Hit Response - " + comment);
                return;
            }

            int position = dataObject.GetInt("currentpos");
            string card = dataObject.GetUtfString("card");
            string cardssum = dataObject.GetUtfString("cardssum");
            GameEnums.BJResult result = (BJResult)dataObject.GetInt("result");
			int[] actions=dataObject.GetIntArray("validactions");

            // A mismatch is only logged; the card still goes to the position the server named.
            if (currentTurn != position)
            {
                Debug.LogError("current position not correct");
            }

            BJDeckRegion deck = dictDeckPositions[position];
			deck.AddCard(card,cardssum,actions,result);
            StartCoroutine(AddCard(deck));
        }
        catch (Exception e)
        {
            Debug.LogError("Hit Response: " + e.Message);
        }
    }

    /// <summary>
    /// Moves the dealer to the deck and deals the deck's last card at offset cardOffset * (count -
    /// 1), so a third card lands at x = 40. It then returns the dealer to idle and calls
    /// CheckStatus.
    /// </summary>
    private IEnumerator AddCard(BJDeckRegion deck)
    {
        animationState = DealerState.IdleToDeck;
        DealerAnimator.SetInteger("DealerState", (int)animationState);
        // Waiting one frame lets the Animator enter the new state, so the following length read
        // reflects it.
        yield return 0;

        yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

        SetAnimationState(deck, true, false);
        yield return new WaitForSeconds(0.05f);

        Vector3 offset = new Vector3(cardOffset * (deck.DeckInfo.cards.Count - 1), 0, 0);
        string card = deck.DeckInfo.cards[deck.DeckInfo.cards.Count - 1];
        deck.InstantiateCard(pfCard, card, dictCards[card], offset);

        yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

        // Passing idle true sends the dealer back to rest, since a hit or double adds only one
        // card.
        SetAnimationState(deck, false, true);

        yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length + 0.5f);
        CheckStatus();
    }

    /// <summary>
    /// A successful stand clears the current deck's actions and marks it TURN_OVER, so CheckStatus
    /// moves the turn to the next deck.
    /// </summary>
    private void OnStandResponse(ISFSObject dataObject)
    {
        LastAction = GameEnums.BJAction.STAND;
        PlayAudio(standSound, false);

        try
        {
            int status = dataObject.GetInt("status");
            string comment = dataObject.GetUtfString("comment");
            if (status != 100)
            {
                Debug.LogError("Stand Response - " + comment);
                return;
            }
            // Both lines use currentTurn, not a position from the reply, so currentTurn must still
            // point at the deck that stood.
            dictDeckPositions[currentTurn].DeckInfo.actions.Clear();
            dictDeckPositions[currentTurn].DeckInfo.currentStatus = DeckStatus.TURN_OVER;
            CheckStatus();
        }
        catch (Exception e)
        {
            Debug.LogError("Stand Response: " + e.Message);
        }
    }

    /// <summary>
    /// Charges the split bet, rebuilds each listed deck's cards and actions from the reply, adds
    /// any new split deck to the turn map, then animates through SplitDeck.
    /// </summary>
    void OnSplitResponse(ISFSObject dataObject)
    {
        LastAction = GameEnums.BJAction.SPLIT;
        PlayAudio(splitSound, false);

        try
        {
            int status = dataObject.GetInt("status");
            string comment = dataObject.GetUtfString("comment");
            if (status != 100)
            {
                Debug.LogError("Split Response - " + comment);
                return;
            }
        }
        catch (Exception e1)
        {
            Debug.LogError("Split Response - " + e1.Message);
        }

        double realchips = dataObject.GetDouble("realchips");
        double betAmt = dataObject.GetDouble("betamount");
        Debug.Log("Split Bet amount :-( " + betAmt + "\t TotalBetPlaced" + totalBetPlaced);
        // The split bet is added to the round total and passed to SetBalance with false, in the
        // same form GetInsured uses when insurance is bought.
        totalBetPlaced += betAmt;
        SetBalance(betAmt, false);

        try
        {
            ISFSArray decDetails = dataObject.GetSFSArray("decksdata");

            foreach (ISFSObject betDeck in decDetails)
            {
                int deckPosition = betDeck.GetInt("deckposition");
                string[] cards = betDeck.GetUtfStringArray("cardslist");
                int[] actions = betDeck.GetIntArray("nextactions");
                string cardssum = betDeck.GetUtfString("cardssum");
                BJResult result = (BJResult)betDeck.GetInt("result");

                // A deck position that is new after the split is added to the turn map and given a
                // bet equal to betAmt.
                if (!dictDeckPositions.ContainsKey(deckPosition))
                {
                    dictDeckPositions.Add(deckPosition, DeckRegions[deckPosition]);
                    dictDeckPositions[deckPosition].OnBetAdded(betAmt);
                }

                BJDeckRegion deck = dictDeckPositions[deckPosition];
                deck.DeckInfo.cardsTotal = cardssum;
                deck.DeckInfo.result = result;
                // Cards and actions are replaced rather than appended, because a split moves one
                // card out of the original deck.
                deck.DeckInfo.cards.Clear();
                foreach (string card in cards)
                {
                    deck.DeckInfo.cards.Add(card);
                }

                deck.DeckInfo.actions.Clear();
                foreach (int at in actions)
                {
					if (at != 0)
					{
						deck.DeckInfo.actions.Add((BJAction)at);
					}
                }
            }
        }
        catch (Exception e3)
        {
            Debug.LogError("Split Response - " + e3.Message);
        }

        StartCoroutine(SplitDeck());
    }

    /// <summary>
    /// CurrentDeck.SplitDeck hands the second card to region currentTurn + 1, so a split hand must
    /// sit at the next index, such as 3 to 4 or 9 to 10. These are the pairs SetAnimationState
    /// groups together. Each of the two decks then gets one new card.
    /// </summary>
    IEnumerator SplitDeck()
    {
        Debug.Log("Split Deck - " + currentTurn);
        CurrentDeck.SplitDeck(DeckRegions[currentTurn + 1]);

        yield return new WaitForSeconds(1.0f);

        animationState = DealerState.IdleToDeck;
        DealerAnimator.SetInteger("DealerState", (int)animationState);
        yield return 0;
        yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

        // Walks DeckRegions directly for the two indices, and only the second deck's card returns
        // the dealer to idle.
        for (int i = currentTurn; i <= currentTurn + 1; i++)
        {
            BJDeckRegion deck = DeckRegions[i];
            SetAnimationState(deck, true, false);
            yield return new WaitForSeconds(0.05f);

            Vector3 offset = new Vector3(cardOffset * (deck.DeckInfo.cards.Count - 1), 0, 0);
            string card = deck.DeckInfo.cards[deck.DeckInfo.cards.Count - 1];
            deck.InstantiateCard(pfCard, card, dictCards[card], offset);

            yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

            SetAnimationState(deck, false, (i == currentTurn + 1));

            yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length + 0.5f);
        }

        CheckStatus();
    }

    /// <summary>
    /// Works like a hit, except that the deck's current total is first passed to AddBetOnDeck as
    /// the extra stake; AddCard then deals the one new card and calls CheckStatus.
    /// </summary>
    void OnDoubleResponse(ISFSObject dataObject)
    {
        LastAction = GameEnums.BJAction.DOUBLEDOWN;
        PlayAudio(doubleSound, false);

        try
        {
            int status = dataObject.GetInt("status");
            string comment = dataObject.GetUtfString("comment");

            if (status != 100)
            {
                Debug.LogError("Double Response - " + comment);
                return;
            }

            int position = dataObject.GetInt("currentpos");
            string card = dataObject.GetUtfString("card");
            string cardssum = dataObject.GetUtfString("cardssum");
            GameEnums.BJResult result = (BJResult)dataObject.GetInt("result");
            int[] actions = dataObject.GetIntArray("validactions");
            double betAmt = dataObject.GetDouble("betamount");
            double realchips = dataObject.GetDouble("realchips");

            if (currentTurn != position)
            {
                Debug.LogError("current position not correct");
            }

            BJDeckRegion deck = dictDeckPositions[position];
            // Reads totalBetPlaced before AddCard updates the deck, so the amount passed is the
            // stake from before the double.
            AddBetOnDeck(currentTurn, deck.DeckInfo.totalBetPlaced);
            deck.AddCard(card, cardssum, actions, result);
            StartCoroutine(AddCard(deck));
        }
        catch (Exception e)
        {
            Debug.LogError("Double Response: " + e.Message);
        }
    }

    /// <summary>
    /// Passes the server's insurance amount for the current deck on to GetInsured, which also moves
    /// to the next deck offering insurance.
    /// </summary>
    void OnInsuranceResponse(ISFSObject dataObject)
    {
        LastAction = GameEnums.BJAction.INSURANCE;
        try
        {
            int status = dataObject.GetInt("status");
            string comment = dataObject.GetUtfString("comment");
            if (status != 100)
            {
                Debug.LogError("Insurance Response - " + comment);
                return;
            }
            double insuranceAmount =dataObject.GetDouble("insuranceAmount");
            Debug.Log("insured amt - " + insuranceAmount);
            GetInsured(currentTurn, insuranceAmount);
        }
        catch (Exception e)
        {
            Debug.LogError(string.Empty + e.Message);
        }
    }

    /// <summary>
    /// A positive amount is charged, added to the round total and shown on the deck, while zero or
    /// less records a decline. Either way CheckInsurance moves on, and after the last such deck it
    /// leaves currentTurn at -1, so StartPlaying scans again from index 0.
    /// </summary>
    void GetInsured(int pos, double amt)
    {
        if (amt > 0)
        {
            BJDeckRegion deck = dictDeckPositions[pos];
            SetBalance(amt, false);
            totalBetPlaced += amt;
            deck.OnGetInsured(amt);
        }
        else
        {
            BJDeckRegion deck = dictDeckPositions[pos];
            deck.OnEmptyInsured(amt);
        }
        
        CheckInsurance();
    }

     /// <summary>
     /// Only the status is checked; this handler changes no deck or turn state.
     /// </summary>
     void OnSurrenderResponse(ISFSObject dataObject)
     {
         LastAction = GameEnums.BJAction.SURRENDER;
         Debug.Log("Surrender Response");
         try
         {
             int status = dataObject.GetInt("status");
             string comment = dataObject.GetUtfString("comment");
             if (status != 100)
             {
                 Debug.LogError("Surrender Response - " + comment);
                 return;
             }
         }
         catch (Exception e)
         {
             Debug.LogError(string.Empty + e.Message);
         }       
     }
 

    /// <summary>
    /// Sets the balance from realchips and swaps the dealer's placeholder for the rest of the
    /// dealer's cards. It then starts ShowDealerCard and stores each deck's win amount and result.
    /// Because the coroutine's first step is a wait, the loop below finishes before OnGameComplete
    /// reads those values.
    /// </summary>
    void OnFinalResponse(ISFSObject dataObject)
    {
        Debug.Log("Final Response - LastAction " + LastAction);
        try
        {
            networkManager.Player.SetBalance(dataObject.GetDouble("realchips"));

            string[] dealerCards = dataObject.GetUtfStringArray("dealerCards");
            string dealerSum = dataObject.GetUtfString("dealercardsum");
            GameEnums.BJResult dealerResult = (BJResult)dataObject.GetInt("dealerresult");

            BJDeckRegion dealer = dictDeckPositions[15];
            dealer.DeckInfo.cardsTotal = dealerSum;
            dealer.DeckInfo.result = dealerResult;

            // Drops "emptyrb" and appends dealerCards from index 1 on, since index 0 is the card
            // already shown. For example, [A, emptyrb] with dealerCards [A, B, C] becomes [A, B,
            // C].
            dealer.DeckInfo.cards.RemoveAt(dealer.DeckInfo.cards.Count - 1);
            for (int i = 1; i < dealerCards.Length; i++)
            {
                dealer.DeckInfo.cards.Add(dealerCards[i]);
            }

            StartCoroutine(ShowDealerCard());
        }
        catch (Exception e)
        {
            Debug.LogError("Final response - " + e.Message);
        }

        try
        {
            ISFSArray finalBetPosInfo = dataObject.GetSFSArray("finalbetposinfo");
            foreach (ISFSObject fbetpos in finalBetPosInfo)
            {
                int deckPosition = fbetpos.GetInt("deckposition");
                double winamount = fbetpos.GetDouble("winamount");
                GameEnums.BJResult result = (BJResult)fbetpos.GetInt("result");

                // A position missing from the turn map throws KeyNotFoundException, which is
                // caught, and any remaining entries are then skipped.
                BJDeckRegion deck = dictDeckPositions[deckPosition];
                deck.DeckInfo.winAmount = winamount;
                deck.DeckInfo.result = result;
            }
        }
        catch (Exception e1)
        {
            Debug.LogError(string.Empty + e1.Message);
        }

    }

    /// <summary>
    /// Waits for the player's last card animation to end: 1.5 s after a hit or double, 1.0 s after
    /// the deal, 3.5 s after a split and 0 otherwise. It then flips the hole card, deals any extra
    /// dealer cards and starts OnGameComplete.
    /// </summary>
    IEnumerator ShowDealerCard()
    {
        Debug.Log("Show Dealer card: " + currentTurn + ", LastAction: " + LastAction);
        float delay = 0.0f;
        if (LastAction == GameEnums.BJAction.HIT || LastAction == GameEnums.BJAction.DOUBLEDOWN)
        {
            delay = 1.5f;
        }
        else if (LastAction == GameEnums.BJAction.DEAL)
        {
            delay = 1.0f;
        }
        else if (LastAction == GameEnums.BJAction.SPLIT)
        {
            delay = 3.5f;
        }

        yield return new WaitForSeconds(delay);
        BJDeckRegion dealerDeck = dictDeckPositions[15];
        // Index 1 now holds the real hole card from the FINAL reply, and its sprite replaces the
        // placeholder.
        dealerDeck.FlipCard(dealerDeck.DeckInfo.cards[1], dictCards[dealerDeck.DeckInfo.cards[1]]);

        yield return new WaitForSeconds(0.6f);
        int dealerCards = dealerDeck.DeckInfo.cards.Count;
        // More than two cards means the dealer drew. Each extra card at index i goes to x =
        // cardOffset * i, and only the last one returns the dealer to idle.
        if (dealerCards > 2)
        {
            animationState = DealerState.IdleToDeck;
            DealerAnimator.SetInteger("DealerState", (int)animationState);
            yield return 0;
            yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

            for (int i = 2; i < dealerCards; i++)
            {
                SetAnimationState(dealerDeck, true, false);
                yield return new WaitForSeconds(0.05f);

                Vector3 offset = new Vector3(cardOffset * i, 0, 0);
                string card = dealerDeck.DeckInfo.cards[i];
                dealerDeck.InstantiateCard(pfCard, card, dictCards[card], offset);

                yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

                SetAnimationState(dealerDeck, false, (i == dealerCards - 1));

                yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length + 0.5f);
            }
        }

        StartCoroutine(OnGameComplete());
    }

    /// <summary>
    /// Shows every deck's status, reports the total win, writes history, then after 2 s resets the
    /// decks and decides whether a rebet is offered.
    /// </summary>
    IEnumerator OnGameComplete()
    {
        foreach (BJDeckRegion deck in dictDeckPositions.Values)
        {
            deck.ShowStatus(true);
        }

        // The sum covers all entries, including the dealer's, and its value chooses between the
        // win and try-again sounds.
        double winAmount = dictDeckPositions.Sum(x => x.Value.DeckInfo.winAmount);
        if(winAmount>0)
        {
            SetBalance(0, true);
            PlayAudio(winSound, false);
        }
        else
        {
            PlayAudio(trySound, false);
            SetBalance(0, true);
        }
        txtWinAmount.text = winAmount.ToString();
        panelWinning.SetActive(true);

        // Must run before totalBetPlaced is zeroed below, because UpdateHistory writes that total
        // into the history row.
        UpdateHistory();

        yield return new WaitForSeconds(2f);
         totalBetPlaced = 0.00f;
        // Resets the decks in ascending position order, pausing 0.5 s between each.
        for (int pos = 0; pos < DeckRegions.Length; pos++)
        {
            BJDeckRegion deck;
            if (dictDeckPositions.TryGetValue(pos, out deck))
            {
                Debug.Log("Reset of Deck pos " + deck.DeckInfo.deckPos);
                deck.OnGameComplete();
                yield return new WaitForSeconds(0.5f);
            }
        }

        finalData = null;

        betsPlaced.Clear();
        txtHandId.text = string.Empty;
        IsGameInProgress = false;

        // If a rebet is possible, the turn map is left filled until Rebet clears it. Otherwise the
        // map and the stored bets of seats 3 and 9 are cleared at once.
        if (isValidForRebet())
        {
            IsRebet = true;
            BtnRebet.gameObject.SetActive(true);
            IsRebetDone = true;
        }
        else
        {
            ShowAlert("Insufficient Balance for Rebet");
            panelWinning.SetActive(false);
            dictDeckPositions.Clear();

            // Seats 3 and 9 are the only regions whose bets the rebet and deal checks in this
            // class look at.
            DeckRegions[3].DeckInfo.betsStackDump = new Stack<double>();
            DeckRegions[9].DeckInfo.betsStackDump = new Stack<double>();

            DeckRegions[3].DeckInfo.totalBetPlaced = 0.0f;
            DeckRegions[9].DeckInfo.totalBetPlaced = 0.0f;
        }
    }
    protected override void ShowDealButton(bool show)
    {
        BtnDeal.gameObject.SetActive(show);
    }
    /// <summary>
    /// Hides the rebet button, replays the previous round's bets, and then empties the turn map so
    /// the next deal reply can rebuild it.
    /// </summary>
    public void Rebet()
    {
        BtnRebet.gameObject.SetActive(false);
        IsRebet = false;
        panelWinning.SetActive(false);
        makeRebets();
        dictDeckPositions.Clear();
    }

    /// <summary>
    /// For seats 3 and 9 with a saved bet, the total is reset, the region is selected, and each
    /// stored chip is placed again in order before the dump is cleared. Deal then refills the dump
    /// through copyToDump.
    /// </summary>
    void makeRebets()
    {
        if (DeckRegions[3].DeckInfo.totalBetPlaced > 0)
        {
            DeckRegions[3].DeckInfo.totalBetPlaced = 0.0f;

            SelectBetRegion(3);

            foreach (double d in DeckRegions[3].DeckInfo.betsStackDump)
            {
                PlaceBet(BetRegionSelected, d);
            }

            DeckRegions[3].DeckInfo.betsStackDump = new Stack<double>();
        }

        if (DeckRegions[9].DeckInfo.totalBetPlaced > 0)
        {
            DeckRegions[9].DeckInfo.totalBetPlaced = 0.0f;
            SelectBetRegion(9);

            foreach (double d in DeckRegions[9].DeckInfo.betsStackDump)
            {
                PlaceBet(BetRegionSelected, d);
            }

            DeckRegions[9].DeckInfo.betsStackDump = new Stack<double>();
        }

        IsRebetDone = false;
        PlayAudio(clipSound, false);
        ShowDealButton(true);
    }

    /// <summary>
    /// Sums the saved chips of both seats and requires the sum to be strictly less than the
    /// balance, so a saved 50 against a balance of exactly 50 does not qualify.
    /// </summary>
    bool isValidForRebet()
    {
        bool valid = true;
        double betAmt = 0;
        foreach (double d in DeckRegions[3].DeckInfo.betsStackDump)
        {
            betAmt += d;
        }
        foreach (double d in DeckRegions[9].DeckInfo.betsStackDump)
        {
            betAmt += d;
        }

        if (betAmt < networkManager.Player.GetBalance())
        {
            valid = true;
        }
        else
        {
            valid = false;
        }
        Debug.Log("BETAMOUNT IS FOR REBET:"+betAmt+ " balance :"+networkManager.Player.GetBalance() );
        return valid;
    }

    //to close the table
    public void LeaveTable()
    {
        if (IsGameInProgress)
        {
            return;
        }
        else
        {
            networkManager.LeaveRoom();
        }
    }
    //to play an action
    public void OnClickedAction(int action)
    {
        GameEnums.BJAction act = (GameEnums.BJAction)action;
        if (act == GameEnums.BJAction.SPLIT || act == GameEnums.BJAction.DOUBLEDOWN)
        {
            BJDeckRegion deck = dictDeckPositions[currentTurn];
            if (deck.DeckInfo.totalBetPlaced > networkManager.Player.GetBalance())
            {
                ShowAlert("Not Enough Balance");
                return;
            }
        }

        DisableButtons(false);
        ShowArrow(false);

        switch (act)
        {
            case GameEnums.BJAction.DEAL: Deal(); break;
            case GameEnums.BJAction.HIT: SendAction("HIT"); break;
            case GameEnums.BJAction.STAND: SendAction("STAND"); break;
            case GameEnums.BJAction.SPLIT:
                {
                    BJDeckRegion deck = dictDeckPositions[currentTurn];
                    if (deck.DeckInfo.totalBetPlaced > networkManager.Player.GetBalance())
                    {
                        ShowAlert("Not Enough Balance");
                        return;
                    }
                    SendAction("SPLIT"); break;
                }
            case GameEnums.BJAction.DOUBLEDOWN:
                {
                    BJDeckRegion deck = dictDeckPositions[currentTurn];
                    if (deck.DeckInfo.totalBetPlaced > networkManager.Player.GetBalance())
                    {
                        ShowAlert("Not Enough Balance");
                        return;
                    }
                    SendAction("DOUBLE"); break;
                }
            case GameEnums.BJAction.SURRENDER: Debug.LogError("Handle Surrender"); SendAction("SURRENDER"); break;

        }
    }

    //Sends the placed bets to the server to start the round when the deal button is clicked
    public void Deal()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
        }
        else
        {
            // The total and each seat are checked separately: with a minimum of 10, seat 3 at 15
            // and seat 9 at 5 pass the total check but fail minBetValidation.
            if (totalBetPlaced < minBetLimit)
            {
                ShowAlert("Min bet amount is: " + minBetLimit);
                return;
            }
            if (minBetValidation(DeckRegions[3].DeckInfo.totalBetPlaced, DeckRegions[9].DeckInfo.totalBetPlaced))
            {
                ShowAlert("Each Bet Region Min bet amt is: " + minBetLimit);
                return;
            }
            else
            {
                copyToDump();
                IsGameInProgress = true;
                ShowDealButton(false);
                SendBetDetails();
            }
        }
    }

    /// <summary>
    /// Copies each seat's chip stack into its dump. Enumerating a stack runs from top to bottom and
    /// pushing reverses that, so chips placed 5 then 10 are replayed by makeRebets as 5 then 10.
    /// </summary>
    void copyToDump()
    {
        if (DeckRegions[3].DeckInfo.totalBetPlaced > 0)
        {
            foreach (double d in DeckRegions[3].DeckInfo.betsStack)
            {
                DeckRegions[3].DeckInfo.betsStackDump.Push(d);
            }
        }

        if (DeckRegions[9].DeckInfo.totalBetPlaced > 0)
        {

            foreach (double d in DeckRegions[9].DeckInfo.betsStack)
            {
                DeckRegions[9].DeckInfo.betsStackDump.Push(d);
            }
        }
    }
    /// <summary>
    /// Returns true when either seat has a bet above zero but below minBetLimit; a seat with no bet
    /// at all is allowed.
    /// </summary>
    bool minBetValidation(double deackOne, double deackTwo)
    {
        bool flag = false;
        if (deackOne > 0 && deackOne < minBetLimit)
        {
            flag = true;
        }
        if (deackTwo > 0 && deackTwo < minBetLimit)
        {
            flag = true;
        }
        return flag;
    }
    /// <summary>
    /// Sends the player's insurance choice for the current deck; the server's INSURANCE_RES reply
    /// arrives in OnInsuranceResponse.
    /// </summary>
    public void OnClickInsurance(bool getInsured)
    {
        windowInsurance.SetActive(false);
        ShowArrow(false);
        string action = "INSURANCE";

        try
        {
            ISFSObject dataObject = new SFSObject();
            dataObject.PutInt("betposition", currentTurn);
            dataObject.PutBool("insured", getInsured);
            Debug.Log("Send Action - " + action + ", betposition: " + currentTurn + ", SFSObject: " + dataObject);

            networkManager.SfxServer.Send(new ExtensionRequest(action, dataObject,networkManager.SfxServer.LastJoinedRoom));
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    //Sends the action to the server. 
    public void SendAction(string action)
    {
        try
        {
            ISFSObject dataObject = new SFSObject();
            dataObject.PutInt("betposition", currentTurn);
            Debug.Log("Send Action - " + action + ", betposition: " + currentTurn + ", SFSObject: " + dataObject);

            networkManager.SfxServer.Send(new ExtensionRequest(action, dataObject, networkManager.SfxServer.LastJoinedRoom));
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public void EnableButtons()
    {
       
    }

    //disables buttons
    public void DisableButtons(bool flag)
    {
  
        BtnSplit.gameObject.SetActive(flag);
        BtnHit.gameObject.SetActive(flag);
        BtnStand.gameObject.SetActive(flag);
        BtnDouble.gameObject.SetActive(flag);
    }

    //Called when the round is completed and the history panel is updated
    protected override void UpdateHistory()
    {
        Debug.Log("UpdateHistory");
        handsCount++;
        List<string> row = new List<string>();
        double winAmt = 0;
        string handcountText = string.Empty;
        string idText = string.Empty;
        string dealerCardText = string.Empty;
        string dealerSumText = string.Empty;
        string totalBetText = string.Empty;
        string totalWinnningText = string.Empty;

        foreach (BJDeckRegion deck in dictDeckPositions.Values)
        {
            if (!deck.DeckInfo.deckPos.Equals(15))
            {
                if (!dealerCardText.Equals(string.Empty))
                {
                    dealerCardText += "\n";
                    handcountText += "\n";
                    idText += "\n";
                    dealerSumText += "\n";
                    totalBetText += "\n";
                    totalWinnningText += "\n";
                }
                dealerCardText += "\"" + string.Join(", ", deck.DeckInfo.cards.ToArray()) + "\"";
                winAmt += deck.DeckInfo.winAmount;
            }
            else
            {
                // Dealer cards are put in front of the newlines already gathered for this column,
                // so they appear on its first line.
                dealerSumText = string.Join(", ", deck.DeckInfo.cards.ToArray()) + dealerSumText;
            }
        }
        row.Add(handsCount.ToString() + handcountText);
        row.Add(txtHandId.text + idText);
        row.Add(dealerCardText);
        row.Add(dealerSumText);
        // totalBetPlaced still holds the round's total here because OnGameComplete zeroes it only
        // after this method returns.
        row.Add(totalBetPlaced.ToString() + totalBetText);
        row.Add(winAmt.ToString() + totalWinnningText);

        historyPanel.UpdateHistory(row);
    }

    //Shows the current deck's actions or moves the turn to the next deck
    void CheckStatus()
    {
        Debug.Log("Current actions - " + CurrentDeck.DeckInfo.actions.Count +  ", current status - " + CurrentDeck.DeckInfo.currentStatus);
        if (CurrentDeck.DeckInfo.actions.Count > 0 && CurrentDeck.DeckInfo.currentStatus == DeckStatus.PLAY)
        {
            UpdateActions();
        }
        else
        {
            CurrentDeck.DeckInfo.currentStatus = DeckStatus.TURN_OVER;
            currentTurn = GetNextDeck();
            if (currentTurn != -1)
            {
                CurrentDeck.DeckInfo.currentStatus = DeckStatus.PLAY;
                UpdateActions();
            }
        }
    }

    //shows the buttons for the actions available to the current deck
    void UpdateActions()
    {
        ShowArrow(true);

        foreach (BJAction b in CurrentDeck.DeckInfo.actions)
        {
            switch (b)
            {
                case GameEnums.BJAction.HIT:
                    {
                        BtnHit.gameObject.SetActive(true);
                        break;
                    }
                case GameEnums.BJAction.DOUBLEDOWN:
                    {
                        BtnDouble.gameObject.SetActive(true);
                        break;
                    }
                case GameEnums.BJAction.SPLIT:
                    {
                        BtnSplit.gameObject.SetActive(true);
                        break;
                    }
                case GameEnums.BJAction.STAND:
                    {
                        BtnStand.gameObject.SetActive(true);
                        break;
                    }
            }
        }
    }
    //Deals the cards
    private IEnumerator DealCards()
    {
        animationState = DealerState.IdleToDeck;
        DealerAnimator.SetInteger("DealerState", (int)animationState);
        Debug.Log("DealerState: " + animationState + " - " + (int)animationState);
        yield return 0;
        yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);

        int cardsOpened = 0;
        int cardsToBeOpened = 2 * dictDeckPositions.Count;
        for (int i = 0; i < 2; i++)
        {
            Vector3 offset = new Vector3(cardOffset * i, 0, 0);
            foreach (BJDeckRegion deck in dictDeckPositions.Values)
            {
                cardsOpened++;
                SetAnimationState(deck, true, false);

                yield return new WaitForSeconds(0.05f);

                // For the dealer, i = 1 draws the "emptyrb" placeholder sprite, which
                // ShowDealerCard later flips.
                deck.InstantiateCard(pfCard, deck.DeckInfo.cards[i], dictCards[deck.DeckInfo.cards[i]], offset);
                yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length);
                SetAnimationState(deck, false, cardsOpened >= cardsToBeOpened);
                 PlayAudio(cardflip, false);
                yield return new WaitForSeconds(DealerAnimator.GetCurrentAnimatorStateInfo(0).length + 0.5f);

            }
        }
        // Shows every deck's total and marks any blackjack before StartGame hands out the first
        // decisions.
        foreach (BJDeckRegion deck in dictDeckPositions.Values)
        {
            deck.ShowCardsTotal(true);
            if (deck.DeckInfo.result == BJResult.BLACKJACK)
            {
                deck.ShowResultImage(true);
                Debug.Log("blackjack came");
                PlayAudio(bjSound, false);
                
            }
           
        }

        StartGame();
    }

    /// <summary>
    /// Picks the dealer state from the deck's seat group: 3 or 4 for Player2, 9 or 10 for Player4,
    /// and 15 for the dealer. Deal moves toward the deck, idle returns to rest, and otherwise the
    /// dealer goes back to the deck. Other positions re-send the previous state, and the hash
    /// lookups only feed the log, giving -1 for unknown hashes.
    /// </summary>
    void SetAnimationState(BJDeckRegion deck, bool deal, bool idle)
    {
        DealerState state = (DealerState)Array.IndexOf(animationStates, DealerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash);

        if (deck.DeckInfo.deckPos == 3 || deck.DeckInfo.deckPos == 4)
        {
            if (deal)
            {
                animationState = DealerState.DeckToPlayer2;
            }
            else if(idle)
            {
                animationState = DealerState.Player2ToIdle;
            }
            else
            {
                animationState = DealerState.Player2ToDeck;
            }
        }
        else if (deck.DeckInfo.deckPos == 9 || deck.DeckInfo.deckPos == 10)
        {
            if (deal)
            {
                animationState = DealerState.DeckToPlayer4;
            }
            else if(idle)
            {
                animationState = DealerState.Player4ToIdle;
            }
            else
            {
                animationState = DealerState.Player4ToDeck;
            }
        }
        else if (deck.DeckInfo.deckPos == 15)
        {
            if (deal)
            {
                animationState = DealerState.DeckToDealer;
            }
            else if(idle)
            {
                animationState = DealerState.DealerToIdle;
            }
            else
            {
                animationState = DealerState.DealerToDeck;
            }
        }

        DealerAnimator.SetInteger("DealerState", (int)animationState);
        state = (DealerState)Array.IndexOf(animationStates, DealerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash);
        Debug.Log("Animation: " + state + " Duration: " + DealerAnimator.GetCurrentAnimatorStateInfo(0).length);
    }

    /// <summary>
    /// Moves to the next deck offering INSURANCE. The prompt opens only if the balance covers half
    /// that deck's bet, so a bet of 20 needs 10; otherwise a decline is sent automatically.
    /// </summary>
    void CheckInsurance()
    {
        currentTurn = GetNextDeckInsurance();
        if (currentTurn != -1)
        {
            if(networkManager.Player.GetBalance() >= (DeckRegions[currentTurn].DeckInfo.totalBetPlaced / 2f))
            {
                windowInsurance.SetActive(true);
                ShowArrow(true);
            }
            else
            {
                OnClickInsurance(false);
                ShowArrow(true);
                Debug.Log("send no option");
            }
        }
       
    }

    /// <summary>
    /// With true it reads CurrentDeck, so currentTurn must be a key in the map. The highlight is
    /// placed 1.5 units above the deck's card position.
    /// </summary>
    void ShowArrow(bool show)
    {
        highlight.gameObject.SetActive(show);
        if(show)
        {
            highlight.position = new Vector3(CurrentDeck.cardsPlacement.position.x, CurrentDeck.cardsPlacement.position.y + 1.5f, CurrentDeck.cardsPlacement.position.z);
        }
    }

    /// <summary>
    /// When no deck has actions left, such as when every hand is decided on the deal, a FINAL reply
    /// parked during the deal is processed here.
    /// </summary>
    void StartPlaying()
    {
        currentTurn = GetNextDeck();

        Debug.Log("Start Playing - Current turn: " + currentTurn);

        if (currentTurn != -1)
        {
            CurrentDeck.DeckInfo.currentStatus = DeckStatus.PLAY;
            UpdateActions();
        }
        else if (LastAction == GameEnums.BJAction.DEAL && finalData != null)
        {
            Debug.Log("LastAction: " + LastAction + ", final data: " + finalData);
            OnFinalResponse(finalData);
        }
    }

    /// <summary>
    /// Returns the first key above currentTurn, up to index 15, whose deck has any actions, or -1
    /// if none has.
    /// </summary>
    int GetNextDeck()
    {
        for (int i = (currentTurn + 1); i < DeckRegions.Length; i++)
        {
            BJDeckRegion deck;
            if (dictDeckPositions.TryGetValue(i, out deck))
            {
                if (deck.DeckInfo.actions.Count > 0)
                {
                    Debug.Log("Deck no: " + i + " Valid Actions: " + deck.DeckInfo.actions.Count);
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Same scan as GetNextDeck, but a deck qualifies only if its actions include INSURANCE.
    /// </summary>
    int GetNextDeckInsurance()
    {
        for (int i = (currentTurn + 1); i < DeckRegions.Length; i++)
        {
            BJDeckRegion deck;
            if (dictDeckPositions.TryGetValue(i, out deck))
            {
                if(deck.DeckInfo.actions.Count>0 && deck.DeckInfo.actions.Contains(BJAction.INSURANCE))
                {
                    Debug.Log("Deck no: " + i + " Valid Actions: " + deck.DeckInfo.actions.Count);
                    return i;
                }

                Debug.Log("calling nextdeckinsurance");
            }
        }

        return -1;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a card name with no loaded sprite.
    /// </summary>
    public override Sprite GetCardSprite(string card)
    {
        return dictCards[card];
    }

    /// <summary>
    /// Sends one entry per placed bet under the key "dealbets"; the server answers with DEAL_RES.
    /// </summary>
    void SendBetDetails()
    {
        SFSArray betdetails = new SFSArray();
        foreach (BlackjackBetRegion bet in betsPlaced)
        {
            SFSObject sfsbets = CreateSfsObject(bet);

            betdetails.AddSFSObject(sfsbets);
        }

        SFSObject dealbets = new SFSObject();
        dealbets.PutSFSArray("dealbets", betdetails);

        networkManager.SfxServer.Send(new ExtensionRequest("DEAL", dealbets, networkManager.SfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Takes the position from the bet's BetInfo and the amount from the deck region's running
    /// total rather than from the bet object.
    /// </summary>
    SFSObject CreateSfsObject(BlackjackBetRegion bet)
    {
        SFSObject sfsbet = new SFSObject();
        sfsbet.PutInt("betposition", bet.BetInfo.betPos);
        sfsbet.PutDouble("betamount", DeckRegions[bet.BetPos].DeckInfo.totalBetPlaced);
        return sfsbet;
    }

    #endregion SFSMethods
}
