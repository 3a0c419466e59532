/*
 * Adds a round clock to the table game. The stopwatch's seconds plus a correction offset give the
 * time into the round, which wraps to zero once it reaches game time plus effects time. Each
 * frame, UpdateTimer updates the clock display, closes betting and sends bets once the red-zone
 * time is reached, and reopens betting after the clock wraps. CheckRebet is tightened so that a
 * rebet the balance cannot cover is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;

public class BetRegionGameLogicTimer : BetRegionGameLogic
{
    public TimerScript timer;
    public int RedZoneOffset = 10;
    public int YellowZoneOffset = 25;

    /// <summary>
    /// When game time is INFINITE, IsTimerGame is false and UpdateTimer does nothing.
    /// </summary>
    protected int gametime = INFINITE;
    protected int timervalue = INFINITE;
    protected int effectstime = 0;
    protected int redzonetime = 50;
    protected int yellowzonetime = 25;

    int totalTimeElapsed = 0;
    bool waitflag = false;
    bool bScreenRefreshing = false;

    override protected bool IsTimerGame
    {
        get
        {
            return (gametime != INFINITE);
        }
    }

    public int GameTime
    {
        get
        {
            return gametime;
        }
    }

    public int GameTimer
    {
        get
        {
            // Length of a full cycle: game time plus effects time.
            return gametime + effectstime;
        }
    }

    public int ElapsedSeconds
    {
        get
        {
            return (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
        }
    }

    public int TotalElapsedTime
    {
        get
        {
            // Seconds into the round: stopwatch seconds plus the correction offset in timervalue.
            return ElapsedSeconds + timervalue;
        }
    }

    protected new void Init()
    {
        base.Init();
    }

    public void SetCorrectTimer(int timer)
    {
        // Shifts the offset so TotalElapsedTime equals the given value, e.g. 7 elapsed with an
        // offset of 3 gives 10, and a timer of 12 adds 2 to the offset.
        int diff = timer - TotalElapsedTime;
        timervalue+= diff;
    }

    public int UpdateTimerValue(int timeElapsed)
    {
        waitflag = true;
        // At or past the full cycle, the offset and stopwatch restart, so the clock wraps to zero.
        if (timeElapsed + timervalue >= GameTimer)
        {
            timervalue = 0;

            networkManager.ResetStopwatch();
        }
        waitflag = false;
        return TotalElapsedTime;
    }

    /// <summary>
    /// Like the base frame handler but with no Enter key to play; in a timed game the clock sends
    /// the bets.
    /// </summary>
    void Update()
    {
        CheckNetwork();

        if (Input.GetKeyDown(KeyCode.C))
            ClearBet();
        else if (Input.GetKeyDown(KeyCode.D))
            DoubleBet();

        UpdateTimer();
    }

    void UpdateTimer()
    {
        if (bScreenRefreshing)
            return;

        if (!IsTimerGame)
            return;

        if (waitflag)
            return;
        
        totalTimeElapsed = UpdateTimerValue(ElapsedSeconds);
        timer.UpdateClockTime(totalTimeElapsed);

        // Reaching the red zone closes betting once: windows close and buttons lock, and if still
        // inside game time, any pending rebet is dropped and the bets are sent.
        if (totalTimeElapsed >= redzonetime)
        {
            if (canAcceptBet == true)
            {
                canAcceptBet = false;

                if (isWindowOpened == true)
                {
                    HideGameRules();
                    HideHistory();
                }

                DisableButtons();

                if (totalTimeElapsed < GameTime)
                {
                    ResetResult();
                    if(IsRebet)
                    {
                        ResetHandDetailsLabels();
                        ClearPreviousBets();
                        EnableRebetButton(false);
                        IsRebet = false;
                    }
                    SendBet();
                }
            }
        }
        else if ((totalTimeElapsed >= 0) && (canAcceptBet == false))
        {
            canAcceptBet = true;
            EnableButtons();

            if(IsRefreshChips)
                ShowAlert("Accept Refresh Amount");
            else if(IsRebet)
                ShowAlert("Please click on Rebet button");
            else if(BetAmount == 0)
                ShowAlert("Please select a Chip before placing bets!");
            else
                ShowAlert("Please Place The Bet");
        }   
    }

    protected override bool CheckRebet()
    {
        // Dropping an unaffordable rebet lets EnableButtons offer play, clear and double instead.
        if (IsRebet && (PrevBetsPlaced > this.GetBalance()))
        {
            ClearPreviousBets();
            ResetResult();
            ResetHandDetailsLabels();
            IsRebet = false;
        }
        return IsRebet;
    }

    void SendBet()
    {
        // A pending refresh is credited before sending; with no stakes, an empty bet array is
        // sent.
        if (IsRefreshChips)
            AddRefreshAmount();

        IsGameInProgress = true;

        SendBetDetails(totalBetPlaced <= 0);
    }
}
