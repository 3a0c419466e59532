/*
 * Lets a UI item follow the pointer and be dropped into a slot. OnBeginDrag publishes the item in
 * the static field that InventorySlot.OnDrop reads and lifts it to an ancestor three levels up.
 * OnEndDrag sends it back to its starting parent and position unless a slot has reparented it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryItemDragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	
	public static InventoryItemDragHandler item;
	
	public int index;
	
	private Transform startParent;
	private Transform grandParent;
	
	private Vector3 startPosition;
	
	void Start () {
		grandParent = this.transform.parent.parent.parent;
	}
	
	public void OnBeginDrag(PointerEventData eventData)
	{
		item = this.gameObject.GetComponent<InventoryItemDragHandler>();
		
		startPosition = transform.position;
		startParent = transform.parent;
		
		// Lets the pointer raycast pass through to the slot underneath, so that slot receives the
		// drop.
		GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		item.GetComponent<LayoutElement>().ignoreLayout = true;
		item.transform.SetParent(grandParent);
		
		transform.position = Input.mousePosition;
		
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		
		transform.position = Input.mousePosition;
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		// If the item is still under the ancestor, no slot took it; an accepted drop has already
		// reparented it.
		if(transform.parent == grandParent) {
			transform.SetParent(startParent);
		}
		
		if(transform.parent == startParent) {
			transform.position = startPosition;
		}
		
		item.GetComponent<LayoutElement>().ignoreLayout = false;
		item = null;
	}
	
	
}
