using UnityEngine;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Logging;
using UnityEngine.UI;

/// <summary>
/// Base class for table managers. Subclasses supply chip values, bet bookkeeping, server responses
/// and wheel control.
/// </summary>
public abstract class SpAm18MiniTimerGameManager : MonoBehaviour {

	protected NetworkManager networkManager;
	protected SmartFox sfxServer;

	protected SFSArray allBets;
	//1 chip value
	protected double betAmt;
	//current total bet amount
	protected double totalBet;
	protected double maxTotalBetLimit;
	//last round's bet total
	protected double prevBetTotal;

	//Label that displays the totalbet placed by the user
	public Text totalBetLabel;

	//buttons that contain buttons that can be clicked
	public Button[] betChips;
	protected int lastBetChip;


	//struct used to store information of the current bet placed
	public struct betInfo{
		public Transform chipsPlaced;
		public Collider betCollider;
		public int maxBet;



		public betInfo(Transform _transform, Collider _collider, int _maxbet)
		{
			chipsPlaced = _transform;
			betCollider = _collider;
			maxBet = _maxbet;
		}
	};

	//list used to store all bets that are placed
	protected List<betInfo> allBetsInfo;
	//prefab of the chips that should get placed when a bet is placed
	public Transform chipPlacedPrefab;

	//bool to determine if the wheel is rotating
	protected bool bIsWheelRotating;
	protected bool bIsTableMaxBetLimit;

	public abstract double BetAmt ();
	public abstract bool BIsWheelRotating();
	public abstract bool BIsTableMaxBetLimit();


	protected abstract void Start();

	/// <summary>
	/// Field names for each bet entry. Anything reading that data depends on these exact strings.
	/// </summary>
	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";
	protected abstract void OnGameMoveResponse( BaseEvent evt );

	public abstract void SendBetDetails();
	protected abstract void ClearAllBetOnTable();

	public abstract void AddSFSBetObject( int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);

	public abstract void StartWheelRotation();


	public abstract void CheckIfWheelHasStop();

}
