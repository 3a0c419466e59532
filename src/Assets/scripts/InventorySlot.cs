/*
 * Accepts a dropped item only while the slot holds none, reparents the dragged item to itself, and
 * notifies IHasChanged handlers on itself and its ancestors.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InventorySlot : MonoBehaviour, IDropHandler {

	public InventoryItemDragHandler item{
		get {
			if(transform.childCount > 0) {
				return transform.GetComponentInChildren<InventoryItemDragHandler>();
			} else {
				return null;
			}
		}
		
	}
	
	public void OnDrop(PointerEventData eventData)
	{
		if(!item) {
			InventoryItemDragHandler.item.transform.SetParent(transform);
			
			ExecuteEvents.ExecuteHierarchy<IHasChanged>(gameObject, null, (x,y)=>x.HasChanged());
		} 
		
		
	}
}
