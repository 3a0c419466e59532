/*
 * Keeps the lobby header's player name and chip count in step with the network manager, and sets a
 * PointerEnter animator flag on two objects found by name. Start subscribes to extension
 * responses. Only refreshChips is handled, and it re-reads the chip total from the network manager
 * rather than from the response params.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X;
using Sfs2X.Core;
using UnityEngine.UI;

public class Lobby : MonoBehaviour {
	
	//Server Connecting
	private NetworkManager networkManager;
	
	public Text playerName;
	public Text realChips;

	private SmartFox sfxServer;
	
	GameObject icon,icon1;
	

	
	// Use this for initialization
	void Start () {
		
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		playerName.text = "" + networkManager.userID;		
		realChips.text = "" + networkManager.DRealChips;		
	}
	
	private void OnGameMoveResponse(BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		ISFSObject objRes = (SFSObject)evt.Params["params"];		
		
		switch (cmd)
		{	
			case "refreshChips":	
				realChips.text = "" + networkManager.DRealChips;
				break;
		}

	}
	public void Exit()
	{
		networkManager.OnApplicationQuit();
		Application.Quit();
	}


	void Awake()
	{
		// Awake runs before Start, so both objects are looked up before any hover callback;
		// GameObject.Find returns only active objects.
		icon = GameObject.Find("BtnTop");
		icon1 = GameObject.Find("BtnTop1");
	}

	public void OnHoverEnter()
	{
		icon.GetComponent<Animator>().SetBool("PointerEnter", true);
	}

	public void OnHoverExit()
	{
		icon.GetComponent<Animator>().SetBool("PointerEnter", false);
	}

	public void OnHoverEnter1()
	{
		icon1.GetComponent<Animator>().SetBool("PointerEnter", true);
	}

	public void OnHoverExit1()
	{
		icon1.GetComponent<Animator>().SetBool("PointerEnter", false);
	}
}
