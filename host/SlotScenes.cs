// The slot scenes: the nine-line rooms (SlotGameLogic, SlotAnimation) and MahaBharatSlots (MSlotGameLogic, MSlotAnimation, payout popups, portal panel).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// One builder is registered under nine scene names. No attribute passes Args, so each
		/// scene is built identically.
		/// </summary>
		[Scene("JungleWildSlots")] [Scene("CrosairsSlots")] [Scene("NorthernLightsSlots")] [Scene("GangsterPartySlots")] [Scene("EnchantSlots")]
		[Scene("MoneyMaterSlots")] [Scene("RetroSlots")] [Scene("FruitFeistaSlots")] [Scene("HelloWinSlots")]
		static void Slots()
		{
			// These are dynamic because SlotTable serves two unrelated logic and reel types whose
			// fields share names. Member names resolve at run time, so a mismatched name fails
			// only when a scene is built.
			dynamic logic, reels;
			// Ten symbols (0–8 and S) and nine pay lines.
			SlotTable(typeof(SlotGameLogic), typeof(SlotsResults), typeof(SlotAnimation), typeof(SlotsHistory), typeof(SlotsHelpScript),
				new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "S" }, 9, out logic, out reels);
			// These rooms get empty wild-animation and magic-portal arrays, not null ones.
			logic.WildAnim = logic.gMagicPortal = new GameObject[0];
		}

		[Scene("MahaBharatSlots")]
		static void MahaBharat()
		{
			dynamic logic, reels;
			// Fourteen symbols with 25 pay lines. The order sets each symbol's index in Icons,
			// movies and the help's Pays labels.
			string[] symbols = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "S", "K", "Y", "B" };
			Transform canvas = SlotTable(typeof(MSlotGameLogic), typeof(MSlotsResults), typeof(MSlotAnimation), typeof(MSlotsHistory), typeof(MSlotsHelpScript),
				symbols, 25, out logic, out reels);
			// Casting to the concrete types restores compile-time checks for the fields that only
			// MahaBharat sets.
			MSlotGameLogic l = logic;
			MSlotAnimation r = reels;
			r.videoSlots = new GameObject[0];
			// One movie texture per symbol, in symbol order, named Video0 through VideoB.
			r.movies = symbols.Select(s => new MovieTexture { name = "Video" + s }).ToArray();
			// The chained assignments give reels and logic the same fifteen-object arrays,
			// parented under LineSymbols.
			r.WildAnim = l.WildAnim = Enumerable.Range(1, 15).Select(i => Obj("Wild" + i, r.LineSymbols.transform, typeof(RectTransform), typeof(Image))).ToArray();
			r.LineSymbolAnim = l.LineSymbolAnim = Enumerable.Range(1, 15).Select(i => Obj("LineSymbol" + i, r.LineSymbols.transform, typeof(RectTransform), typeof(Image))).ToArray();
			l.movieFullScreen = Obj("MovieFullScreen", canvas, typeof(RectTransform));
			Add<RawImage>("Movie", l.movieFullScreen.transform).material = new Material(null);
			// A symbol on the reels opens its payout popup.
			l.payouts = Enumerable.Range(0, 15).Select(i =>
			{
				// The captured i is the zero-based face index. Clicking P1 calls OnClickPayout(0),
				// and P15 calls OnClickPayout(14).
				r.slots[i].AddComponent<Button>().onClick.Bind(new UnityAction(() => l.OnClickPayout(i)));
				// Popups are named Payout1 to Payout15. Each one's lblPayout is the Text on its
				// own object.
				MSlotsPayout p = Obj("Payout" + (i + 1), canvas, typeof(RectTransform), typeof(Text), typeof(MSlotsPayout)).GetComponent<MSlotsPayout>();
				p.lblPayout = p.GetComponent<Text>();
				return p;
			}).ToArray();
			// Portal images sit on faces 5 and 9 (objects P6 and P10), as MagicPortal1 and
			// MagicPortal2.
			l.gMagicPortal = new[] { 5, 9 }.Select((s, i) => Add<Image>("MagicPortal" + (i + 1), r.slots[s].transform).gameObject).ToArray();
			// The portal panel: slots named by reel position; the two portals are dragged between them.
			Inventory inventory = Obj("PortalPanel", canvas, typeof(RectTransform), typeof(Inventory)).GetComponent<Inventory>();
			Transform places = Obj("PortalPlaces", inventory.transform, typeof(RectTransform)).transform;
			// The inventory's "slots" field is set by name to the parent of the slot objects.
			Set(inventory, "slots", places);
			// Slots are named "0" to "14" so that Find with a reel position's number returns its
			// slot.
			for (int i = 0; i < 15; i++) Obj(i.ToString(), places, typeof(RectTransform), typeof(Image), typeof(InventorySlot));
			// Each portal starts inside the slot named by portalIndices[i]. This requires
			// portalIndices to hold at least two values, each from 0 to 14, when the scene is
			// built; the drag handler's index records which portal it is.
			foreach (int i in new[] { 0, 1 })
				Obj("Portal" + (i + 1), places.Find(l.portalIndices[i].ToString()), typeof(RectTransform), typeof(Image), typeof(CanvasGroup), typeof(LayoutElement),
					typeof(InventoryItemDragHandler)).GetComponent<InventoryItemDragHandler>().index = i;
			Btn("Done", inventory.transform, "Done", inventory.BackHome);
			Btn("Portals", canvas, "Portals", () => l.ShowPortalSelectionWindow(true));
			l.portalPanel = inventory;
		}

		// What both slot scenes hold: their logic and reel classes differ but name their fields alike.
		static Transform SlotTable(Type logicType, Type resultsType, Type reelsType, Type historyType, Type helpType, string[] symbols, int lineCount,
			out dynamic logic, out dynamic reels)
		{
			Transform canvas = Canvas();
			// The logic and results components share one object tagged "GameController".
			GameObject g = Obj("SlotGameLogic", canvas, typeof(RectTransform), logicType, resultsType).Tagged("GameController");
			dynamic l = logic = g.GetComponent(logicType);
			dynamic results = g.GetComponent(resultsType);
			results.WinLine = Label("WinLine", canvas);
			GameObject alert = Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image));
			Label("AlertMsg", alert.transform);
			// The logic is given only the alert box; its AlertMsg label is found under it.
			l.AlertBox = alert;
			Obj("Circle", canvas, typeof(RectTransform), typeof(Image));

			// The table art, its pictures and the pay table's page buttons.
			Transform table = l.m_tTexture = Obj("Table", canvas, typeof(RectTransform), typeof(MeshRenderer)).transform;
			l.m_tTableTexture = table.GetComponent<Renderer>().material.mainTexture = new Texture { name = "Table" };
			l.m_tPay1Texture = new Texture { name = "PayTable1" };
			l.m_tPay2Texture = new Texture { name = "PayTable2" };
			l.m_tPay3Texture = new Texture { name = "PayTable3" };
			l.m_tPay4Texture = new Texture { name = "PayTable4" };
			l.m_tPayLinesTexture = new Texture { name = "PayLines" };
			l.m_tGambleTexture = new Texture { name = "Gamble" };
			// Each button lambda captures the dynamic l, so its method is resolved on the logic at
			// click time.
			l.m_gPayTablebutton = Btn("PayTable", canvas, "Pay table", () => l.PayTable()).gameObject;
			Btn("PayLines", table, "Pay lines", () => l.PayLines());
			Btn("Left", table, "<", () => l.GoLeft());
			Btn("Right", table, ">", () => l.GoRight());
			Btn("Home", table, "Home", () => l.BackHome());
			// Off deactivates the object and returns it, so these panels start hidden while still
			// being assigned.
			l.m_sp1 = Off(Obj("Special1", canvas, typeof(RectTransform), typeof(Image)));
			l.m_sp2 = Off(Obj("Special2", canvas, typeof(RectTransform), typeof(Image)));
			l.wildinfo = Off(Obj("WildInfo", canvas, typeof(RectTransform), typeof(Image)));

			// Bets, spin and the labels around them.
			l.m_gPlayerName = (l.playerName = Boxed("PlayerName", canvas)).transform.parent.gameObject;
			l.m_gBalance = (l.balanceLabel = Boxed("Balance", canvas)).transform.parent.gameObject;
			l.m_gWinAmt = (l.winLabel = Boxed("Win", canvas)).transform.parent.gameObject;
			l.Scattered = (l.scatterlabel = Boxed("Scatter", canvas)).transform.parent.gameObject;
			l.betLabel = Label("Bet", canvas);
			l.lblHandId = Label("HandId", canvas);
			l.inputChipAmount = Field("ChipAmount", canvas);
			l.AddBetButton = Btn("Add", canvas, "Add", () => l.PlaceBet()).gameObject;
			l.RemoveBetButton = Btn("Remove", canvas, "Remove", () => l.RemoveBet()).gameObject;
			l.playButton = Btn("Spin", canvas, "Spin", () => l.SendPlayDetails());
			l.m_gPlaybutton = l.playButton.gameObject;
			l.clearButton = Btn("Clear", canvas, "Clear", () => l.ClearBet());
			l.m_gClearBetbutton = l.clearButton.gameObject;
			l.m_gleavebutton = Btn("Leave", canvas, "Leave", () => l.LeaveTable()).gameObject;
			l.m_gRules = Btn("Rules", canvas, "Rules", () => l.ShowRules()).gameObject;
			l.m_gHistory = Btn("History", canvas, "History", () => l.ShowHistory()).gameObject;
			Btn("Help", canvas, "Help", () => l.ShowHelpWindow(true));
			l.RayObj = Obj("Ray", canvas, typeof(RectTransform), typeof(Image));

			// The gamble screen.
			l.m_gDoublebutton = Off(Btn("Double", canvas, "Double", () => l.DoubleBet()).gameObject);
			GameObject card = l.m_gGambleCard = Off(Obj("GambleCard", canvas, typeof(RectTransform), typeof(Image)));
			l.Card = card.transform;
			Btn("Back", card.transform, "Back", () => l.GambleCollect());
			l.m_gGambleRed = Off(Btn("Red", canvas, "Red", () => l.GambleRed()).gameObject);
			l.m_gGambleBlack = Off(Btn("Black", canvas, "Black", () => l.GambleBlack()).gameObject);
			l.m_gCollect = Off(Btn("Collect", canvas, "Collect", () => l.Collect()).gameObject);
			l.m_gGamble1 = Off(Obj("Gamble1", canvas, typeof(RectTransform), typeof(Image)));
			l.m_gGamble2 = Off(Obj("Gamble2", canvas, typeof(RectTransform), typeof(Image)));
			l.m_gGamble3 = Off(Obj("Gamble3", canvas, typeof(RectTransform), typeof(Image)));
			l.m_gGamble4 = Off(Obj("Gamble4", canvas, typeof(RectTransform), typeof(Image)));
			l.m_gGamble5 = Off(Obj("Gamble5", canvas, typeof(RectTransform), typeof(Image)));
			l.doubleWinLabel = Label("DoubleWin", canvas);
			l.doubleToWinLabel = Label("DoubleToWin", canvas);

			// Pay lines, their number labels and the line that shows a win.
			l.lines = Enumerable.Range(1, lineCount).Select(i =>
			{
				Image line = Add<Image>("Line" + i, canvas);
				line.sprite = Art("Line" + i);
				Label("LineLabel" + i, canvas, i.ToString()).gameObject.Tagged("LineLabel");
				return line.gameObject;
			}).ToArray();
			l.resLine = Add<Image>("ResLine", canvas);

			// History and help panels.
			GameObject history = Obj("HistoryPanel", canvas, typeof(RectTransform), historyType);
			// GetComponent<GameHistory> finds the panel only if historyType is a GameHistory. The
			// panel gets five column labels.
			history.GetComponent<GameHistory>().lblContents = new[] { "No", "HandId", "Play", "Bet", "Won" }.Select(n => Label("History" + n, history.transform)).ToArray();
			Btn("CloseHistory", history.transform, "Close", () => l.HideHistory());
			l.historyPanel = (dynamic)history.GetComponent(historyType);
			GameObject help = Obj("HelpPanel", canvas, typeof(RectTransform), helpType);
			// Likewise, helpType must be a SlotsHelpScript. It gets one "Pays" label per symbol,
			// in symbol order.
			help.GetComponent<SlotsHelpScript>().lblPayouts = symbols.Select(s => Label("Pays" + s, help.transform)).ToArray();
			Btn("CloseHelp", help.transform, "Close", () => l.ShowHelpWindow(false));
			l.helpPanel = (dynamic)help.GetComponent(helpType);

			// The reels: fifteen face places, five reels of icons made from the prefab.
			Transform reelsObj = Obj("Reels", canvas, typeof(RectTransform), reelsType).transform;
			dynamic r = reels = reelsObj.GetComponent(reelsType);
			// Fifteen face places, P1 to P15, each a RawImage with its own new material. They are
			// stored as GameObjects, which the MahaBharat builder indexes from 0.
			r.slots = Enumerable.Range(1, 15).Select(i => Add<RawImage>("P" + i, canvas)).Select(i => { i.material = new Material(null); return i.gameObject; }).ToArray();
			r.goReels = Enumerable.Range(1, 5).Select(i => Obj("Reel" + i, reelsObj, typeof(RectTransform))).ToArray();
			GameObject icon = Obj("SlotIcon", null, typeof(RectTransform), typeof(Image));
			Obj("Image", icon.transform, typeof(RectTransform), typeof(Image), typeof(Animator));
			// The icon prefab holds a child "Image" with an Animator. Icons below lists the
			// symbols' art in the same order as symbols.
			r.pfSlotIcon = Prefab(icon);
			r.Icons = symbols.Select(Art).ToArray();
			r.iconsPerReel = 10;
			r.iconDiffPerReel = 5;
			r.go = new GameObject[0];
			r.LineSymbols = Obj("LineSymbols", canvas, typeof(RectTransform));
			// The logic's m_SlotAnimation is the same reels component handed back through the out
			// parameter. The canvas is returned for the MahaBharat builder's extra objects.
			l.m_SlotAnimation = r;
			return canvas;
		}

		/// <summary>
		/// Deactivates the object and returns it, so it can be used inside an assignment.
		/// </summary>
		static GameObject Off(GameObject g) { g.SetActive(false); return g; }

		// A label inside a box of its own, which the logic hides and shows.
		static Text Boxed(string name, Transform parent) { return Label(name, Obj(name + "Box", parent, typeof(RectTransform)).transform); }
	}
}
