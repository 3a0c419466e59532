/*
 * Registers this Sic Bo region in Awake, after base.Awake, by passing its BetType number,
 * GameObject name and type name to CreateBetInfo; right clicks go to the inherited OnRightClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SicBoBetRegion : BetRegion, IPointerClickHandler
{
    public BetType betType;

    public enum BetType
    {
        SINGLE = 0,
        DOUBLE = 1,
        PAIRCOMBINATION = 2,
        TRIPLE = 3,
        ANYTRIPLE = 4,
        SMALLBIG = 5,
        TOTAL = 6
    }

    protected override void Awake()
    {
        base.Awake();
        CreateBetInfo((int)betType, transform.name, betType.ToString());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
            OnRightClick();
    }
}
