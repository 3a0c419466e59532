/*
 * Abstract base for a roulette table connected to a SmartFox server. It holds the network handles,
 * the SFSArray of bets with the key names used for each bet field, running bet totals, the wheel
 * and table-limit flags, and the list of placed chips. Subclasses supply bet placement, sending,
 * clearing, server response handling, and the start and stop of the wheel. The key strings are
 * shared so every bet entry uses the same field names.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public abstract class TW_RouletteGameManager : MonoBehaviour
{

    protected NetworkManager networkManager;
    protected SmartFox sfxServer;

    // sfs objects
    protected SFSArray allBets;
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";

    protected double betAmt = 0;
    protected double totalBet = 0;
    protected double prevBetTotal = 0;
    protected double maxTotalBetLimit;

    protected int lastBetChip;
    protected bool bIsWheelRotating = false;
    protected bool bIsTableMaxBetLimit = false;

    protected List<betInfo> allBetsInfo;

    /// <summary>
    /// One placed bet: the chip's transform, a position stored under the name betCollider, and that
    /// spot's max bet.
    /// </summary>
    public struct betInfo
    {
        public Transform chipsPlaced;
        public Vector3 betCollider;
        public int maxBet;
        
        public betInfo(Transform _transform, Vector3 _collider, int _maxbet)
        {
            chipsPlaced = _transform;
            betCollider = _collider;
            maxBet = _maxbet;
        }

    }

    public abstract double BetAmt();

    public abstract bool BIsWheelRotating();

    public abstract bool BIsTableMaxBetLimit();

    protected abstract void Start();

   

    protected abstract void OnGameMoveResponse(BaseEvent evt);

    protected abstract void  SendBetDetails();

    protected abstract void ClearAllBetOnTable();

    public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _maxBet);

    public abstract void StartWheelRotation();

    public abstract void CheckIfWheelHasStop();
}
