// The Wheel of Riches scene (WheelOfRichesLogic with its wheel, table, free-spins wheel and bonus reel), built in code,
// and the pieces of a betting table that the dice scene shares: chip buttons, windows, the alert box.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;
using Spot = WheelOfRichesBetRegion;

namespace Host
{
	public static partial class Scenes
	{
		// The chip buttons, named "Chip" + value, bound to the logic's AddChip methods.
		static Button[] Chips(Transform canvas, int[] values, params UnityAction[] adds)
		{
			// The chip holder is tagged Disable.
			Transform chips = Obj("Chips", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			// values and adds pair by index, so adds must have at least as many entries as values
			// or the lookup throws. Each chip is named "Chip" + value and shows the value.
			return values.Select((v, i) => Btn("Chip" + v, chips, v.ToString(), adds[i])).ToArray();
		}

		// A window with a close button ("Close" + its name) and labels; the labels come back in order.
		static Text[] Window(string name, Transform canvas, UnityAction close, params string[] labels)
		{
			Transform w = Obj(name, canvas, typeof(RectTransform), typeof(Image)).transform;
			// Stripping "Window" names the button after the window, so HistoryWindow gets a button
			// named CloseHistory.
			Btn("Close" + name.Replace("Window", ""), w, "Close", close);
			// The labels come back in the order given, and callers pick them by index.
			return labels.Select(l => Label(l, w)).ToArray();
		}

		/// <summary>
		/// An Image with one Text child named by label; callers reach that text through
		/// GetComponentInChildren.
		/// </summary>
		static Transform Box(string name, Transform canvas, string label)
		{
			Transform box = Add<Image>(name, canvas).transform;
			Label(label, box);
			return box;
		}

		/// <summary>
		/// This is the text the rules window shows.
		/// </summary>
		const string WoRRules = "Straight and zero pay 35 to 1, a colour 3 to 1, even, odd, 1-18 and 19-36 1 to 1. S gives free spins with the same bets, B a bonus multiplier on the play.";

		[Scene("WheelOfRiches")]
		static void WheelOfRiches()
		{
			Transform canvas = Canvas();
			// The SpriteAtlas gets two sprites, MsgBox and MsgBoxWon.
			GameObject gc = Obj("GameController", null, typeof(WheelOfRichesLogic), typeof(WheelOfRichesResults), typeof(AudioSource), typeof(SpriteAtlas)).Tagged("GameController");
			WheelOfRichesLogic logic = gc.GetComponent<WheelOfRichesLogic>();
			WheelOfRichesResults results = gc.GetComponent<WheelOfRichesResults>();
			Set(gc.GetComponent<SpriteAtlas>(), "sprites", new[] { Art("MsgBox"), Art("MsgBoxWon") });
			// Each title box's only Text child gets its caption here.
			logic.spriteTitle = Box("Title", canvas, "Text").GetComponent<Image>();
			logic.spriteTitle.GetComponentInChildren<Text>().text = "WHEEL OF RICHES";
			logic.freeSpinsTitle = Box("FreeSpinsTitle", canvas, "Text").GetComponent<Image>();
			logic.freeSpinsTitle.GetComponentInChildren<Text>().text = "FREE SPINS";
			logic.widgetFreeSpinsRemaining = Box("FreeSpinsRemaining", canvas, "Text").GetComponent<Image>();
			logic.background = Add<Image>("Background", canvas);
			logic.playerIDLabel = Label("PlayerID", canvas);
			logic.balanceLabel = Label("Balance", canvas);
			logic.totalBetLabel = Label("TotalBet", canvas);
			logic.lastWin = Label("LastWin", canvas);
			logic.HandIdLabel = Label("HandId", canvas);
			logic.previousResultsLabel = Label("PreviousResults", canvas);
			logic.LblMessage = Label("Message", canvas);
			results.resultsLabel = Label("Result", canvas);
			// The win screen's own child Text becomes winLabel, and the screen starts hidden.
			logic.alertBox = Box("AlertBox", canvas, "AlertMsg");
			logic.winScreen = Box("WinScreen", canvas, "WinLabel");
			logic.winLabel = logic.winScreen.GetComponentInChildren<Text>();
			logic.winScreen.gameObject.SetActive(false);

			// The controls holder is tagged Disable.
			Transform controls = Obj("Controls", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			// The Spin button sends the bet info rather than spinning locally.
			logic.spinButton = Btn("Spin", controls, "Spin", logic.SendBetInfo);
			logic.clearButton = Btn("Clear", controls, "Clear", logic.ClearAllBet);
			logic.doubleButton = Btn("Double", controls, "Double", logic.DoubleBet);
			logic.rebetButton = Btn("Rebet", controls, "Rebet", logic.Rebet);
			logic.undoButton = Btn("Undo", controls, "Undo", logic.UndoBet);
			logic.redoButton = Btn("Redo", controls, "Redo", logic.RedoBet);
			logic.Historybutton = Btn("History", controls, "History", logic.ShowHistory);
			logic.Rulesbutton = Btn("Rules", controls, "Rules", logic.ShowRules);
			// The Lobby button is bound but not stored on the logic.
			Btn("Lobby", controls, "Lobby", logic.LevelSelect);
			logic.RefreshButton = Btn("Refresh", canvas, "Refresh", logic.RefreshChips);
			// Seven values pair with the seven AddChip methods in the same order.
			logic.betChips = Chips(canvas, new[] { 1, 5, 10, 25, 50, 100, 500 }, logic.AddChip1, logic.AddChip5, logic.AddChip10, logic.AddChip25, logic.AddChip50, logic.AddChip100, logic.AddChip500);
			// The history window is the labels' parent, and labels 0 to 4 map to No, HandIds,
			// Played, Won and Results.
			Text[] history = Window("HistoryWindow", canvas, logic.HideHistory, "No", "HandIds", "Played", "Won", "Results");
			logic.HistoryWindow = history[0].transform.parent.gameObject;
			logic.m_lNoLabel = history[0]; logic.LbHandId = history[1]; logic.m_lPlayLabel = history[2]; logic.m_lWonLabel = history[3]; logic.LblWinningHand = history[4];
			Text rules = Window("RulesWindow", canvas, logic.HideRules, "RulesText")[0];
			rules.text = WoRRules;
			logic.RulesWindow = rules.transform.parent.gameObject;
			// The chip template with its Text child becomes the prefab that bets place.
			GameObject chip = Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image));
			Label("Text", chip.transform);
			logic.chipPlacedPrefab = Prefab(chip).transform;

			// The table: zero and 1-36 labelled by number (painted red, cyan, yellow, pink in turn), then the outside bets named by their OtherType.
			Transform table = Obj("Table", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			// The spot factory makes a button whose click goes to the region's OnClick, with a
			// minimum bet of 1 and the given maximum.
			Func<string, Spot.BetType, int, string, Spot> spot = (name, type, max, label) =>
			{
				Button b = Btn(name, table, label, null);
				Spot s = b.gameObject.AddComponent<Spot>();
				s.betType = type; s.maxBetLimit = max; s.minBetLimit = 1;
				b.onClick.Bind((UnityAction)s.OnClick);
				return s;
			};
			// There are 37 number spots with a maximum of 500 each; 0 is ZERO and the rest are
			// STRAIGHT.
			Spot[] numbers = Enumerable.Range(0, 37).Select(n => spot(n.ToString(), n == 0 ? Spot.BetType.ZERO : Spot.BetType.STRAIGHT, 500, n.ToString())).ToArray();
			// The colour comes from the spot's name, (n - 1) % 4 + 1, cycling 1 to 4: 1 gives 1, 4
			// gives 4 and 5 gives 1 again.
			foreach (Spot s in numbers.Skip(1)) s.betColor = (Spot.NumberColor)((int.Parse(s.name) - 1) % 4 + 1);
			string[] outside = { "RED", "CYAN", "YELLOW", "PINK", "EVEN", "ODD", "1-18", "19-36" };
			// Outside spots are named "1" to "8", with otherType 1 to 8 following the outside
			// array and a maximum of 2000; their labels show the bet text.
			for (int i = 0; i < outside.Length; i++) spot((i + 1).ToString(), Spot.BetType.OTHER, 2000, outside[i]).otherType = (Spot.OtherType)(i + 1);

			// The wheel: pockets 0-38 on a circle (37 is S, 38 is B); it stops a pocket under the pointer.
			WheelOfRichesSpin wheel = Obj("Wheel", null, typeof(WheelOfRichesSpin)).GetComponent<WheelOfRichesSpin>();
			// There are 39 pockets named 0 to 38 on a radius-5 ring, with pocket "0" at the top.
			wheel.childObjects = Ring(wheel.transform, Enumerable.Range(0, 39).Select(n => n.ToString()).ToArray(), 5f);
			wheel.BasePosition = Obj("WheelCenter", null).transform;
			wheel.StopPosition = Obj("Pointer", null).transform;
			// The pointer is placed at height 5, the top of that radius-5 ring.
			wheel.StopPosition.position = new Vector3(0f, 5f, 0f);
			wheel.results = results;
			logic.baseWheel = wheel;
			// This makes 39 entries where the index is the result: table spots 0 to 36, then wheel
			// pockets 37 and 38.
			results.allNumbers = numbers.Select(s => s.transform).Concat(wheel.childObjects.Skip(37)).ToArray();
			results.resultsAnim = Prefab(Obj("ResultMarker", null, typeof(RectTransform), typeof(Image))).transform;

			// The free-spins wheel: segments named by their spin counts; the cursor's trigger meets the segment the wheel stops on.
			GameObject fs = Obj("FreeSpins", canvas, typeof(RectTransform), typeof(WheelOfRichesFreeSpinsLogic), typeof(AudioSource));
			// The chained assignment stores the free-spins logic on the main logic and in a local
			// at once.
			WheelOfRichesFreeSpinsLogic fsLogic = logic.FreeSpinsLogic = fs.GetComponent<WheelOfRichesFreeSpinsLogic>();
			fsLogic.btnFreeSpin = Btn("SpinFreeSpins", fs.transform, "Spin Free Spins", fsLogic.Spin);
			WheelOfRichesFreeSpins fsWheel = fsLogic.freeSpins = Obj("FreeSpinsWheel", fs.transform, typeof(WheelOfRichesFreeSpins)).GetComponent<WheelOfRichesFreeSpins>();
			fsWheel.freespinsLogic = fsLogic;
			fsWheel.NumberPositions = Obj("Segments", fsWheel.transform).transform;
			// There are six segments, 2, 3 and 5 twice, on a radius-3 ring; each gets a collider
			// so the cursor's trigger can meet it.
			foreach (Transform t in Ring(fsWheel.NumberPositions, new[] { "2", "3", "5", "2", "3", "5" }, 3f)) { t.gameObject.AddComponent<Image>(); t.gameObject.AddComponent<BoxCollider>(); }
			// The cursor has a kinematic body and an 8 by 8 by 1 trigger that overlaps whichever
			// segment sits under it.
			GameObject cursor = Obj("Cursor", fsWheel.transform, typeof(Rigidbody), typeof(WheelofRichesFSCursorDetection));
			BoxCollider zone = cursor.AddComponent<BoxCollider>();
			zone.isTrigger = true; zone.size = new Vector3(8f, 8f, 1f);
			cursor.GetComponent<Rigidbody>().isKinematic = true;

			// The bonus reel: 20 slots of multiplier pictures, named as the server's bonus values.
			GameObject bonus = Obj("Bonus", canvas, typeof(RectTransform), typeof(WheelOfRichesBonusLogic), typeof(AudioSource));
			WheelOfRichesBonusLogic bonusLogic = logic.BonusLogic = bonus.GetComponent<WheelOfRichesBonusLogic>();
			bonusLogic.btnBonus = Btn("BonusSpin", bonus.transform, "Spin Bonus", bonusLogic.BonusSpin);
			bonusLogic.slotMachine = Obj("SlotMachine", bonus.transform, typeof(RectTransform));
			bonusLogic.reel = Obj("Reel", bonusLogic.slotMachine.transform, typeof(RectTransform)).transform;
			GameObject slot = Obj("Slot", null, typeof(RectTransform));
			Add<Image>("Picture", slot.transform);
			bonusLogic.pfSlot = Prefab(slot);
			// The seven multiplier sprites are loaded by name through Art.
			bonusLogic.multiplierSprites = new[] { "2", "3", "4", "5", "10", "20", "50" }.Select(Art).ToArray();
			WheelHelpers(logic.spriteTitle.transform, wheel.StopPosition, wheel.childObjects);
		}

		// Objects named as given, evenly on a circle of the radius around the parent, the first at the top.
		static Transform[] Ring(Transform parent, string[] names, float radius)
		{
			// The angle is 2π·i/N, with x = r·sin and y = r·cos, so i = 0 sits at (0, r) and the
			// ring runs toward +x. With 39 names and r = 5, i = 1 lands at about (0.80, 4.94).
			return names.Select((n, i) =>
			{
				Transform t = Obj(n, parent).transform;
				float a = 2f * Mathf.PI * i / names.Length;
				t.localPosition = new Vector3(radius * Mathf.Sin(a), radius * Mathf.Cos(a), 0f);
				return t;
			}).ToArray();
		}
	}
}
