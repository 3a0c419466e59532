/*
 * Declares the shared contract for a roulette table's betting logic, which talks to a SmartFox
 * server through the Sfs2X client library. Subclasses inherit common state: the bet array sent to
 * the server, running bet totals and limits, chip buttons, a last-chosen chip index, wheel and
 * table-limit flags, and a list of per-cell bet records. The abstract methods define the flow a
 * subclass must supply: placing bets, sending them, clearing the table, reacting to server move
 * events, and starting and checking the wheel.
 */
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

public abstract class Roulette12GameManager : MonoBehaviour
{

	#region VARIABLES

	/// <summary>
	/// Plain string values held for subclasses; nothing in this class reads them.
	/// </summary>
	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";

	protected NetworkManager networkManager;
	protected SmartFox sfxServer;
	protected SFSArray allBets;

	protected double totalBet;
	protected double betAmt;
	protected double maxTotalBetLimit;
	protected double prevBetTotal;
	public Text totalBetLabel;
	public Button[] betChips;
	protected int lastBetChip;

	protected bool bIsWheelRotating;
	protected bool bIsTableMaxBetLimit;

	public Transform chipPlacedPrefab;
	protected List<betInfo> allBetsInfo;

	/// <summary>
	/// A value type, so an element read from allBetsInfo is a copy: calling updateBetPlaced on it
	/// changes only that copy, and the list slot must be assigned back for the new value to be
	/// kept.
	/// </summary>
	public struct betInfo
	{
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

		public void updateBetPlaced(string value)
		{
			betPlaced = value;
		}
	}
#endregion

	#region PUBLIC_METHODS

	public abstract double BetAmt();
	public abstract bool BIsWheelRotating();
	public abstract bool BIsTableMaxBetLimit();

	#endregion


	#region UNITY_METHODS

	protected abstract void Start();
	protected abstract void OnGameMoveResponse(BaseEvent evt);

	#endregion

	public abstract void SendBetDetails();
	protected abstract void ClearAllBetOnTable();
	/// <summary>
	/// The collider is passed by ref, so an implementation may replace the caller's field.
	/// </summary>
	public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);
	public abstract void StartWheelRotation();
	public abstract void CheckIfWheelHasStop();
}
