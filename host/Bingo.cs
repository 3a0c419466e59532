// The Bingo scene (BingoGameLogic), built in code.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Registered as the scene named Bingo. The method builds every object that the
		/// BingoGameLogic fields point at, so a field left unassigned here keeps its default value
		/// for the logic.
		/// </summary>
		[Scene("Bingo")]
		static void Bingo()
		{
			Transform canvas = Canvas();
			// The logic object sits at the root with no parent, is tagged GameController, and
			// carries its own AudioSource. GetComponent then returns the BingoGameLogic that Obj
			// added beside it.
			BingoGameLogic logic = Obj("BingoGameLogic", null, typeof(BingoGameLogic), typeof(AudioSource)).Tagged("GameController").GetComponent<BingoGameLogic>();
			// The four sound clips are bare AudioClip objects that carry only a name.
			logic.bingBell = new AudioClip { name = "bingBell" };
			logic.clipSound = new AudioClip { name = "clipSound" };
			logic.trySound = new AudioClip { name = "trySound" };
			logic.winSound = new AudioClip { name = "winSound" };

			// One root object carries four helper components and is handed to the logic as
			// otherScript.
			GameObject other = Obj("OtherScript", null, typeof(ResultPlaneAnimation), typeof(CardsAtlas), typeof(BingoAtlas), typeof(Jackpot));
			logic.otherScript = other;
			// Set receives the member by name. The seven textures are blank Texture2D objects,
			// known only by their names.
			Set(other.GetComponent<BingoAtlas>(), "Textures", new[] { "jack-pot", "Btn_Yellow", "Btn_Pink", "Btn_Green", "Star_Enable", "Red_Star", "devup" }.Select(n => (Texture)new Texture2D { name = n }).ToArray());
			// The sprite list starts with "--", then holds 52 two-letter names, suit letter first
			// and rank second, for 53 entries in all. The outer from walks the suits, so ranks
			// change fastest: C2, C3 … CA, D2 ….
			Set(other.GetComponent<CardsAtlas>(), "cardSprites", new[] { "--" }.Concat(from s in "CDHS" from r in "23456789TJQKA" select s + "" + r).Select(Art).ToArray());
			Jackpot jackpot = other.GetComponent<Jackpot>();
			jackpot.Result = Obj("JackpotResult", null, typeof(MeshRenderer));
			// There are two named textures: Normal at index 0 and Bonus at index 1.
			jackpot.textures = new Texture[] { new Texture2D { name = "Normal" }, new Texture2D { name = "Bonus" } };

			// The result plane: six columns whose strip falls onto the column's floor (the column's collider, below the strip; thick,
			// since no solver stops the strip and each fall starts at the speed the last one ended with).
			Transform plane = Obj("ResultPlane", canvas, typeof(RectTransform)).transform;
			Label("bonus_HighlightTxt", plane, "BONUS");
			// Slot is given six columns, Slot1 to Slot6, placed 3 units apart along x, from x = 3
			// up to x = 18.
			other.GetComponent<ResultPlaneAnimation>().Slot = Enumerable.Range(1, 6).Select(i =>
			{
				GameObject slot = Obj("Slot" + i, plane, typeof(RectTransform), typeof(SlotScript), typeof(BoxCollider2D));
				slot.transform.localPosition = new Vector3(3f * i, 0f, 0f);
				// The floor's centre is 13.5 below the column and its height is 20. It therefore
				// spans y = -23.5 to -3.5 relative to the column.
				slot.GetComponent<BoxCollider2D>().offset = new Vector2(0f, -13.5f);
				slot.GetComponent<BoxCollider2D>().size = new Vector2(2f, 20f);
				// Only the sixth column has bonusSlotList set, because the test is i == 6.
				slot.GetComponent<SlotScript>().bonusSlotList = i == 6;
				// Each strip is tagged Finish and starts kinematic, so gravity does not move it
				// until isKinematic is cleared.
				GameObject strip = Obj("Strip", slot.transform, typeof(RectTransform), typeof(Rigidbody2D), typeof(BoxCollider2D)).Tagged("Finish");
				strip.GetComponent<Rigidbody2D>().isKinematic = true;
				// Each strip gets three labels; for example, column 2 gets Slot2Next, Slot2Roll
				// and Slot2.
				Label("Slot" + i + "Next", strip.transform);
				Label("Slot" + i + "Roll", strip.transform);
				Label("Slot" + i, strip.transform);
				return slot;
			}).ToArray();

			// Tickets: cells "1".."26" (26 is the letter) whose number and mark show when drawn.
			for (int t = 1; t <= 6; t++)
			{
				// Six tickets are tagged Ticket. Each holds 26 cells named "1" to "26", and cell
				// 26 shows "*" instead of its number.
				Transform ticket = Obj("Ticket" + t, canvas, typeof(RectTransform), typeof(Image)).Tagged("Ticket").transform;
				for (int n = 1; n <= 26; n++)
				{
					Text cell = Label(n.ToString(), ticket, n == 26 ? "*" : n.ToString());
					// The cell and its Mark image both start disabled, so nothing of a ticket
					// shows until the code turns a cell on.
					cell.enabled = false;
					Add<Image>("Mark", cell.transform).enabled = false;
				}
			}

			// Index t in bets, tables, betLabels and winLabels belongs to table t + 1. The six
			// numbered logic fields below are filled from these arrays in the same order.
			UnityEngine.Events.UnityAction[] bets = { logic.BetOnTableOne, logic.BetOnTableTwo, logic.BetOnTableThree, logic.BetOnTableFour, logic.BetOnTableFive, logic.BetOnTableSix };
			Button[] tables = new Button[6];
			Text[] betLabels = new Text[6], winLabels = new Text[6];
			for (int t = 0; t < 6; t++)
			{
				// table is declared inside the loop, so each minus button's lambda captures its
				// own name ("table1" … "table6"). Capturing the shared loop variable t instead
				// would give every lambda its final value.
				string table = "table" + (t + 1);
				tables[t] = Btn("Table" + (t + 1), canvas, "Table " + (t + 1), bets[t]);
				Btn("Minus" + (t + 1), canvas, "-", () => logic.ClearOneBet(table));
				betLabels[t] = Label("Bet" + (t + 1), canvas);
				winLabels[t] = Label("Win" + (t + 1), canvas);
			}
			// BingoHelpers runs only after all six table buttons exist.
			BingoHelpers(tables);
			logic.table1 = tables[0]; logic.table2 = tables[1]; logic.table3 = tables[2]; logic.table4 = tables[3]; logic.table5 = tables[4]; logic.table6 = tables[5];
			logic.betLableOne = betLabels[0]; logic.betLableTwo = betLabels[1]; logic.betLableThree = betLabels[2];
			logic.betLableFour = betLabels[3]; logic.betLableFive = betLabels[4]; logic.betLableSix = betLabels[5];
			logic.WinAmtLable1 = winLabels[0]; logic.WinAmtLable2 = winLabels[1]; logic.WinAmtLable3 = winLabels[2];
			logic.WinAmtLable4 = winLabels[3]; logic.WinAmtLable5 = winLabels[4]; logic.WinAmtLable6 = winLabels[5];

			logic.playerName = Label("PlayerName", canvas);
			logic.balanceLabel = Label("Balance", canvas);
			// paidAmt and totalBetLabel refer to one Text, so a write through either field changes
			// the same label.
			logic.paidAmt = logic.totalBetLabel = Label("TotalBet", canvas);
			logic.winLabel = Label("WinAmount", canvas);
			logic.DoubleLable = Label("JackpotAmount", canvas);
			logic.handidtext = Label("HandId", canvas);
			// Btn returns the Button, but the logic fields for these buttons hold its GameObject.
			logic.startButton = Btn("Start", canvas, "Start", logic.SendSpinDetails).gameObject;
			logic.clearButton = Btn("Clear", canvas, "Clear", logic.ClearAllBets).gameObject;
			logic.takeButton = Btn("Take", canvas, "Take", logic.TakeMoney).gameObject;
			logic.bigButton = Btn("Big", canvas, "Big", logic.BigMoney).gameObject;
			logic.smallButton = Btn("Small", canvas, "Small", logic.SmallMoney).gameObject;
			logic.m_tTakeButton = logic.takeButton.transform; logic.m_tBigButton = logic.bigButton.transform; logic.m_tSmallButton = logic.smallButton.transform;
			logic.jackpotButton = Btn("JackpotButton", canvas, "Jackpot", logic.TakeJackpot).gameObject;
			logic.RefreshButton = Btn("RefreshButton", canvas, "Refresh", logic.RefreshChips).gameObject;
			logic.Card = Add<Image>("Card", canvas).transform;
			logic.Card.GetComponent<Image>().sprite = Art("--");
			// Ten star images are tagged with their index, "0" to "9".
			for (int s = 0; s < 10; s++) Add<Image>("Star" + s, canvas).gameObject.Tagged(s.ToString());
			logic.ButtonHistory = Btn("History", canvas, "History", logic.ShowHistory);
			logic.ButtonRules = Btn("Rules", canvas, "Rules", logic.ShowRules);
			Btn("Lobby", canvas, "Lobby", logic.LevelSelect);

			Transform history = Obj("HistoryWindow", canvas, typeof(RectTransform), typeof(Image)).transform;
			logic.hist_NoLabel = Label("HistNo", history);
			logic.hist_HandIDLabel = Label("HistHandId", history);
			logic.hist_ResultLabel = Label("HistResult", history);
			logic.hist_PlayPositionLabel = Label("HistPlay", history);
			logic.hist_TotalBetLabel = Label("HistBet", history);
			logic.hist_WonLabel = Label("HistWon", history);
			Btn("CloseHistory", history, "Close", logic.HideHistory);
			Transform rules = Obj("BingoRules", canvas, typeof(RectTransform), typeof(Image)).transform;
			// The rules panel carries a fixed text and a Close button bound to HideRules. The
			// history window above has its own Close button bound to HideHistory.
			Label("RulesText", rules, "Bet on tickets 1 to 6. Three or more drawn numbers in a row of a ticket win.");
			Btn("CloseRules", rules, "Close", logic.HideRules);
			// The AlertMsg text is placed inside a new AlertBox. No logic field is assigned to
			// either object here.
			Label("AlertMsg", Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image)).transform);
		}
	}
}
