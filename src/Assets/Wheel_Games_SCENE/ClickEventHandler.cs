/*
 * Fires the inspector-assigned rightClick event only when the click came from the right mouse
 * button; other buttons are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ClickEventHandler : MonoBehaviour, IPointerClickHandler
{
    public UnityEvent rightClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            rightClick.Invoke();
        }
    }
}
