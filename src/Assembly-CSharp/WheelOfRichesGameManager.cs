/*
 * Abstract base for the Wheel of Riches table manager. It holds the SmartFox connection, the bet
 * totals, the chip buttons, the bet-object key names and the per-bet records. Subclasses supply
 * the selected chip amount, the wheel and limit states, bet sending, handling of the server's move
 * response, table clearing and wheel rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine.UI;

public abstract class WheelOfRichesGameManager : MonoBehaviour
{
    /// <summary>
    /// Record for one placed bet: its chip stack, its maximum, the displayed amount, and the type
    /// and position that identify it.
    /// </summary>
    public struct betInfo
    {
        public Transform chipsPlaced;
        public int maxBet;
        public string betPlaced;
        public int bettype;
        public string betpos;

        public betInfo(Transform _transform, int _maxbet, string betValue, int _bettype, string _betpos)
        {
            chipsPlaced = _transform;
            maxBet = _maxbet;
            betPlaced = betValue;
            bettype = _bettype;
            betpos = _betpos;
        }

        /// <summary>
        /// betInfo is a struct, so calling this on an element read from a List changes only the
        /// copy. The changed value must be written back to the list.
        /// </summary>
        public void updateBetPlaced(string value)
        {
            betPlaced = value;
        }
    };

    protected NetworkManager networkManager;
    protected SmartFox sfxServer;

    protected SFSArray allBets;

    protected double betAmt;
    protected double totalBet;
    protected double maxTotalBetLimit;
    protected double prevBetTotal;

    public Text totalBetLabel;

    public Button[] betChips;

    protected int lastBetChip;

    /// <summary>
    /// Key names for the fields of each bet object in allBets, shared by all subclasses.
    /// </summary>
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";
    protected string maxbetlimit = "maxbetlimit";

    protected List<betInfo> allBetsInfo;

    public Transform chipPlacedPrefab;

    protected bool bIsWheelRotating;
    protected bool bIsTableMaxBetLimit;

    public abstract double BetAmt();

    public abstract bool BIsWheelRotating();

    public abstract bool BIsTableMaxBetLimit();

    protected abstract void Start();

    protected abstract void OnGameMoveResponse(BaseEvent evt);

    public abstract void SendBetDetails();

    protected abstract void ClearAllBetOnTable();

    public abstract void StartWheelRotation();
    public abstract void CheckIfWheelHasStop();
}
