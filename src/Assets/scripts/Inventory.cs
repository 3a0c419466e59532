/*
 * Maps each draggable item to the slot it sits in and passes that map to the component on the
 * object tagged GameController. Each drop calls HasChanged, which rewrites the index array, and
 * BackHome pushes the array and closes the selection window.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Inventory : MonoBehaviour, IHasChanged {
	
	[SerializeField] private Transform slots;
	private MSlotGameLogic slotLogic;
	
	private InventorySlot[] inventorySlots;
	
	private int[] portalIndices;
	
	void Start () {
		Debug.Log("Start");
		slotLogic = GameObject.FindWithTag("GameController").GetComponent<MSlotGameLogic>();
		inventorySlots = slots.GetComponentsInChildren<InventorySlot>();
		// Orders slots by their names compared as strings, so "10" sorts before "2".
		System.Array.Sort(inventorySlots, (InventorySlot slot1, InventorySlot slot2) =>
        {
            return slot1.name.CompareTo(slot2.name);
        });
		
		portalIndices = slotLogic.portalIndices;
	}
	
	public void HasChanged()
	{
		foreach (InventorySlot slot in inventorySlots)
		{
			if(slot.item) {
				Debug.Log("slot.item.index" + slot.item.index);
				// An item with index 2 in a slot named "5" stores 5 at position 2, so every slot
				// name must parse as an integer.
				portalIndices[slot.item.index]= int.Parse(slot.name);
			} 
		}
	}
	
	public void BackHome()
	{
		slotLogic.SetPortalIndex(portalIndices);
		
		slotLogic.ShowPortalSelectionWindow(false);
	}
}
