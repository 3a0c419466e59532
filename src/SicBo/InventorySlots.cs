/*
 * Accepts a drop only into an empty slot, moves the object in InventoryItemDragHandler.item under
 * it, then notifies SlotIHasChanged handlers from this object upward.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventorySlots : MonoBehaviour, IDropHandler
{
    public InventoryItemDragHandler item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetComponentInChildren<InventoryItemDragHandler>();
            }
            return null;
        }
    }


    public void OnDrop(PointerEventData eventData)
    {
        // Unity's null test on the item property, so a slot that already holds a handler ignores
        // the drop.
        if (item == false)
        {
            InventoryItemDragHandler.item.transform.SetParent(transform);
            ExecuteEvents.ExecuteHierarchy<SlotIHasChanged>(gameObject, null, (x, y) => x.HasChanged());
        }
    }
}
