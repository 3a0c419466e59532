using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Requests;
using Sfs2X.Requests.Game;
using Sfs2X.Exceptions;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for roulette game managers. Subclasses supply the networking, bet sending and wheel
/// handling through the abstract members below.
/// </summary>
public abstract class SpAmGameManager : MonoBehaviour
{
    //The networkmanager object to have ref
    protected NetworkManager networkManager;
    //The sfx server for current extension
    protected SmartFox sfxServer;
    //The array of bets as recived from sever
    protected SFSArray allBets;
    //The betting amount
    protected double betAmt;
    //The total bet amount
    protected double totalBet;
    //maxTotalBetLimit
    protected double maxTotalBetLimit;
    //The prev total bet amoutned as recived from server
    protected double prevBetTotal;
    //The total bet label
    public Text totalBetLabel;
    //The array of chips availbe for user to select
    public Button[] betChips;
    protected int lastBetChip;

    //The struct object to store information of local bets placed by user
    public struct betInfo {
        public Transform chipsPlaced;
        public Collider betCollider;
        public int maxBet;
        public string betPlaced;
        public int bettype;
        public string betpos;

        public betInfo(Transform _transform, Collider _collider, int _maxbet, string betValue, int _bettype, string _betpos) 
        {
            chipsPlaced = _transform;
            betCollider = _collider;
            maxBet = _maxbet;
            betPlaced = betValue;
            bettype = _bettype;
            betpos = _betpos; 
        }

        /// <summary>
        /// betInfo is a struct, so calling this on a copy read from allBetsInfo leaves the list
        /// entry unchanged; the modified copy has to be stored back into the list.
        /// </summary>
        public void updateBetPlaced(string value) 
        {
            betPlaced = value;
        }
    }
    //The list to store all local bet places
    protected List<betInfo> allBetsInfo;
    //The chip clip to place for betting
    public Transform chipPlacedPrefab;
    protected bool bIsWheelRotating;
    protected bool bIsTableMaxBetLimit;
    //Abstract function for getBetAmount
    public abstract double BetAmt();
    //Abstract function for getWheel Rotating
    public abstract bool BIsWheelRotating();
    //Abstract function for if Table has Max Bet Limit Reached
    public abstract bool BIsTableMaxBetLimit();
    //The string keys to shorten 'send' aand 'recive from server keys'
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";
    protected string maxbetlimit = "maxbetlimit";
    //Abstract class for Start Functionality
    protected abstract void Start();
    //Abstract and virtual functions as required in game
    protected abstract void OnGameMoveResponse(BaseEvent evt);
    //SendBetDetails
    public abstract void SendBetDetails();
    //ClearAllBetOnTable
    protected abstract void ClearAllBetOnTable();
    //AddSFSBetObject
    public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider,int _minBet, int _maxBet);
    //StartWheelRotation
    public abstract void StartWheelRotation();
    //CHeckIfWheelHasStop
    public abstract void CheckIfWheelHasStop(); 
}
