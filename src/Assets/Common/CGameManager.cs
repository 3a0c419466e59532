/*
 * Abstract base that gives game controllers a shared NetworkManager reference and requires a
 * handler for server game-move events.
 */
using UnityEngine;
using System.Timers;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
public abstract class CGameManager : MonoBehaviour
{
    protected NetworkManager networkManager;
    protected abstract void OnGameMoveResponse(BaseEvent evt);
}
