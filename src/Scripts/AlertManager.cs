/*
 * Shows a single alert box with a title and a message, reachable through the static Instance set
 * in Awake and hidden in Start. Normal alerts hide themselves after Constraints.AlertStayTime,
 * while NoBalance alerts stay until HideAlertBox is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AlertManager : MonoBehaviour {

	public static AlertManager Instance;
	[SerializeField] AlertManagerUI alertManagerUI;
	AlertTypeEnum alertTypeEnum;

	[System.Serializable]
	class AlertManagerUI
	{
		public GameObject AlertManagerUI_ParentGo;
		public Text alertTitleTxt;
		public Text alertInfoTxt;
	}

	void Awake () 
	{
		Instance = this;
	}

	void Start()
	{
		HideAlertBox ();
	}

	public enum AlertTypeEnum
	{
		Normal,
		NoBalance
	};

	public void ShowAlert(AlertTypeEnum alertType,string title="",string infotxt="")
	{
		alertManagerUI.AlertManagerUI_ParentGo.SetActive (true);
		alertManagerUI.alertTitleTxt.text = title;
		alertManagerUI.alertInfoTxt.text = infotxt;

		switch (alertType) {
		case AlertTypeEnum.Normal:
			// Earlier hide coroutines are not stopped, so a second alert shown 1.5 seconds after
			// the first is hidden only 0.5 seconds later.
			StartCoroutine (HideAlert ());
			break;
		}
	}

	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds (Constraints.AlertStayTime);
		HideAlertBox ();
	}
	
	public void HideAlertBox()
	{
		alertManagerUI.AlertManagerUI_ParentGo.SetActive (false);
		alertManagerUI.alertTitleTxt.text = string.Empty;
		alertManagerUI.alertInfoTxt.text = string.Empty;
	}
}
