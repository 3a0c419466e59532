/*
 * Builds a game lobby from a catalog of categories and rooms constructed in code. Rooms are
 * filtered against a list of allowed scene names, regrouped into menu, and turned into category
 * buttons under catLayout. CreateGameMenu builds a category's game tiles once, caches them in
 * DictRoom and on later calls only toggles them visible. Each tile carries a JoinRoom component
 * with the room id and test room name. The header shows the player and chip count, and the
 * response listener is removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Entities;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A lobby category with an id, icon paths and its rooms. The constructor creates the room list so
/// rooms can be added at once, and name is left null.
/// </summary>
public class CategoryInfo
{
	public string stringID;
	private string testRoom;
	public string name;
	public string imgPath;
	public string hoverImgPath;
	public List<RoomInfo> rooms;
	private GameObject goCat;
	
	public CategoryInfo()
	{
		stringID = string.Empty;
		imgPath = string.Empty;
		hoverImgPath = string.Empty;
		rooms = new List<RoomInfo>();
	}
}

/// <summary>
/// One game entry whose stringID is checked against SceneNames and handed to JoinRoom. testRoom
/// starts empty, and that empty value is what rooms that never set it pass to JoinRoom.
/// </summary>
public class RoomInfo
{
	public string stringID;
	public string name;
	public string testRoom;
	public string imgPath;
	public string hoverImgPath;
	private GameObject goRoom;
	
	public RoomInfo()
	{
		stringID = string.Empty;
		imgPath = string.Empty;
		hoverImgPath = string.Empty;
		testRoom = string.Empty;
	}
}

public class LobbyScript : MonoBehaviour {
	
	/// <summary>
	/// The full catalog as built by ParseJson, before any filtering.
	/// </summary>
	private List<CategoryInfo> listJson = new List<CategoryInfo>();
	/// <summary>
	/// Holds only the categories that have at least one whitelisted room, in catalog order.
	/// </summary>
	private List<CategoryInfo> menu = new List<CategoryInfo>();
	private List<string> SceneNames;
	
	public GameObject pfCategory;
	public GameObject pfGame;
	
	public GridLayoutGroup gameGrid;
	public VerticalLayoutGroup catLayout;
	/// <summary>
	/// Maps a category id to its built game tiles and is filled the first time CreateGameMenu runs
	/// for that category.
	/// </summary>
	private Dictionary<string,GameObject[]> DictRoom = new Dictionary<string,GameObject[]>();
	
	public Text playerName;
	public Text realChips;
	
	
	private NetworkManager networkManager;
	private SmartFox sfxServer;
	
	/// <summary>
	/// Stays true until the first category button's handler has been invoked.
	/// </summary>
	private bool isItFirstTime;
	
	
	void OnGameMoveResponse(BaseEvent evt)
	{
		// Only refreshChips is handled, and the chip count is read from the network manager, not
		// from the response params.
		string cmd = (string)evt.Params["cmd"];
		ISFSObject objRes = (SFSObject)evt.Params["params"];		
		
		switch (cmd)
		{	
			case "refreshChips":	
				realChips.text = "" + networkManager.DRealChips;
				break;
		}

	}
	
	void OnDestroy()
	{
		// networkManager is set in Start, so this check covers an object destroyed before Start
		// ran. Removing the listener stops the server connection from calling this handler after
		// destruction.
		if(networkManager != null) {
			networkManager.SfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		}
		
		
	}

	public void Exit()
	{
		// Lets the network manager shut down before the application quits; Application.Quit has no
		// effect in the editor.
		networkManager.OnApplicationQuit();
		Application.Quit();
	}
	
	// Use this for initialization
	void Start () {
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		
		playerName.text = "" + networkManager.userID;		
		realChips.text = "" + networkManager.DRealChips;
		
		// Must be set before CreateCatagoryMenu, which reads it for the first button.
		isItFirstTime = true;
		
		// The order matters: SceneNames and the catalog must exist before CreateMenu filters them,
		// and menu must be filled before buttons are built from it. Calling CreateMenu first would
		// hit a null SceneNames.
		InitializeScenes();
		ParseJson();
		CreateMenu();
		CreateCatagoryMenu();
		SetGamelistGridlayout();
	}
	
	void InitializeScenes() 
	{
		// Whitelist of room ids. A catalog room whose stringID is absent here gets no tile, and a
		// name here with no catalog room has no effect.
		SceneNames =  new List<string>(); 
		SceneNames.Add("ERoulette");
		SceneNames.Add("SicBo");
		SceneNames.Add("SpecialAmRoulette");
		SceneNames.Add("SpecialAmRoulette18");
		SceneNames.Add("SpecialRoulette12");
		
		//Timer Scenes
		SceneNames.Add("DoubleChance");
		
		//ERouletteTimer
		SceneNames.Add("ERouletteTimer");
		SceneNames.Add("ERouletteMiniTimer");
		
		//SpecialERouletteTimer
		SceneNames.Add("SpecialAmRouletteTimer");
		SceneNames.Add("SpecialAmRouletteMiniTimer");
		
		//Special Lucky 18
		SceneNames.Add("SpecialAmRoulette18Timer");
		SceneNames.Add("SpecialAmRoulette18MiniTimer");
		
		//Lucky 12
		SceneNames.Add("SpecialRoulette12Timer");
		
		//DoubleChance
		SceneNames.Add("DoubleChanceTimer");
		
		//SicBoTimer
		SceneNames.Add("SicBoTimer");
		
		//Bingo
		SceneNames.Add("Bingo");
		
		SceneNames.Add("MahaBharatSlots");
		SceneNames.Add("JungleWildSlots");
		SceneNames.Add("MoneyMaterSlots");
		SceneNames.Add("RetroSlots");
		SceneNames.Add("CrosairsSlots");
		SceneNames.Add("NorthernLightsSlots");
		SceneNames.Add("GangsterPartySlots");
		SceneNames.Add("HelloWinSlots");
		SceneNames.Add("EnchantSlots");
		SceneNames.Add("FruitFeistaSlots");
		
		SceneNames.Add("Blackjack");
		SceneNames.Add("JokerPoker");
		SceneNames.Add("WheelOfRiches");
		SceneNames.Add("DiceColor");
		SceneNames.Add("DiceTwister");
	}
	
	void ParseJson() 
	{
		
		// The order in which categories are added here becomes the order of their buttons, and
		// within a category the order of its tiles.
		CategoryInfo catinfo0 = new CategoryInfo();
		catinfo0.stringID = "Wheel";
		catinfo0.imgPath = "LobbyImages/WheelGames";
		catinfo0.hoverImgPath = "LobbyImages/WheelGames_hover";
		
		RoomInfo roominfo11 = new RoomInfo();
		roominfo11.stringID = "ERoulette";
		roominfo11.name = "LUCKY 36";
		roominfo11.imgPath = "LobbyImages/roulette36";
		catinfo0.rooms.Add(roominfo11);
		
		roominfo11 = new RoomInfo();
		roominfo11.stringID = "SpecialAmRoulette";
		roominfo11.name = "SPECIAL LUCKY 36";
		roominfo11.imgPath = "LobbyImages/SpAmR36";
		catinfo0.rooms.Add(roominfo11);
		
		roominfo11 = new RoomInfo();
		roominfo11.stringID = "SpecialRoulette12";
		roominfo11.name = "LUCKY 12";
		roominfo11.imgPath = "LobbyImages/SpAmR12";
		catinfo0.rooms.Add(roominfo11);
		
		roominfo11 = new RoomInfo();
		roominfo11.stringID = "WheelOfRiches";
		roominfo11.name = "WHEEL OF RICHES";
		roominfo11.imgPath = "LobbyImages/WheelOfRiches";
		catinfo0.rooms.Add(roominfo11);

		roominfo11 = new RoomInfo();
		roominfo11.stringID = "DoubleChance";
		roominfo11.name = "LUCKY DOUBLE CHANCE";
		roominfo11.imgPath = "LobbyImages/DoubleChance";
		catinfo0.rooms.Add(roominfo11);
		
		roominfo11 = new RoomInfo();
		roominfo11.stringID = "SpecialAmRoulette18";
		roominfo11.name = "SPECIAL LUCKY 18";
		roominfo11.imgPath = "LobbyImages/SpAmR18";
		catinfo0.rooms.Add(roominfo11);
		
		listJson.Add(catinfo0);
		
		
		CategoryInfo catinfo1 = new CategoryInfo();
		catinfo1.stringID = "Timer";
		catinfo1.imgPath = "LobbyImages/TimerGames";
		catinfo1.hoverImgPath = "LobbyImages/TimerGames_hover";
		
		RoomInfo roominfo1 = new RoomInfo();
		roominfo1.stringID = "ERouletteTimer";
		roominfo1.name = "LUCKY 36 TIMER";
		roominfo1.imgPath = "LobbyImages/36Timer";
		catinfo1.rooms.Add(roominfo1);
		
		roominfo1 = new RoomInfo();
		roominfo1.stringID = "ERouletteMiniTimer";
		roominfo1.name = "LUCKY 36 MINI TIMER";
		roominfo1.imgPath = "LobbyImages/rouletteminitimer";
		catinfo1.rooms.Add(roominfo1);
		
		roominfo1 = new RoomInfo();
		roominfo1.stringID = "SpecialAmRouletteTimer";
		roominfo1.name = "SPECIAL LUCKY 36 TIMER";
		roominfo1.imgPath = "LobbyImages/SpAmRTimer";
		catinfo1.rooms.Add(roominfo1);
		
		roominfo1 = new RoomInfo();
		roominfo1.stringID = "SpecialAmRouletteMiniTimer";
		roominfo1.name = "SPECIAL LUCKY 36 MINI TIMER";
		roominfo1.imgPath = "LobbyImages/SpAmR36miniTimer";
		catinfo1.rooms.Add(roominfo1);

		roominfo1 = new RoomInfo();
		roominfo1.stringID = "SpecialAmRoulette18Timer";
		roominfo1.name = "SPECIAL LUCKY 18 TIMER";
		roominfo1.imgPath = "LobbyImages/specialRoulette18timer";
		catinfo1.rooms.Add(roominfo1);

		roominfo1 = new RoomInfo();
		roominfo1.stringID = "SpecialAmRoulette18MiniTimer";
		roominfo1.name = "SPECIAL LUCKY 18 MINI TIMER";
		roominfo1.imgPath = "LobbyImages/SpAmR18";
		catinfo1.rooms.Add(roominfo1);

		roominfo1 = new RoomInfo();
		roominfo1.stringID = "SpecialRoulette12Timer";
		roominfo1.name = "LUCKY 12 TIMER";
		roominfo1.imgPath = "LobbyImages/SpAmR12Timer";
		catinfo1.rooms.Add(roominfo1);
		
		roominfo1 = new RoomInfo();
		roominfo1.stringID = "DoubleChanceTimer";
		roominfo1.name = "LUCKY DOUBLE CHANCE TIMER";
		roominfo1.imgPath = "LobbyImages/DoubleChanceTimer";
		catinfo1.rooms.Add(roominfo1);
		
		listJson.Add(catinfo1);
		
		CategoryInfo catinfo2 = new CategoryInfo();
		catinfo2.stringID = "Slots";
		catinfo2.imgPath = "LobbyImages/SlotsGames";
		catinfo2.hoverImgPath = "LobbyImages/SlotsGames_hover";
		
		RoomInfo roominfo2 = new RoomInfo();
		roominfo2.stringID = "MahaBharatSlots";
		roominfo2.name = "MAHABHARAT SLOT";
		roominfo2.imgPath = "LobbyImages/MahaBharat";
		// Only the slot rooms set testRoom, which CreateGameMenu passes to JoinRoom as
		// testRoomName.
		roominfo2.testRoom = "MahaBharatSlots";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "JungleWildSlots";
		roominfo2.name = "Jungle Wild";
		roominfo2.testRoom = "JungleWildSlots";
		roominfo2.imgPath = "LobbyImages/jw";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "CrosairsSlots";
		roominfo2.name = "CrosairsSlots";
		roominfo2.testRoom = "CrosairsSlots";
		roominfo2.imgPath = "LobbyImages/ct";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "NorthernLightsSlots";
		roominfo2.name = "Northern Lights";
		roominfo2.testRoom = "NorthernLightsSlots";
		roominfo2.imgPath = "LobbyImages/nl";
		catinfo2.rooms.Add(roominfo2);

		roominfo2 = new RoomInfo();
		roominfo2.stringID = "GangsterPartySlots";
		roominfo2.name = "Gangsters Party";
		roominfo2.testRoom = "GangsterPartySlots";
		roominfo2.imgPath = "LobbyImages/gp";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "EnchantSlots";
		roominfo2.name = "Enchanted Garden";
		roominfo2.testRoom = "EnchantSlots";
		roominfo2.imgPath = "LobbyImages/eg";
		catinfo2.rooms.Add(roominfo2);

		roominfo2 = new RoomInfo();
		roominfo2.stringID = "MoneyMaterSlots";
		roominfo2.name = "Money Matters";
		roominfo2.testRoom = "MoneyMaterSlots";
		roominfo2.imgPath = "LobbyImages/mm";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "RetroSlots";
		roominfo2.name = "Retro Tech";
		roominfo2.testRoom = "RetroSlots";
		roominfo2.imgPath = "LobbyImages/rt";
		catinfo2.rooms.Add(roominfo2);

		roominfo2 = new RoomInfo();
		roominfo2.stringID = "FruitFeistaSlots";
		roominfo2.name = "Fruity Fiest";
		roominfo2.testRoom = "FruitFeistaSlots";
		roominfo2.imgPath = "LobbyImages/ff";
		catinfo2.rooms.Add(roominfo2);
		
		roominfo2 = new RoomInfo();
		roominfo2.stringID = "HelloWinSlots";
		roominfo2.name = "HelloWining";
		roominfo2.testRoom = "HelloWinSlots";
		roominfo2.imgPath = "LobbyImages/hw";
		catinfo2.rooms.Add(roominfo2);
		
		

		listJson.Add(catinfo2);
		
		CategoryInfo catinfo3 = new CategoryInfo();
		catinfo3.stringID = "Card";
		catinfo3.imgPath = "LobbyImages/CardGames";
		catinfo3.hoverImgPath = "LobbyImages/CardGames_hover";
		
		RoomInfo roominfo3 = new RoomInfo();
		roominfo3.stringID = "Blackjack";
		roominfo3.name = "Lucky BLACKJACK";
		roominfo3.imgPath = "LobbyImages/BlackJack";
		catinfo3.rooms.Add(roominfo3);
		
		roominfo3 = new RoomInfo();
		roominfo3.stringID = "JokerPoker";
		roominfo3.name = "JOKER POKER";
		roominfo3.imgPath = "LobbyImages/JokerPoker";
		catinfo3.rooms.Add(roominfo3);
		
		listJson.Add(catinfo3);

		CategoryInfo catinfo4 = new CategoryInfo();
		catinfo4.stringID = "Dice";
		catinfo4.imgPath = "LobbyImages/CubeGames";
		catinfo4.hoverImgPath = "LobbyImages/CubeGames_hover";
		
		RoomInfo roominfo4 = new RoomInfo();
		roominfo4.stringID = "SicBo";
		roominfo4.name = "SicBo";
		roominfo4.imgPath = "LobbyImages/SicBo";
		catinfo4.rooms.Add(roominfo4);
		
		roominfo4 = new RoomInfo();
		roominfo4.stringID = "SicBoTimer";
		roominfo4.name = "SicBo Timer";
		roominfo4.imgPath = "LobbyImages/SicBoTimer";
		catinfo4.rooms.Add(roominfo4);

		roominfo4 = new RoomInfo();
		roominfo4.stringID = "DiceColor";
		roominfo4.name = "Dice Color";
		roominfo4.imgPath = "LobbyImages/diceColor";
		catinfo4.rooms.Add(roominfo4);
		
		roominfo4 = new RoomInfo();
		roominfo4.stringID = "DiceTwister";
		roominfo4.name = "Dice Twister";
		roominfo4.imgPath = "LobbyImages/diceTwister";
		catinfo4.rooms.Add(roominfo4);
		
		listJson.Add(catinfo4);
		
		CategoryInfo catinfo5 = new CategoryInfo();
		catinfo5.stringID = "Other";
		catinfo5.imgPath = "LobbyImages/otherGames";
		catinfo5.hoverImgPath = "LobbyImages/otherGames_hover";
		
		RoomInfo roominfo5 = new RoomInfo();
		roominfo5.stringID = "Bingo";
		roominfo5.name = "BINGO";
		roominfo5.imgPath = "LobbyImages/Bingo";
		catinfo5.rooms.Add(roominfo5);
		
		listJson.Add(catinfo5);
		
	}
	
	void CreateMenu() 
	{
		foreach (CategoryInfo category in listJson)
		{
			foreach (RoomInfo room in category.rooms)
			{
				// IndexOf searches linearly, and -1 means the room is not whitelisted and is
				// dropped.
				if(SceneNames.IndexOf(room.stringID) != -1) {
					CreateCategory(category, room);
				}
			}
			
		}
	}
	
	private void CreateCategory(CategoryInfo category, RoomInfo room)
	{
		// Looks for a menu category with the same id. The first room of a category creates the
		// entry and later rooms append to it: Wheel's first room adds a Wheel entry holding one
		// room, and its second makes that two.
		CategoryInfo defCategory = null;
		
		foreach (CategoryInfo _category in menu)
		{
			if(_category.stringID == category.stringID) {
				defCategory = _category;
			}
		}
		
		if(defCategory == null) {
			// Only stringID and imgPath are copied, so hoverImgPath stays empty and name stays
			// null on the menu copy.
			defCategory = new CategoryInfo();
			defCategory.stringID = category.stringID;
			defCategory.imgPath = category.imgPath;
			menu.Add(defCategory);
		}
		defCategory.rooms.Add(room);
	}
	
	void CreateCatagoryMenu() 
	{
		foreach (CategoryInfo category in menu)
		{
			GameObject tempObj = Instantiate(pfCategory);
			tempObj.transform.SetParent((this.catLayout).transform);
			
			// SetParent keeps the world transform by default, which changes localScale under a
			// scaled parent; setting it back to 1 undoes that.
			tempObj.transform.localScale = new Vector3(1, 1, 1);
			
			Sprite img = Resources.Load<Sprite>(category.imgPath);
			if (img != null) {
				// The prefab needs a child named catIcon. A missing sprite only logs, and the
				// prefab's own image stays.
				tempObj.transform.FindChild("catIcon").GetComponent<Image>().sprite = img;
			} else {
				Debug.Log("Some error occur while loading image");
			}
			
			CategoryBtnScript test = tempObj.GetComponent<CategoryBtnScript>();
			test.SetLobby(this, category);
			
			Button tempBtn;
			
			// Reuses a Button that is already on the prefab, otherwise adds one.
			if( tempObj.GetComponent<Button>() ) {
				tempBtn = tempObj.GetComponent<Button>();
			} else {
				tempBtn = tempObj.AddComponent<Button>();
			}
			
			if(tempBtn == null) {
				Debug.Log("TempBtn is null");
			} else {
				
				// test is declared inside the loop, so each listener captures its own category's
				// script.
				tempBtn.onClick.AddListener(() => test.CategoryBtnClicked());	
				
				// Invokes the first category's click handler at once, then clears the flag so no
				// later button gets this.
				if(isItFirstTime) {
					test.CategoryBtnClicked();
					isItFirstTime = false;
				}	
			}
		}
	}
	
	public void CreateGameMenu(CategoryInfo category)
	{
		// Hides every tile now in the grid first. Tiles from other categories stay as hidden
		// children, so they can be shown again without being rebuilt.
		if(gameGrid.transform.childCount > 0) {
			for(int i = 0; i < gameGrid.transform.childCount; i++) {
				if(gameGrid.transform.GetChild(i).gameObject.activeSelf) {
					gameGrid.transform.GetChild(i).gameObject.SetActive(false);
				}
			}
				
		}
		
		// A cached category only has its tiles reactivated, in their original order.
		if(DictRoom.ContainsKey(category.stringID)) {
			GameObject[] tempGameObjs;
			
			DictRoom.TryGetValue(category.stringID, out tempGameObjs);
			for(int i = 0; i < tempGameObjs.Length; i++)
			{
				if(!tempGameObjs[i].activeSelf) {
					tempGameObjs[i].SetActive(true);
				}
			}
		} else {
			// The array is sized to the room count and filled in room order, one tile per room.
			GameObject[] tempGameObjs = new GameObject[category.rooms.Count];
			int tempCount = 0;
			
			foreach (RoomInfo room in category.rooms)
			{
				GameObject tempObj = Instantiate(pfGame);
				tempObj.transform.SetParent((this.gameGrid).transform);
				
				tempObj.transform.localScale = new Vector3(1, 1, 1);
				
				Text gameText = tempObj.transform.GetComponentInChildren<Text>();
				gameText.text = room.name;
				
				Sprite img = Resources.Load<Sprite>(room.imgPath);
				if (img != null) {
					tempObj.GetComponent<Image>().sprite = img;
				} else {
					Debug.Log("Some error occur while loading image");
				}
				
				// A new Button is always added here, unlike the category path, which reuses one on
				// the prefab.
				Button tempBtn = tempObj.AddComponent<Button>();
				
				if(tempBtn == null) {
					Debug.Log("TempBtn is null");
				} else {
					// Each listener captures its own jR, which carries the scene id and test room
					// name for that tile.
					JoinRoom jR = tempObj.AddComponent<JoinRoom>();
					jR.roomName = room.stringID.ToString();
					jR.testRoomName = room.testRoom.ToString();
					
					tempBtn.onClick.AddListener(() => jR.OnClick());	
				}
				tempGameObjs[tempCount] = tempObj;
				tempCount++;
			}
			// Caching after the build means a later call for this category takes the branch above.
			DictRoom.Add(category.stringID, tempGameObjs);
		}
	}

	private void SetGamelistGridlayout()
	{
		float cellWidth = gameGrid.cellSize.x;
		// GameList must be active, since GameObject.Find ignores inactive objects.
		float width = GameObject.Find("GameList").GetComponent<RectTransform>().rect.width;
		// Fits as many cell-plus-spacing widths as the width allows: width 1000, cell 200 and
		// spacing 20 give floor(1000/220) = 4 columns, with a left padding of 20.
		gameGrid.constraintCount = Mathf.FloorToInt(width / (cellWidth+gameGrid.spacing.x));
		gameGrid.padding.left = (int)gameGrid.spacing.x;
	}
	
	public void ResetCategorySelection()
	{
		// Disables the Image on each category entry under catLayout, while the entries themselves
		// stay active.
		if(catLayout.transform.childCount > 0) {
			for(int i = 0; i < catLayout.transform.childCount; i++) {
				if(catLayout.transform.GetChild(i).gameObject.GetComponent<Image>().enabled) {
					catLayout.transform.GetChild(i).gameObject.GetComponent<Image>().enabled = false;
				}
			}
				
		}
	}
	
	private void DisplayList()
	{
		// Debug dump of the catalog and then of the filtered menu, one line per room.
		Debug.Log("DisplayList - json");
		foreach (CategoryInfo category in listJson)
		{
			foreach (RoomInfo room in category.rooms)
			{
				Debug.Log("Category - " + category.stringID + ", Room - " + room.stringID);
			}
			
		}
		
		Debug.Log("DisplayList - menu");
		foreach (CategoryInfo category in menu)
		{
			foreach (RoomInfo room in category.rooms)
			{
				Debug.Log("Category - " + category.stringID + ", Room - " + room.stringID);
			}
			
		}
	}
	
	private void DisplayDictMenu()
	{
		// Logs each cached category id with its tile count.
		foreach (KeyValuePair<string, GameObject[]> kvp in DictRoom) {
            Debug.Log("key-" + kvp.Key + " and value-" + kvp.Value.Length);
        }
		
	}

}
