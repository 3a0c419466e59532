/*
 * Abstract base for slot managers, holding the network connection and bet limits; subclasses must
 * implement start, move-response handling and bet sending.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;

public abstract class SlotGameManager : MonoBehaviour
{
	protected NetworkManager networkManager;
	protected SmartFox sfxServer;

	protected double maxTotalBetLimit;
	protected double minTotalBetLimit;
	protected double totalBetAmt;

	protected abstract void Start();

	protected abstract void OnGameMoveResponse(BaseEvent evt);

	protected abstract void SendBetDetails();
}
