/*
 * Passes a spin's result unchanged to the slot animation of the SlotGameLogic on the same
 * GameObject; ShowResult is virtual so subclasses can override it.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;

public class SlotsResults : MonoBehaviour
{
    public Text WinLine;

    public virtual void ShowResult(string[] slotslist, double scatterwinamt, double winamt, string scatterstring, SFSArray winlines, double dBalance, bool iswildthere)
    {
        GetComponent<SlotGameLogic>().m_SlotAnimation.Play(slotslist, scatterwinamt, winamt, scatterstring, winlines, dBalance, iswildthere);
    }
}
