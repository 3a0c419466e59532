/*
 * Abstract base for a dice colour game manager. It holds the network references, bet totals and
 * limits, chip buttons and the bet-limit flags. The betInfo struct pairs the chips placed on a
 * spot with that spot's collider and maximum bet. The string fields hold key names for bet data.
 * Subclasses implement start-up, server response handling, sending bets, clearing the table,
 * adding bet objects, starting the dice and detecting when they stop.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

public abstract class DiceColorManager : MonoBehaviour
{
	public abstract double BetAmt ();
	public abstract bool BIsDiceRotating();
	public abstract bool BIsTableMaxBetLimit();

	protected NetworkManager networkManager;
	protected SmartFox sfxServer;
	protected SFSArray allBets;

	protected double betAmt;
	protected double totalBet;
	protected double prevBetTotal;
	protected double maxTotalBetLimit;

	public Text totalBetLabel;
	public Button[] betChips;
	public Transform chipPlacedPrefab;

	protected int lastBetChip;
	protected List<betInfo> allBetsInfo;

	protected bool bIsDiceRotating;
	protected bool bIsTableMaxBetLimit;

	/// <summary>
	/// One entry per bet spot, kept in allBetsInfo.
	/// </summary>
	public struct betInfo
	{
		public Transform chipsPlaced;
		public Collider betCollider;
		public int maxBet;
		
		public betInfo(Transform _transform, Collider _collider, int _maxbet)
		{
			chipsPlaced = _transform;
			betCollider = _collider;
			maxBet = _maxbet;
		}
	}
	
	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";
	
	protected abstract void Start ();
	protected abstract void OnGameMoveResponse (BaseEvent evt);
	protected abstract void SendBetDetails ();
	protected abstract void ClearAllBetOnTable();

	// Add new bets to SFS for all users
	public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _maxBet);

	public abstract void StartDiceRotation();
	public abstract void CheckIfDiceHasStop();	
}
