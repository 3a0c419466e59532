/*
 * Runs the client side of a bet-on-regions table game. Bet regions register by bet type, a chip is
 * selected, and clicks place or remove that chip's value while the balance, the table total and
 * each region's total are checked and updated together. Every bet change is pushed onto an undo
 * stack as a map of region to signed amount, and undo, redo, clear, double and rebet all apply
 * their changes through the same private add and remove helpers. PlayGame sends the placed bets
 * over the network and locks the table; CheckOnStopRotation then settles winnings, saves the
 * round's bets for rebet and clears the table. Most UI hooks are empty virtual methods for
 * subclasses to fill in.
 */
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;

public class BetRegionGameLogic : MonoBehaviour
{
    public enum BetOrder
    {
        ADD,
        REMOVE,
        DOUBLE,
        CLEAR,
        UNDO,
        REDO
    }

    /// <summary>
    /// Sentinel meaning no time limit; TimerValue and the timer subclass's fields use it.
    /// </summary>
    public const int INFINITE = -1;
    public int TimerValue   = -1;
    public bool MultipleChipsOnBetRegion = true;
    /// <summary>
    /// When true, a chip larger than the remaining balance or region allowance is trimmed to fit
    /// instead of refused; see IsBetValid and PlaceBet.
    /// </summary>
    public bool PlaceBetPartially = false;
    /// <summary>
    /// When true, a removal takes off at most the selected chip's value; otherwise it empties the
    /// whole region.
    /// </summary>
    public bool RemoveBetPartially = false;
    public Transform pfChipPlaced;
    public Vector3 ChipScale;
    public GameHistory History;
    public GameRules GameRules;
    public AudioClip ClickSound;
    public AudioClip SpinSound;
    public AudioClip TryAgainSound;
    public AudioClip WinSound;
    public Transform Chips;

    protected NetworkManager networkManager;
    protected UiView uiView;
    /// <summary>
    /// Regions grouped by bet type, filled by OnBetRegionCreated; the payout and limit setters
    /// index this directly and throw KeyNotFoundException for a type with no registered region.
    /// </summary>
    protected Dictionary<int, List<BetRegion>> dictBetRegions;
    /// <summary>
    /// Regions currently holding a stake, each listed once, in the order they first received a bet.
    /// </summary>
    protected List<BetRegion> betsPlaced;
    /// <summary>
    /// Sum of all stakes on the table this round, checked against MinBetLimit and MaxBetLimit.
    /// </summary>
    protected double totalBetPlaced;
    /// <summary>
    /// Per-region stakes of the last settled round, filled in ResetBets and replayed by Rebet.
    /// </summary>
    protected Dictionary<BetRegion, double> dictPrevBets;

    protected double MinBetLimit = 1.0f;
    protected double MaxBetLimit = 1000.0f;
    protected double dBalance;
    /// <summary>
    /// Chips credited by the server but not yet accepted; while above zero, undo, redo, rebet and
    /// the windows are refused until the amount is taken in.
    /// </summary>
    protected double RefreshAmt = 0;
    protected string HandId;
    protected string Comments;
    protected bool IsGameInProgress = false;
    protected bool canAcceptBet = true;
    /// <summary>
    /// One entry per spinning element; its length is how many stop notifications
    /// CheckOnStopRotation waits for.
    /// </summary>
    protected int[] Results;
    protected double WinningAmount = 0;
    /// <summary>
    /// True after a round with stakes ends, until the player rebets. It blocks new bets and also
    /// stops RemoveBet_Private from refunding stakes when the table is cleared at round end.
    /// </summary>
    protected bool IsRebet = false;
    protected List<string> hands;

    virtual protected bool IsTimerGame
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Index into betChips of the selected chip, or -1 when none; since betChips is sorted by
    /// value, index order is value order.
    /// </summary>
    int iChipSelected = -1;
    BetRegionChipScript[] betChips;
    /// <summary>
    /// Each entry maps regions to signed amounts: positive means added, negative means removed.
    /// Undo applies the opposite, and redo applies the entry again.
    /// </summary>
    Stack<Dictionary<BetRegion, double>> undoList;
    Stack<Dictionary<BetRegion, double>> redoList;
    int nStopped = 0;
    /// <summary>
    /// Set while an undo or redo step is being applied, so another step cannot begin until it
    /// finishes.
    /// </summary>
    bool bUndoRedo = false;
    protected bool isWindowOpened = false;

    protected bool bMsgDirty = false;

    protected double BetAmount
    {
        get
        {
            // Zero when no chip is selected, so every bet check then sees a zero stake.
            return iChipSelected != -1 ? betChips[iChipSelected].ChipValue : 0;
        }
    }

    public bool IsTableMaxBetLimitReached
    {
        // Used only by the partial-bet check; reached once the table total equals or passes
        // MaxBetLimit.
        get
        { return totalBetPlaced >= MaxBetLimit; }
    }

    protected bool IsRefreshChips
    {
        get
        { return RefreshAmt > 0; }
    }

    protected double PrevBetsPlaced
    {
        get { return dictPrevBets.Sum(item => item.Value); }
    }

    /// <summary>
    /// Format for amounts that are not whole: two fixed decimals.
    /// </summary>
    public static string specifier = "F2";

    void Awake()
    {
        // Created on wake rather than in Init, so regions have somewhere to register as soon as
        // the component exists.
        dictBetRegions = new Dictionary<int, List<BetRegion>>();
        betsPlaced = new List<BetRegion>();
        dictPrevBets = new Dictionary<BetRegion, double>();
        undoList = new Stack<Dictionary<BetRegion, double>>();
        redoList = new Stack<Dictionary<BetRegion, double>>();
    }

    public void Init()
    {
        try
        {
            // Switches to full screen at the current display resolution; any failure is ignored.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        } catch(Exception)
        {
            // No supported resolution found, do nothing
        }

        canAcceptBet = true;
        uiView = GetComponent<UiView>();
        betChips = Chips.GetComponentsInChildren<BetRegionChipScript>();
        // Sort ascending by chip value so chip indices follow value order, e.g. values 5, 1, 25
        // become 1, 5, 25.
        Array.Sort(betChips, delegate (BetRegionChipScript script1, BetRegionChipScript script2)
        {
            return script1.ChipValue.CompareTo(script2.ChipValue);
        });
        // Closing both windows here also re-enables Leave Table and clears isWindowOpened.
        ShowHistory(false);
        ShowGameRules(false);
        ResetResult();
        ResetHandDetailsLabels();

        // Hook for subclasses; the base version disables every action button until a bet is
        // placed.
        OnPostInit();
    }

    virtual protected void OnPostInit()
    {
        EnableRebetButton(false);
        EnablePlayButton(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        EnableUndoButton(false);
        EnableRedoButton(false);
        EnableRefreshButton(false);
    }

    virtual protected void ResetResult()
    {
    }

    virtual protected void ResetHandDetailsLabels()
    {
        SetHandId(string.Empty);
        SetTotalBetLabel(-1);
        SetWinningAmount(-1);
    }

    public void OnBetRegionCreated(BetRegion region)
    {
        List<BetRegion> betRegions;
        // The first region of a bet type creates its list; later regions of that type are appended
        // to it.
        if (!dictBetRegions.TryGetValue(region.BetInfo.betType, out betRegions))
        {
            betRegions = new List<BetRegion>();
            dictBetRegions.Add(region.BetInfo.betType, betRegions);
        }
        betRegions.Add(region);
    }

    protected void SetBalance(double amt, bool bAdd)
    {
        if (bAdd)
            dBalance += amt;
        else
            dBalance -= amt;

        // Whole amounts show without decimals and others with two, so 12 shows as 12 and 12.5 as
        // 12.50.
        SetBalanceText(String.Format((dBalance % 1 == 0) ? dBalance.ToString() : dBalance.ToString(specifier)));
    }

    protected double GetBalance()
    {
        return dBalance;
    }

    virtual protected void SetBalanceText(string text)
    {
    }

    void Update()
    {
        CheckNetwork();

        // Keyboard shortcuts: C clears, D doubles and Enter plays, each passing through the same
        // checks as its button.
        if (Input.GetKeyDown(KeyCode.C))
            ClearBet();
        else if (Input.GetKeyDown(KeyCode.D))
            DoubleBet();
        else if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) && (TimerValue != INFINITE))
            PlayGame();
    }

    virtual protected void CheckNetwork()
    {
    }

    virtual protected void OnGameMoveResponse(Sfs2X.Core.BaseEvent evt)
    {
    }

    protected void OnReceivedRefreshChips(double realchips, double refreshamt)
    {
        // Blinking starts only for the first pending amount and only between rounds; later amounts
        // just add up, e.g. 10 then 5 leaves 15 pending.
        if (RefreshAmt == 0 && !IsGameInProgress)
            StartBlinkRefresh();

        RefreshAmt += refreshamt;
    }

    virtual protected void RefreshButtonClicked()
    {
        if (!isWindowOpened)
            AddRefreshAmount();
    }

    protected void AddRefreshAmount()
    {
        // Credits the whole pending amount to the balance, zeroes it and stops the blinking.
        SetBalance(RefreshAmt, true);
        RefreshAmt = 0;

        StopBlinkRefresh();
    }

    protected void StartBlinkRefresh()
    {
        EnableRefreshButton(true);
        // Starting by name lets StopBlinkRefresh stop this same coroutine by name.
        StartCoroutine("BlinkRefresh");
    }

    protected void StopBlinkRefresh()
    {
        StopCoroutine("BlinkRefresh");
        EnableRefreshButton(false);
    }

    IEnumerator BlinkRefresh()
    {
        // Alternates the green and red refresh sprites every 0.4 seconds until stopped.
        while(true)
        {
            SetRefreshSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Refresh_Green"));
            yield return new WaitForSeconds(0.4f);
            SetRefreshSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Refresh_Red"));
            yield return new WaitForSeconds(0.4f);
        }
    }

    protected void SetPayoutDetails(int bettype, double payout)
    {
        List<BetRegion> betRegions = dictBetRegions[bettype];
        foreach (BetRegion bet in betRegions)
            bet.SetPayoutDetail(payout);
    }

    protected void SetPayoutDetails(int bettype, double[] payouts)
    {
        List<BetRegion> betRegions = dictBetRegions[bettype];
        foreach (BetRegion bet in betRegions)
            bet.SetPayoutDetail(payouts[int.Parse(bet.BetInfo.betPos)]);
    }

    protected void SetBetDetails(int bettype, double minlimit, double maxlimit)
    {
        List<BetRegion> betRegions = dictBetRegions[bettype];
        foreach (BetRegion bet in betRegions)
            bet.SetBetDetail(minlimit, maxlimit);
    }

    protected void SetBetDetails(int bettype, double[] minlimits, double[] maxlimits)
    {
        List<BetRegion> betRegions = dictBetRegions[bettype];
        foreach (BetRegion bet in betRegions)
            bet.SetBetDetail(minlimits[int.Parse(bet.BetInfo.betPos)], maxlimits[int.Parse(bet.BetInfo.betPos)]);
    }

    protected BetRegion GetBetRegion(int bettype, int betpos)
    {
        // List.Find returns null when no region of this type has the given position.
        return dictBetRegions[bettype].Find(item => betpos.Equals(int.Parse(item.BetInfo.betPos)));
    }

    /// <summary>
    /// Conditions are checked in order, and the first failure shows its alert: round in progress,
    /// pending refresh with the refresh button enabled, betting closed, rebet pending, no chip
    /// selected.
    /// </summary>
    public bool IsAbleToPlaceOrder()
    {
        if (IsGameInProgress)
        {
            ShowAlert("Please wait");
            return false;
        }

        if (IsRefreshChips && IsRefreshButtonEnabled())
        {
            ShowAlert("Accept Refresh Amount");
            return false;
        }

        if (!canAcceptBet)
        {
            ShowAlert("No more play Please");
            return false;
        }

        if(IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return false;
        }

        if(iChipSelected == -1)
        {
            ShowAlert("Please select a chip before placing bets!");
            return false;
        }

        return true;
    }

    public virtual bool IsBetValid(BetRegion bet)
    {
        // The region minimum is checked against the chip value in both modes.
        if (bet.BetInfo.minRegionLimit > BetAmount)
        {
            ShowAlert("The minimum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.minRegionLimit + ".");
            return false;
        }

        if (PlaceBetPartially)
        {
            // Partial mode refuses only when nothing can fit (no balance, table at max or region
            // at max); PlaceBet then trims the amount.
            if (this.GetBalance() <= 0)
            {
                ShowAlert("Insufficient Balance To Place Bet!");
                return false;
            }

            if (IsTableMaxBetLimitReached)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit + ".");
                return false;
            }

            if (bet.BetInfo.IsBetRegionMaxLimitReached)
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".");
                return false;
            }
        }
        else
        {
            // Full mode refuses unless the whole chip fits, e.g. a 25 chip with 990 on the table
            // and a max of 1000 fails because 1015 is above 1000.
            if (BetAmount > this.GetBalance())
            {
                ShowAlert("Insufficient Balance To Place Bet!");
                return false;
            }

            if (BetAmount + totalBetPlaced > MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit + ".");
                return false;
            }

            if (bet.BetInfo.maxRegionLimit < (BetAmount + bet.BetInfo.totalBetPlaced))
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".");
                return false;
            }
        }
        return true;
    }

    protected virtual bool CheckMaxBetForStraightBets(BetRegion bet, out double straightMAX)
    {
        straightMAX = 0;
        return false;
    }

    protected virtual void UpdateStraightBets(BetRegion bet, double betamt)
    {
    }

    public void PlaceBet(BetRegion bet)
    {
        if (!IsAbleToPlaceOrder())
            return;

        if (!IsBetValid(bet))
            return;

        // In partial mode the amount is trimmed first to the balance and then to the region's
        // remaining room: a 50 chip, balance 30, and a region max of 100 with 80 on it gives 30,
        // then 20.
        double betamt = BetAmount;
        if(PlaceBetPartially)
        {
            if (betamt > GetBalance())
                betamt = GetBalance();

            if ((betamt + bet.BetInfo.totalBetPlaced) > bet.BetInfo.maxRegionLimit)
                betamt = (bet.BetInfo.maxRegionLimit - bet.BetInfo.totalBetPlaced);

            // A region already at its max leaves zero, so the click is ignored without an alert.
            if (betamt <= 0)
                return;

            // The amount is not trimmed to the table max; a stake that would pass it is refused.
            if ((betamt + totalBetPlaced) > MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit + ".");
                return;
            }
        }
        
        PlayAudio(ClickSound, false);
        // The bet is applied first and then recorded, so the undo entry holds the amount actually
        // placed.
        AddBet_Private(bet, betamt);
        
        UpdateUndoList(bet, betamt, true);
    }

    void AddBet_Private(BetRegion bet, double betamt)
    {
        // Read before adding, so play, clear and double are enabled only when the table goes from
        // empty to holding a stake.
        bool bIsFirstBet = (totalBetPlaced <= 0);

        totalBetPlaced += betamt;
        SetTotalBetLabel(totalBetPlaced);

        // The stake leaves the balance as soon as it is placed.
        SetBalance(betamt, false);

        if (!betsPlaced.Contains(bet))
            betsPlaced.Add(bet);

        bet.OnBetAdded(betamt);

        if(bIsFirstBet)
        {
            EnablePlayButton(true);
            EnableClearButton(true);
            EnableDoubleButton(true);
        }
    }

    void RemoveBet_Private(BetRegion bet, double betamt)
    {
        totalBetPlaced -= betamt;

        // With a rebet pending, the table is being cleared at round end, so settled stakes are not
        // refunded and the total label keeps its value.
        if(!IsRebet)
        {
            SetTotalBetLabel(totalBetPlaced);
            SetBalance(betamt, true);
        }   

        bet.OnBetRemoved(betamt);

        // A region leaves betsPlaced once its own total, read after OnBetRemoved, is zero or less.
        if (bet.BetInfo.totalBetPlaced <= 0)
            betsPlaced.Remove(bet);

        if (totalBetPlaced <= 0)
        {
            EnablePlayButton(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
        }
    }

    public virtual void RemoveBet(BetRegion bet)
    {
        // An empty region has nothing to remove, so this returns without an alert.
        if (bet.BetInfo.totalBetPlaced <= 0)
            return;

        if (!IsAbleToPlaceOrder())
            return;

        // Full removal takes the region's whole stake; partial removal takes at most the chip
        // value, e.g. a 5 chip on a region holding 3 removes 3.
        double betamt = BetAmount;
        if (!RemoveBetPartially)
            betamt = bet.BetInfo.totalBetPlaced;
        else
            betamt = Math.Min(betamt, bet.BetInfo.totalBetPlaced);

        RemoveBet_Private(bet, betamt);

        // Recorded as a negative amount so that undo adds it back.
        UpdateUndoList(bet, betamt, false);
    }

    virtual public void OnButtonClicked(string strElement)
    {
    }

    public BetRegionChipScript[] GetChips()
    {
        return betChips;
    }

    virtual public void SelectChip(double chipvalue)
    {
        // The previous chip is re-enabled before the new one is disabled, so only the selected
        // chip is marked.
        if (iChipSelected != -1)
            betChips[iChipSelected].IsEnabled = true;
        iChipSelected = Array.FindIndex(betChips, (x => x.ChipValue.Equals(chipvalue)));
        betChips[iChipSelected].IsEnabled = false;
    }

    virtual protected void LeaveRoom()
    {
        networkManager.LeaveRoom();
    }

    virtual protected void PlayGame()
    {
        if (!IsAbleToPlaceOrder())
            return;
        
        if (totalBetPlaced < MinBetLimit)
        {
            ShowAlert("The Minimum allowed bet is " + MinBetLimit + ". Place more bets.");
            return;
        }

        // Set before sending, so IsAbleToPlaceOrder refuses further clicks and keys until the
        // round settles.
        IsGameInProgress = true;

        if(bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }

        SendBetDetails();
        DisableButtons();
    }

    /// <summary>
    /// Called once per element that stops; settlement waits for the last one. With three Results,
    /// the first two calls only count, and the third proceeds and resets the count.
    /// </summary>
    public void CheckOnStopRotation()
    {
        ++nStopped;
        if (Results.Length > nStopped)
            return;
        StopAudio();

        nStopped = 0;
        // ResetHand leaves "0" when no hand id is set; in that case a placeholder is shown and
        // history is not updated.
        if (!HandId.Equals("0"))
        {
            SetHandId(HandId);
            UpdateHistory();
        }
        else
            SetHandId("-----");
        
        ShowResult();

        SetWinningAmount(WinningAmount);
        if (WinningAmount > 0)
        {
            ShowWinningScreen(string.Format((WinningAmount % 1 == 0) ? WinningAmount.ToString() : WinningAmount.ToString(specifier)));
            PlayAudio(WinSound, false);
        }
        else
        {
            // After a win the round stays in progress and buttons are not re-enabled here; only a
            // result with no win frees the table at once.
            IsGameInProgress = false;
            if (totalBetPlaced > 0)
                PlayAudio(TryAgainSound, false);
        }

        // Winnings and any pending refresh are credited together, e.g. 40 won plus 10 pending adds
        // 50 and clears the pending amount.
        double amt = WinningAmount;
        if (IsRefreshChips)
        {
            amt += RefreshAmt;
            RefreshAmt = 0;
        }

        if (amt > 0)
            SetBalance(amt, true);
        
        // This must come before ResetBets: clearing the table then runs RemoveBet_Private with
        // IsRebet true, so the settled stakes are not refunded.
        if (totalBetPlaced > 0)
            IsRebet = true;

        // Saves this round's stakes for rebet, clears the table and empties both undo and redo.
        ResetBets(true);
        ResetHand();

        // Timed games re-enable their buttons from the clock instead.
        if (!IsGameInProgress && !IsTimerGame)
            EnableButtons();
    }

    protected void ClearPreviousBets()
    {
        dictPrevBets.Clear();
    }

    virtual protected void ShowResult()
    {
    }

    void ResetHand()
    {
        HandId = "0";
        WinningAmount = 0;
    }

    void ResetBets(bool bEndLastRound)
    {
        if (bEndLastRound)
        {
            // Dictionary.Add needs dictPrevBets to hold no entry for the region yet; Rebet and
            // ClearPreviousBets empty it.
            foreach (BetRegion bet in betsPlaced)
                dictPrevBets.Add(bet, bet.BetInfo.totalBetPlaced);

            ClearAllBetsOnTable();
            ClearUndo();
            ClearRedo();
        }
    }

    protected void EnableButtons()
    {
        // Refresh blinking restarts even while betting is closed or a window is open; the other
        // buttons wait for both conditions to clear.
        if (IsRefreshChips && !IsGameInProgress)
            StartBlinkRefresh();

        if (!canAcceptBet) return;

        if (isWindowOpened) return;

        EnableHistoryButton(true);
        EnableGameRulesButton(true);

        if (undoList.Count > 0)
            EnableUndoButton(true);

        if (redoList.Count > 0)
            EnableRedoButton(true);

        // A pending rebet takes precedence, so only the rebet button is offered, not play, clear
        // or double.
        if (CheckRebet())
            EnableRebetButton(true);
        else
        {
            if (totalBetPlaced > 0)
            {
                EnablePlayButton(true);
                EnableClearButton(true);
                EnableDoubleButton(true);
            }
        }
    }

    protected void DisableButtons()
    {
        if(IsRebet)
            EnableRebetButton(false);
        EnableHistoryButton(false);
        EnableGameRulesButton(false);
        EnablePlayButton(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        EnableUndoButton(false);
        EnableRedoButton(false);
    }

    virtual protected bool CheckRebet()
    {
        return IsRebet;
    }

    virtual protected void Rebet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }

        ResetResult();
        ResetHandDetailsLabels();

        // Rebet is all or nothing: if the saved total is above the balance, e.g. 120 saved with
        // 100 available, nothing is placed. Either way the saved bets are dropped and the rebet
        // state ends.
        if (PrevBetsPlaced > GetBalance())
        {
            ShowAlert("Insufficient Balance");
        }
        else
        {
            foreach (var current in dictPrevBets)
                AddBet_Private(current.Key, current.Value);

            // The whole rebet becomes one undo entry.
            UpdateUndoList(new List<BetRegion>(dictPrevBets.Keys), new List<double>(dictPrevBets.Values));
        }

        ClearPreviousBets();
        EnableRebetButton(false);
        IsRebet = false;
    }

    virtual protected void ClearBet()
    {
        if (!IsAbleToPlaceOrder())
            return;

        // The shortcut key obeys the clear button's state, as reported by the subclass.
        if (!IsClearButtonEnabled())
            return;

        ClearAllBetsOnTable();
    }

    void ClearAllBetsOnTable()
    {
        // Loops over a copy because RemoveBet_Private removes regions from betsPlaced during the
        // loop.
        List<BetRegion> placedBets = new List<BetRegion>(betsPlaced);
        List<double> placedBetAmts = new List<double>(betsPlaced.Count);

        foreach (BetRegion bet in placedBets)
        {
            double betamt = bet.BetInfo.totalBetPlaced;

            RemoveBet_Private(bet, betamt);

            // Stored as negative amounts so that undo re-adds them; the whole clear is one undo
            // entry.
            placedBetAmts.Add(-betamt);
        }

        UpdateUndoList(placedBets, placedBetAmts);
        placedBets.Clear();
    }

    virtual protected void DoubleBet()
    {
        if (!IsAbleToPlaceOrder())
            return;

        if (!IsDoubleButtonEnabled())
            return;

        // Doubling needs room for twice the table total: 400 placed with a max of 1000 passes at
        // 800, but 600 placed fails at 1200.
        double totaldoublableamt = totalBetPlaced * 2;
        if (totaldoublableamt > MaxBetLimit)
        {
            ShowAlert("Spot play will exceed max limit.");
            return;
        }

        if (IsAnyBetReachedMaxLimit())
        {
            ShowAlert("Some bets will reach max limit, while doubling.");
            return;
        }

        // The extra stake equals the current total, so the balance must cover it.
        if (totalBetPlaced > GetBalance())
        {
            ShowAlert("Insufficient Balance!");
            return;
        }

        List<double> doublabeAmts = new List<double>(betsPlaced.Count);
        // Each region's stake is added once more, doubling it; every region is already in
        // betsPlaced, so the list does not change during the loop.
        foreach (BetRegion bet in betsPlaced)
        {
            double betamt = bet.BetInfo.totalBetPlaced;
            AddBet_Private(bet, betamt);
            doublabeAmts.Add(betamt);
        }
        UpdateUndoList(betsPlaced, doublabeAmts);
    }

    bool IsAnyBetReachedMaxLimit()
    {
        foreach (BetRegion bet in betsPlaced)
        {
            // A single region whose doubled stake would pass its own limit blocks the whole
            // double.
            if ((bet.BetInfo.totalBetPlaced * 2) > bet.BetInfo.maxRegionLimit)
                return true;
        }

        return false;
    }

    virtual protected void UndoBet()
    {
        // A pending refresh blocks undo and redo, but these skip the other IsAbleToPlaceOrder
        // checks.
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }

        if (undoList.Count == 0)
            return;

        if (bUndoRedo == false)
        {
            bUndoRedo = true;

            Dictionary<BetRegion, double> dictUndo = undoList.Pop();
            if (undoList.Count == 0)
                EnableUndoButton(false);

            // Each entry is reversed: positive amounts are removed and negative ones re-added,
            // e.g. -20 re-adds 20.
            foreach (var current in dictUndo)
            {
                double betamt = current.Value;
                if (betamt > 0)
                    RemoveBet_Private(current.Key, betamt);
                else
                    AddBet_Private(current.Key, -betamt);
            }

            // The undone step moves to the redo stack.
            AddIntoRedoList(dictUndo);

            bUndoRedo = false;
        }
    }

    virtual protected void RedoBet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }

        if (redoList.Count == 0)
            return;

        if (bUndoRedo == false)
        {
            bUndoRedo = true;
            Dictionary<BetRegion, double> dictRedo = redoList.Pop();
            if (redoList.Count == 0)
                EnableRedoButton(false);
            foreach (var current in dictRedo)
            {
                double betamt = current.Value;
                // Each entry is applied again as recorded: positive amounts are added and negative
                // ones removed.
                if (betamt > 0)
                    AddBet_Private(current.Key, betamt);
                else
                    RemoveBet_Private(current.Key, -betamt);
            }

            // Pushing straight onto the undo stack keeps the remaining redo steps, unlike
            // UpdateUndoList.
            AddIntoUndoList(dictRedo);

            bUndoRedo = false;
        }
    }

    void UpdateUndoList(BetRegion bet, double betamt, bool bAdded)
    {
        // Removals are stored as negative amounts.
        if (!bAdded)
            betamt = -betamt;
        UpdateUndoList(new List<BetRegion> { bet }, new List<double> { betamt });
    }

    void UpdateUndoList(List<BetRegion> bets, List<double> betamts)
    {
        Dictionary<BetRegion, double> dictUndo = new Dictionary<BetRegion, double>(bets.Count);
        for (int i = 0; i < bets.Count; ++i)
            dictUndo.Add(bets[i], betamts[i]);

        AddIntoUndoList(dictUndo);
        // Any new action discards the redo history.
        ClearRedo();
    }

    void AddIntoUndoList(Dictionary<BetRegion, double> dictUndo)
    {
        // The undo button is enabled only when the stack goes from empty to holding an entry.
        if (undoList.Count == 0)
        {
            EnableUndoButton(true);
        }

        undoList.Push(dictUndo);
    }

    void AddIntoRedoList(Dictionary<BetRegion, double> dictRedo)
    {
        if (redoList.Count == 0)
        {
            EnableRedoButton(true);
        }

        redoList.Push(dictRedo);
    }

    void ClearUndo()
    {
        if (undoList.Count > 0)
        {
            undoList.Clear();
            EnableUndoButton(false);
        }
    }

    void ClearRedo()
    {
        if (redoList.Count > 0)
        {
            redoList.Clear();
            EnableRedoButton(false);
        }
    }

    virtual public void ShowHistory()
    {
        // A pending refresh must be accepted before the window opens.
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        ShowHistory(true);
    }

    void ShowHistory(bool bShow)
    {
        // Opening a window disables Leave Table and sets isWindowOpened, which blocks refresh
        // acceptance and EnableButtons; closing reverses both. The history and rules windows share
        // this flag.
        EnableLeaveTableButton(!bShow);
        History.gameObject.SetActive(bShow);

        isWindowOpened = bShow;
    }

    virtual public void HideHistory()
    {
        ShowHistory(false);
    }

    virtual protected void UpdateHistory()
    {
    }

    public void ShowGameRules()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        ShowGameRules(true);
    }

    void ShowGameRules(bool bShow)
    {
        EnableLeaveTableButton(!bShow);
        GameRules.gameObject.SetActive(bShow);

        isWindowOpened = bShow;
    }

    virtual public void HideGameRules()
    {
        ShowGameRules(false);
    }

    virtual protected void EnableBetRegions(bool enabled)
    {
        // Shows or hides every registered region of every bet type.
        foreach (var betRegions in dictBetRegions.Values)
            foreach (var betRegion in betRegions)
                betRegion.gameObject.SetActive(enabled);
    }

    virtual protected void SendBetDetails(bool bEmpty = false)
    {
        // When bEmpty is true, the array is sent with no entries.
        SFSArray sfsArray = new SFSArray();
        if (!bEmpty)
        {
            foreach (var bet in betsPlaced)
            {
                var sfsObject = CreateSfsObject(bet);
                sfsArray.AddSFSObject(sfsObject);
            }
        }

        networkManager.SendBetDetails(sfsArray);
    }

    SFSObject CreateSfsObject(BetRegion bet)
    {
        // One object per region, holding its type, position string and total stake under the keys
        // bettype, betpos and betamount.
        SFSObject sfsObject = new SFSObject();
        sfsObject.PutInt("bettype", bet.BetInfo.betType);
        sfsObject.PutUtfString("betpos", bet.BetInfo.betPos);
        sfsObject.PutDouble("betamount", bet.BetInfo.totalBetPlaced);
        return sfsObject;
    }

    virtual protected void ShowAlert(string msg, bool permanent = false)
    {
    }

    virtual protected void HideAlertBox()
    {
    }

    virtual protected void ShowWinningScreen(string msg)
    {
    }

    virtual protected void EnableLeaveTableButton(bool enabled)
    {
    }

    virtual protected void EnablePlayButton(bool enabled)
    {
    }

    virtual protected void EnableRebetButton(bool enabled)
    {
    }

    virtual protected void EnableClearButton(bool enabled)
    {
    }

    virtual protected void EnableDoubleButton(bool enabled)
    {
    }

    virtual protected void EnableUndoButton(bool enabled)
    {
    }

    virtual protected void EnableRedoButton(bool enabled)
    {
    }

    virtual protected void EnableRefreshButton(bool enabled)
    {
    }

    virtual protected void EnableGameRulesButton(bool enabled)
    {
    }

    virtual protected void EnableHistoryButton(bool enabled)
    {
    }

    virtual protected void SetTotalBetLabel(double betamt)
    {
    }

    virtual protected void SetHandId(string handid)
    {
    }

    virtual protected void SetWinningAmount(double winamt)
    {
    }

    virtual protected void SetTotalScore(string totalscore)
    {
    }

    virtual protected void SetRefreshSprite(Sprite sprite)
    {
    }

    /// <summary>
    /// The base version returns false, so without an override the refresh check in
    /// IsAbleToPlaceOrder never blocks.
    /// </summary>
    virtual protected bool IsRefreshButtonEnabled()
    {
        return false;
    }

    /// <summary>
    /// The base version returns false, so without an override DoubleBet never acts.
    /// </summary>
    virtual protected bool IsDoubleButtonEnabled()
    {
        return false;
    }

    /// <summary>
    /// The base version returns false, so without an override ClearBet never acts.
    /// </summary>
    virtual protected bool IsClearButtonEnabled()
    {
        return false;
    }

    protected void PlayAudio(AudioClip clip, bool loop)
    {
        // Fetches the AudioSource on each access and sets the loop flag after starting playback.
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = loop;
    }

    protected void StopAudio()
    {
        GetComponent<AudioSource>().Stop();
    }
}
