/*
 * Writes the text SlotsHelpScript.PayoutText builds from a payout array into lblPayout.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSlotsPayout : MonoBehaviour
{
    public Text lblPayout;

    public void SetPayoutDetails(int[] payout)
    {
        lblPayout.text = SlotsHelpScript.PayoutText(payout);
    }
}
