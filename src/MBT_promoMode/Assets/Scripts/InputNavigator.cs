 /*
  * Each frame, checks for Tab and moves UI focus in the current EventSystem: Tab goes to the next
  * selectable, Shift+Tab to the previous one, and it falls back to the first registered selectable
  * when there is no selection or no neighbour.
  */
 using UnityEngine;
 using UnityEngine.UI;
 using UnityEngine.EventSystems;
 
 public class InputNavigator : MonoBehaviour {
	 EventSystem system;
	 // Use this for initialization
	 void Start () {
		 system = EventSystem.current;
	 }
	 
	 // Update is called once per frame
	 void Update () {
		 if (Input.GetKeyDown(KeyCode.Tab))
		 {
			 Selectable next = null;
			 // With nothing selected, next stays null and control drops to the fallback branch
			 // below.
			 if (system.currentSelectedGameObject != null)
			 {
				if( Input.GetKey (KeyCode.LeftShift) || 
					Input.GetKey (KeyCode.RightShift) )
				{
				 // Previous and next follow the Up and Down navigation set on each Selectable. The
				 // selected object must carry a Selectable component.
				 next = system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnUp();
				}else {
				 next = system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
				}
			 }if (next != null)
			 {
				 InputField inputfield = next.GetComponent<InputField>();
				 if (inputfield != null)  inputfield.OnPointerClick ( new PointerEventData ( system ) );  //if it's an input field, also set the text caret
				 
				 system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
			 }
			 else
			 {
				//select first field 
				foreach (Selectable current in Selectable.allSelectables){
					Debug.Log (current.name);
				}

				// Indexing element 0 requires at least one active Selectable.
				next = Selectable.allSelectables[0];  
				Debug.Log (next.name);
				system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
			 }
		 }
	 }
 }
