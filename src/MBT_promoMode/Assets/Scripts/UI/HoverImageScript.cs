/*
 * Sets the attached Image to half transparent on HoverEnter and fully transparent on HoverExit.
 * Only alpha changes, so the RGB colour is kept for the next hover.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoverImageScript : MonoBehaviour {

    public enum NumType
    {
        NONE, EVEN_BLACK, EVEN_RED, ODD_BLACK, ODD_RED
    };
    [SerializeField]
    public NumType numType;
    private Image thisimage;
	// Use this for initialization
	void Start () {
        thisimage = GetComponent<Image>();
	}

    public void HoverEnter()
    {
        Color tempColor= thisimage.color;
        
        tempColor.a = 0.5f;
        thisimage.color = tempColor;        
    }
    public void HoverExit()
    {
        Color tempColor = thisimage.color;
        tempColor.a = 0f;
        thisimage.color = tempColor;        
    }
}
