/*
 * Shows payout values in the labels under payoutDetails, matched to the payouts list by sorted
 * label name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

public class GameRules : MonoBehaviour 
{

    public Transform payoutDetails;
    Text[] lblPayouts;

	// Use this for initialization
	void Awake () 
    {
        if(payoutDetails != null)
        {
            var items = payoutDetails.GetComponentsInChildren<UiElement>();
            lblPayouts = items.Select(item => item.GetComponent<Text>())
                .ToArray();

            // Sorting by GameObject name fixes the index order that UpdatePayoutDetails relies on.
            Array.Sort(lblPayouts, (lbl1, lbl2 ) => lbl1.name.CompareTo(lbl2.name));
        }
	}
	

    public void UpdatePayoutDetails(List<double> payouts)
    {
        for(int i = 0; i < payouts.Count; i++)
        {
            // Shows ten times the payout with two decimals, so 3.5 becomes "35.00".
            lblPayouts[i].text = (10*payouts[i]).ToString("F2");
        }
    }
}
