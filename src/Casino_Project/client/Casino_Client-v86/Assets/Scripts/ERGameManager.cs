/*
 * Abstract base for a roulette table manager that holds the shared state: the SmartFox connection,
 * the bet-key strings, the running bet totals, the chip buttons and the list of placed bets.
 * Subclasses supply start-up, server responses, sending and clearing bets, bet placement and wheel
 * control.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public abstract class ERGameManager : MonoBehaviour {
	protected NetworkManager networkManager;
	protected String betType = "bettype";
	protected String betPosition = "betpos";
	protected String betAmount = "betamount";
	protected String maxbetlimit = "maxbetlimit";
	protected SmartFox sfxServer;
	protected SFSArray allBets;
	protected double betAmt;
	protected double totalBet;
	protected double maxTotalBetLimit;
	protected double prevBetTotal;
	public Text totalBetLabel;
	public Button[] betChips;
	protected int lastBetChip;
	protected List <betInfo> allBetsInfo;
	public Transform chipPlacedPrefab;
	public abstract double BetAmt ();
	public abstract bool BIsWheelRotating ();
	public abstract bool BIsTableMaxBetLimit ();
	protected bool bIsWheelRotating;
	protected bool bIsTableMaxBetLimit;

	/// <summary>
	/// One placed bet: its chip visual, the table collider it hit, the table maximum, the stake
	/// kept as a string, and its type and position codes.
	/// </summary>
	public struct betInfo {
		public Transform chipsPlaced;
		public Collider betCollider;

		public int maxBet;
		public string betPlaced;
		public int bettype;
		public string betpos;
		
		public betInfo (Transform _transform, Collider _collider, 
		                int _maxbet, string betValue, int _bettype, string _betpos) {
			chipsPlaced = _transform;
			betCollider = _collider;
			maxBet = _maxbet;
			betPlaced = betValue;
			bettype = _bettype;
			betpos = _betpos;
		}
		/// <summary>
		/// betInfo is a struct, so calling this on a copy, such as a value read from a List,
		/// changes only that copy; store the element back after updating it.
		/// </summary>
		public void updateBetPlaced (string value) {
			betPlaced = value;
		}
	}

	#region unityFunctions
	protected abstract void Start ();
	#endregion

	protected abstract void OnGameMoveResponse (BaseEvent evt);

	public abstract void SendBetDetails ();
	protected abstract void ClearAllBetOnTable ();
	public abstract void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);

	public abstract void StartWheelRotation();
	public abstract void CheckIfWheelHasStop(); 
}
