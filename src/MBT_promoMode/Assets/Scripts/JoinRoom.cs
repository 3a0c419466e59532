using UnityEngine;

public class JoinRoom : MonoBehaviour {
	public string roomName;
	public string testRoomName;
	NetworkManager networkManager;
	// Use this for initialization
	void Start () {
		//bug: if res is native then hold 2 click res is lowered 100 px , set res back
		try{Screen.SetResolution(900 , 636 , false);}catch(System.Exception) {}
		// An object tagged "NetworkManager" must exist when Start runs.
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
	}
	
	public void OnClick()
	{
		Debug.Log("Join Room request: "+roomName);

		// Only the "MahaBharatSlots" room also sends testRoomName. Every other room joins by name
		// alone.
		if(!roomName.Equals("MahaBharatSlots"))
			networkManager.JoinGameRoom(roomName);
		else 
			networkManager.JoinGameRoom(roomName,testRoomName); // Send the room name as parameter as per alpha
	}
}
