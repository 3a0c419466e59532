/*
 * Base game controller that connects a scene to the server's extension responses and drives the
 * shared history panel. Init must run first: it calls InitServer, which finds the NetworkManager
 * by its tag and subscribes OnGameMoveResponse, and only then reads the player's name from that
 * manager. OnDestroy later removes the same subscription. The response handler here only logs, so
 * derived classes override it to act on game moves.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities;

public class CGameLogic : CGameManager
{
    public Text playerName;
    public Text balanceLabel;
    public Text betLabel;
    public Text winLabel;
    public Text handIdLabel;
    public GameHistory history;
    public GameRules rules;

    protected double totalBetPlaced;
    protected double minTotalBetLimit = 1;
    protected double maxTotalBetLimit = 10000;

    /// <summary>
    /// Leaves the history panel hidden until ShowHistory is called.
    /// </summary>
    protected void Init()
    {
        InitServer();

        // Set the UI elements
        playerName.text = networkManager.Player.PlayerName;

        // Default state of history section
        HideHistory();
    }

    void OnDestroy()
    {
        // PERFORM LISTENER HOUSEKEEPING
        RemoveEventListener();
    }

    protected void InitServer()
    {
        // Localize networkManager
        networkManager = GameObject.FindWithTag("NetworkManager").GetComponent<NetworkManager>();

        // Add event listener
        networkManager.SfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    private void RemoveEventListener()
    {
        // Uses the same event type and handler as InitServer, so exactly that subscription is
        // removed.
        networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        Debug.Log("CGameLogic: OnGameMoveResponse()");
    }

    public virtual void LeaveRoom()
    {
        Debug.Log("Leave Table");
        networkManager.LeaveRoom();
    }

    #region History
    public void ShowHistory()
    {
        showHistory(true);
    }

    public void HideHistory()
    {
        showHistory(false);
    }

    protected void showHistory(bool show)
    {
        history.gameObject.SetActive(show);
    }
    #endregion
}
