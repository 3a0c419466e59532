using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

public abstract class Roulette12TimerGameManager : MonoBehaviour {



	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";

	protected NetworkManager networkManager;
	protected Sfs2X.SmartFox sfxServer;


	protected SFSArray allBets;
	protected double betAmt;
	protected double totalBet;
	protected double maxTotalBetLimit;
	protected double prevBetTotal;


	public Text totalBetLabel;

	public Button[] betChips;

	protected int lastBetChip;

	protected List<betInfo> allBetsInfo;

	public Transform chipPlacedPrefab;

	protected bool bIsWheelRotating;
	protected bool bIsTableMaxBetLimit;

	public struct betInfo{

		public Transform chipsPlaced; //transform of the chip object placed
		public Collider betCollider;
		public int maxBet;

		public betInfo(Transform _transform, Collider _collider, int _maxbet){

			chipsPlaced = _transform;
			betCollider = _collider;
			maxBet = _maxbet;

		}
	}



	// functions

	public abstract double BetAmt ();
	public abstract bool BIsWheelRotating ();
	public abstract bool BIsTableMaxBetLimit ();

	protected abstract void Start ();

	protected abstract void OnGameMoveResponse (BaseEvent evt);

	public abstract void SendBetDetails ();
	protected abstract void ClearAllBetOnTable ();
	public abstract void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);


	public abstract void StartWheelRotation ();
	public abstract void CheckIfWheelHasStop ();

}
