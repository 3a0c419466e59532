// The host's scene list (build index 0 is the login) and the login and lobby scenes, built in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	// Marks a scene builder; Args are handed to the builder, so one builder can serve several scenes.
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class SceneAttribute : Attribute
	{
		/// <summary>
		/// An empty argument list is stored as null, so Invoke calls a parameterless builder with
		/// null arguments.
		/// </summary>
		public SceneAttribute(string name, params object[] args) { Name = name; Args = args.Length == 0 ? null : args; }
		public string Name { get; private set; }
		public object[] Args { get; private set; }
	}

	public static partial class Scenes
	{
		/// <summary>
		/// Set by Register. Login reads the server and HTTP ports from it.
		/// </summary>
		static Game game;

		// Build index 0 is the login, 1 the lobby; each game family's file adds its scenes with [Scene("name")].
		public static void Register(Game g)
		{
			// The login and lobby go in first, so their list positions are build indices 0 and 1.
			game = g;
			Add("Login", Login);
			Add("MainMenu", MainMenu);
			// Builders are ordered by method name, so scene indices after the lobby follow that
			// order. A method carrying several attributes adds one entry per attribute. The
			// foreach variables are fresh each pass, so each lambda invokes its own method with
			// its own Args.
			foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).OrderBy(m => m.Name))
				foreach (SceneAttribute a in m.GetCustomAttributes<SceneAttribute>())
					Add(a.Name, () => m.Invoke(null, a.Args));
		}

		/// <summary>
		/// A scene's position in Engine.scenes is its build index.
		/// </summary>
		static void Add(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// A room that no lobby tile names: joined as a tile would, through NetworkManager.JoinGameRoom.
		public static void Join(string room)
		{
			// Only the Login scene creates and tags the NetworkManager. Until it is built, this
			// only logs.
			GameObject nm = GameObject.FindWithTag("NetworkManager");
			if (nm == null) Debug.Log("log in first");
			else nm.GetComponent<NetworkManager>().JoinGameRoom(room);
		}

		// Every scene's camera and UI canvas.
		internal static Transform Canvas()
		{
			// The MainCamera tag lets FindWithTag("MainCamera") find this camera.
			Obj("Main Camera", null, typeof(Camera)).Tagged("MainCamera");
			return Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		}

		static void Login()
		{
			Transform canvas = Canvas();
			NetworkManager nm = Obj("NetworkManager", null, typeof(NetworkManager)).Tagged("NetworkManager").GetComponent<NetworkManager>();
			string web = "http://127.0.0.1:" + game.HttpPort + "/";
			nm.serverPort = game.ServerPort;
			nm.urltoping = web;
			nm.urltoping2 = web + "bing";
			nm.urltoping3 = web + "ask";
			nm.xmlFileNamePath = web + "versionxml/lobbyDetails.xml";
			Label("Title", canvas, "Casino");
			nm.userName = Field("UserName", canvas);
			nm.password = Field("Password", canvas);
			nm.errorLabel = Label("ErrorLabel", canvas);
			nm.Netcheck = Label("Netcheck", canvas);
			Btn("Login", canvas, "Login", nm.LoginUser).gameObject.Tagged("Ticket");
			Btn("Exit", canvas, "Exit", nm.quitApp);
			Transform panel = Obj("UpdatePanel", canvas, typeof(RectTransform), typeof(Image)).Tagged("Disable").transform;
			nm.updateslabel = Label("UpdatesLabel", panel);
			nm.buttonok = Btn("Download", panel, "Download", nm.takeUpdates);
			nm.quitapp = Btn("Quit", panel, "Quit", nm.quitApp);
			Btn("CheckAgain", panel, "Check again", nm.checkNowNet);
		}

		static void MainMenu()
		{
			Transform canvas = Canvas();
			GameObject lobbyObj = Obj("Lobby", canvas, typeof(RectTransform), typeof(LobbyScript), typeof(Lobby));
			LobbyScript lobby = lobbyObj.GetComponent<LobbyScript>();
			Lobby simple = lobbyObj.GetComponent<Lobby>();
			// LobbyScript and Lobby share one GameObject, and the chained assignment gives both
			// the same labels.
			lobby.playerName = simple.playerName = Label("PlayerName", canvas);
			lobby.realChips = simple.realChips = Label("RealChips", canvas);
			Btn("Exit", canvas, "Exit", lobby.Exit);
			GameObject top = Obj("BtnTop", canvas, typeof(RectTransform), typeof(Image), typeof(Animator));
			On(top, EventTriggerType.PointerEnter, simple.OnHoverEnter);
			On(top, EventTriggerType.PointerExit, simple.OnHoverExit);
			GameObject top1 = Obj("BtnTop1", canvas, typeof(RectTransform), typeof(Image), typeof(Animator));
			On(top1, EventTriggerType.PointerEnter, simple.OnHoverEnter1);
			On(top1, EventTriggerType.PointerExit, simple.OnHoverExit1);
			lobby.catLayout = Add<VerticalLayoutGroup>("Categories", canvas);
			RectTransform list = Obj("GameList", canvas, typeof(RectTransform)).GetComponent<RectTransform>();
			list.sizeDelta = new Vector2(700f, 500f);
			lobby.gameGrid = Add<GridLayoutGroup>("GameGrid", list);
			lobby.gameGrid.cellSize = new Vector2(150f, 150f);
			lobby.gameGrid.spacing = new Vector2(20f, 20f);
			// The category button and game tile are built at the root and passed through Prefab.
			// The lobby then holds them as pfCategory and pfGame.
			GameObject category = Obj("Category", null, typeof(RectTransform), typeof(Image), typeof(CategoryBtnScript));
			Add<Image>("catIcon", category.transform);
			lobby.pfCategory = Prefab(category);
			GameObject tile = Obj("Game", null, typeof(RectTransform), typeof(Image));
			Label("Text", tile.transform);
			lobby.pfGame = Prefab(tile);
		}
	}
}
