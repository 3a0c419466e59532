/*
 * Drives a countdown overlay for a timed game. It fills and labels the time left from the game
 * logic's GameTime and colours the overlay green, yellow or red by elapsed time. SetZoneTime must
 * run before UpdateClockTime; otherwise both thresholds stay 0 and any non-negative elapsed time
 * shows red.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimerScript : MonoBehaviour {

    private BetRegionGameLogicTimer gamelogic;
    public Image overlay;
    public Text lblTimeLeft;

    int redzonetime;
    int yellowzonetime;

    bool IsTimerEnabled
    {
        get
        {
            return overlay.enabled;
        }
    }

    void Awake()
    {
        gamelogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetRegionGameLogicTimer>();
    }

    void Start ()
    {
	
	}

    public void UpdateClockTime(int timeElapsed)
    {
        if (!IsTimerEnabled)
            return;

        var timeLimit = gamelogic.GameTime;
        overlay.fillAmount = 1.0f - (float)timeElapsed / timeLimit;
        // Example: GameTime 30 and elapsed 12 give a fill of 0.6 and the label "18"; once time
        // runs out, the label stays at "00".
        lblTimeLeft.text = Math.Max(0, timeLimit - timeElapsed).ToString("00");

        if(timeElapsed < yellowzonetime)
        {
            overlay.color = Color.green;
        } else if (timeElapsed < redzonetime)
        {
            overlay.color = Color.yellow;
        } else
        {
            overlay.color = Color.red;  
        }
    }

    public void SetZoneTime()
    {
       // Example: GameTime 30 with offsets 5 and 10 puts red at 25 and yellow at 15, so elapsed 0
       // to 14 is green, 15 to 24 yellow, and 25 onward red.
       redzonetime = gamelogic.GameTime - Math.Abs(gamelogic.RedZoneOffset);
       yellowzonetime = redzonetime - Math.Abs(gamelogic.YellowZoneOffset);
    }

    public void SetTimerEnabled(bool enabled)
    {
        if (IsTimerEnabled != enabled)
        {
            overlay.enabled = enabled;
            lblTimeLeft.enabled = enabled;
        }
    }
}
