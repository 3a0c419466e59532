/*
 * Turns a roulette table spot into a bet target. OnClick places a bet, and a right click, routed
 * through OnPointerClick, removes one; both go through the SpAmGameLogic on the object tagged
 * GameController. Both paths first refuse, with a ShowTweenLabel message, while isWheelRotating,
 * isRefreshChips or the rebet button is active, or when BetAmt is 0. The spot's GameObject name is
 * sent as its bet position and its BetType, cast to int, as its type. COLORUP is 9, and reordering
 * the enum changes every number sent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SpAmAllBets : MonoBehaviour, IPointerClickHandler
{
    public enum BetType
    {
        OTHER,
        STRAIGHT,
        SPLIT,
        STREET,
        CORNER,
        ZERO,
        LINE,
        DOZEN,
        COLUMN,
        COLORUP
    }

    public BetType betType;

    public int maxBetLimit;
    public int minBetLimit;

    /// <summary>
    /// Looked up in Awake so it is set before any click arrives; if no object carries the
    /// GameController tag, this line throws a NullReferenceException.
    /// </summary>
    SpAmGameLogic gameLogic;

    /// <summary>
    /// Taken from the GameObject name in Start, so renaming the object changes the key sent to
    /// AddSFSBetObject and RemoveBet.
    /// </summary>
    string betPos;

    public Collider thisCollider;

    void Awake()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogic>();
    }

    void Start()
    {
        betPos = this.gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    void OnClick()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }

        // Placing a bet also stops at the table maximum; removing one does not check it.
        if ((gameLogic.BIsWheelRotating() == true || gameLogic.BIsTableMaxBetLimit() == true))
        {
            return;
        }

        // The collider is passed by ref, so the game logic can replace this field.
        gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, this.minBetLimit, this.maxBetLimit);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
        }
    }
    void OnRightClick()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }

        gameLogic.RemoveBet((int)betType, betPos);
    }
}
