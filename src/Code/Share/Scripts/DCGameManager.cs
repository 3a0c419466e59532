using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X;

/// <summary>
/// Base for the table's game manager; subclasses supply the Start, betting and wheel logic declared
/// below.
/// </summary>
public abstract class DCGameManager : MonoBehaviour
{
	#region Paramters from Server
	protected NetworkManager networkManager;					// Stores network manager data
	protected SmartFox sfxServer;								//Stores Sfx Server at client side		
	protected SFSArray allBets;									//Stores all bets
	protected double betAmt;										//Stores current bet amt selected
	protected double totalBet;									//Stores total bet amt
	protected double maxTotalBetLimit;								//Stores max total bet amt
	protected double prevBetTotal;									//Stores prev betting amt
	#endregion
	#region Bet Parameters
	public Text totalBetLabel;									//Stores total label
	public Button[] betChips;									//Stores all betting chips
	protected int lastBetChip;									//Stores last bet selected
	protected List<betInfo> allBetsInfo;						//List of all bets placed on table
	public Transform chipPlacedPrefab;							//Chip to be placed on top of bet pos
	#endregion


	#region SFS Betting Parameters id's
	/// <summary>
	/// Field keys for bet data in SFS objects; everything that writes or reads these fields has to
	/// use the same strings.
	/// </summary>
	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";
	#endregion

	#region PRIVATE MEMBERS

	protected bool bIsWheelRotating;								//Returns true if wheel is rotating
	protected bool bIsTableMaxBetLimit;							//Returns true if max total bet reached

	#endregion

	#region PUBLIC STRUCT
	/// <summary>
	/// betInfo is a value type, so an element read from allBetsInfo is a copy. After
	/// updateBetPlaced it has to be stored back into the list for the change to persist.
	/// </summary>
	public struct betInfo
	{
		public Transform chipsPlaced;								//Chips placed witht the value
		public Collider betCollider;								//Bet Collider to check which bet position
		public int maxBet;											//Max bet each position
		public string betPlaced;									//Stores the Content SFSObject data
		public int bettype;										//Stores bet type inside or outside
		public string betpos;										//Stores bet position of bettype

		public betInfo(Transform _transform, Collider _collider, int _maxbet, string betValue,int _bettype,string _betpos)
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

	#region Default Virtual Methods
	// Returns Bet Amount
	public abstract double BetAmt();								
	//Returns True if Wheel is rotating
	public abstract bool BIsWheelRotating();
	//Returns True if table max bet limit is reached
	public abstract bool BIsTableMaxBetLimit();
	//Method called on Start of game
	protected abstract void Start();
	//Method called on reciving any game session events on client side
	protected abstract void OnGameMoveResponse(BaseEvent evt);
	//Method to send bet details to GameExtension
	public abstract void SendBetDetails();
	//Method to clear all bets 
	protected abstract void ClearAllBetOnTable();
	//Method to add bets on SFS object
	public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);
	//Method to Start the wheel rotation
	public abstract void StartWheelRotation();
	//Method to check if wheel has stopped rotation
	public abstract void CheckIfWheelHasStop();
	#endregion
}
