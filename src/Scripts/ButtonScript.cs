/*
 * Tints a UI button image on pointer enter, exit and click, and for an EVEN, ODD, RED or BLACK
 * button also lights or unlights matching number tiles. Start keeps the image's starting color as
 * the normal color and finds the straight-bet parent by name. Pointer enter and exit map the
 * button kind to two HoverImageScript number types, then walk that parent's children and call
 * HoverEnter or HoverExit on each child whose type matches either one. Every handler does nothing
 * while the attached Button is not interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonScript : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {
	
	[SerializeField]
	private ButtonType btnType = ButtonType.NONE;
	public Image sourceImage;
	public Color normalColor;
	public Color hoverColor;
	public Color pressedColor;

	private HoverImageScript nTypeScript;
	private GameObject straightBet;
	
	enum ButtonType {
		NONE = 0,
		EVEN,
		RED,
		BLACK,
		ODD
	}

	void Start () {
		if(sourceImage != null)
		{
			// Overwrites any inspector value, so pointer exit restores the image's own starting
			// color.
			normalColor = sourceImage.color;
		}
		straightBet  = GameObject.Find ("1-Straight-Bets_sprite");
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (IsInteracrable())
		{
			if (sourceImage != null) {
				sourceImage.color = hoverColor;
			}
			if(btnType != ButtonType.NONE) {
				ButtonProperty(btnType,true);
			}
		}
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		if (IsInteracrable())
		{
			if (sourceImage != null) {
				sourceImage.color = normalColor;
			}
			if(btnType != ButtonType.NONE) {
				ButtonProperty(btnType,false);
			}
		}
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		if (IsInteracrable())
		{
			if (sourceImage != null) {
				sourceImage.color = pressedColor;
			}
		}
	}
	
	bool IsInteracrable()
	{
		return GetComponent<Button>().IsInteractable();
	}

	/// <summary>
	/// Maps each kind to two types, e.g. RED to EVEN_RED and ODD_RED, so both even and odd red
	/// tiles react.
	/// </summary>
	void ButtonProperty(ButtonType btnType,bool flag) {

		switch (btnType){
		case ButtonType.EVEN:
			string nType1 = HoverImageScript.NumType.EVEN_BLACK.ToString();
			string nType2 = HoverImageScript.NumType.EVEN_RED.ToString();
			DoThings(nType1,nType2,flag);
			break;
		case ButtonType.ODD:
			nType1 = HoverImageScript.NumType.ODD_BLACK.ToString();
			nType2 = HoverImageScript.NumType.ODD_RED.ToString();
			DoThings(nType1,nType2,flag);
			break;
		case ButtonType.RED:
			nType1 = HoverImageScript.NumType.EVEN_RED.ToString();
			nType2 = HoverImageScript.NumType.ODD_RED.ToString();
			DoThings(nType1,nType2,flag);
			break;
		case ButtonType.BLACK:
			nType1 = HoverImageScript.NumType.ODD_BLACK.ToString();
			nType2 = HoverImageScript.NumType.EVEN_BLACK.ToString();
			DoThings(nType1,nType2,flag);
			break;
		default:
			break;
		}
	}

	void DoThings(string str1,string str2,bool flag) {
		for (int i = 0; i < straightBet.transform.childCount; i++) {
			if(straightBet.transform.GetChild(i).GetComponent<HoverImageScript>() != null) {
				// Compares enum names as strings, so a child matches when its numType prints the
				// same as either given name.
				if(straightBet.transform.GetChild(i).GetComponent<HoverImageScript>().numType.ToString() == str1 || straightBet.transform.GetChild(i).GetComponent<HoverImageScript>().numType.ToString() == str2) {
					if(flag) {
						straightBet.transform.GetChild(i).GetComponent<HoverImageScript>().HoverEnter();
					} else {
						straightBet.transform.GetChild(i).GetComponent<HoverImageScript>().HoverExit();
					}
				}
			}
		}
	}
	

}
