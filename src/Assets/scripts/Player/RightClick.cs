/*
 * Forwards right-button pointer clicks to the rightClick UnityEvent wired in the Inspector. Other
 * buttons are ignored, and clicks arrive only through Unity's EventSystem.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class RightClick : MonoBehaviour, IPointerClickHandler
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
