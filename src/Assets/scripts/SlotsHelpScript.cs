using UnityEngine;
using UnityEngine.UI;

public class SlotsHelpScript : MonoBehaviour
{
    public Text[] lblPayouts;

    public void SetPayoutDetails(params int[][] payouts)
    {
        for (int i = 0; i < payouts.Length; i++)
            lblPayouts[i].text = PayoutText(payouts[i]);
    }

    // A symbol's pays as the server lists them: for three, four and five alike.
    public static string PayoutText(int[] payout)
    {
        string text = string.Empty;
        for (int i = 0; i < payout.Length; i++)
            text += (i > 0 ? "  " : string.Empty) + (i + 3) + "x " + payout[i];
        return text;
    }
}
