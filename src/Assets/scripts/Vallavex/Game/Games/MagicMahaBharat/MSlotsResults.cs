/*
 * Overrides ShowResult without calling the base method, passing every argument unchanged to the
 * slot animation held by this GameObject's MSlotGameLogic.
 */
using Sfs2X.Entities.Data;

public class MSlotsResults : SlotsResults
{
    public override void ShowResult(string[] slotslist, double scatterwinamt, double winamt, string scatterstring, SFSArray winlines, double dBalance, bool iswildthere)
    {
        GetComponent<MSlotGameLogic>().m_SlotAnimation.Play(slotslist, scatterwinamt, winamt, scatterstring, winlines, dBalance, iswildthere);
    }
}
