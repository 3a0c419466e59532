/*
 * Bet spot for Dice Twister. Awake registers its BetType value as the numeric bet type, together
 * with the object's name. A right-click calls OnRightClick, and SetPayoutDetail stores the payout
 * and shows it as "PAY x" followed by the value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DiceTwisterBetRegion : BetRegion, IPointerClickHandler  {

	public BetType betType = BetType.NONE;
	public Text LblPayout;

	public enum BetType
	{
		NONE = -1,
		STRAIGHT = 1, 
		HI_MID_LOW = 2, 
		EVEN_ODD = 3, 
		TOTAL = 4
	}

	protected override void Awake()
	{
		base.Awake ();
		CreateBetInfo ((int)betType, transform.name, betType.ToString ());
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Right)
			OnRightClick ();
	}

	public override void SetPayoutDetail(double payout)
	{
		betInfo.payout = payout;
		
		if (LblPayout != null)
			LblPayout.text = "PAY x" + payout.ToString ();
	}
}
