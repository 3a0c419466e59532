/*
 * Abstract base for a table manager behaviour that holds the network handles, a bet array, bet
 * totals and two string settings. Subclasses supply startup, server response handling and bet
 * sending.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using UnityEngine.UI;

public abstract class JokerPokerManager: MonoBehaviour
{
	
	protected NetworkManager networkManager;
	protected SmartFox sfxServer;
	
	protected SFSArray allBets;

	protected double betAmt;
	protected double totalBet;
	protected double prevBetTotal;
	protected double maxTotalBetLimit;
	
	protected string  betPosition = "betpos";
	protected string betAmount = "betamount";
	
	protected abstract void Start();
	
	protected abstract void OnGameMoveResponse(BaseEvent evt);
	
	protected abstract void SendBetDetails();
}
