// The three-dice BetRegion scenes (DiceTwister, SicBoTimer), built in code.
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
		/// Registered as the scene named DiceTwister. It fills the shared dice table with three
		/// dice, four previous-result labels and 31 bet spots, each with a Payout label.
		/// </summary>
		[Scene("DiceTwister")]
		static void DiceTwister()
		{
			// DiceTable receives the DiceTwister element enum and 25 payout labels, named Pay00 to
			// Pay24.
			DiceTwisterGameLogic logic = DiceTable<DiceTwisterGameLogic>(typeof(GameEnums.DiceTwisterElements), 9 + 16);
			logic.Dice = Dice(logic.transform);
			// There are four labels: PrevDie1, PrevDie2 and PrevDie3 at indexes 0 to 2, then
			// PrevTotal at index 3.
			logic.PreviousResultsLabel = Enumerable.Range(0, 4).Select(i => Label(i < 3 ? "PrevDie" + (i + 1) : "PrevTotal", logic.transform)).ToArray();
			Transform table = Obj("Table", logic.transform, typeof(RectTransform)).transform;
			Action<DiceTwisterBetRegion.BetType, int, string> region = (type, pos, label) =>
			{
				DiceTwisterBetRegion r = Region<DiceTwisterBetRegion>(table, pos, label);
				r.betType = type;
				r.LblPayout = Label("Payout", r.transform);
			};
			// Straight bets use the face itself as position, so their objects are named "1" to
			// "6".
			for (int f = 1; f <= 6; f++) region(DiceTwisterBetRegion.BetType.STRAIGHT, f, "Face " + f);
			string[] hml = { "HI", "MID", "LOW" }, eom = { "EVEN", "ODD", "MIX" };
			// HI/MID/LOW and EVEN/ODD/MIX both use positions 0 to 2. The names "0", "1" and "2"
			// therefore recur under one table, and only betType tells those spots apart.
			for (int i = 0; i < 3; i++) { region(DiceTwisterBetRegion.BetType.HI_MID_LOW, i, hml[i]); region(DiceTwisterBetRegion.BetType.EVEN_ODD, i, eom[i]); }
			// Totals 3 to 18 map to positions 0 to 15; for example, total 10 goes to position 7.
			for (int t = 3; t <= 18; t++) region(DiceTwisterBetRegion.BetType.TOTAL, t - 3, "Total " + t);
		}

		[Scene("SicBoTimer")]
		static void SicBoTimer()
		{
			// Btn_PlayGame is passed in the without list, so that element of the enum gets no
			// object. There are 22 payout labels, Pay00 to Pay21.
			SicBoGameLogicTimer logic = DiceTable<SicBoGameLogicTimer>(typeof(GameEnums.SicBoElements), 8 + 14, "Btn_PlayGame");
			logic.Dice = Dice(logic.transform);
			logic.timer = Obj("Timer", logic.transform, typeof(RectTransform), typeof(TimerScript)).GetComponent<TimerScript>();
			logic.timer.overlay = Add<Image>("Clock", logic.timer.transform);
			logic.timer.lblTimeLeft = Label("TimeLeft", logic.timer.transform);
			SicBoHelpers(logic.transform);
			Transform table = Obj("Table", logic.transform, typeof(RectTransform)).transform;
			// Only betType is set on each SicBo region; unlike DiceTwister, no Payout label is
			// added.
			Action<SicBoBetRegion.BetType, int, string> region = (type, pos, label) => Region<SicBoBetRegion>(table, pos, label).betType = type;
			for (int f = 1; f <= 6; f++)
			{
				// Single, double and triple bets each use the face, 1 to 6, as position.
				region(SicBoBetRegion.BetType.SINGLE, f, "Single " + f);
				region(SicBoBetRegion.BetType.DOUBLE, f, "Double " + f);
				region(SicBoBetRegion.BetType.TRIPLE, f, "Triple " + f);
			}
			// pair counts 0 to 14 across the 15 pairs with a < b. For example, 1-2 is 0, 1-6 is 4,
			// 2-3 is 5 and 5-6 is 14.
			int pair = 0;
			for (int a = 1; a <= 6; a++)
				for (int b = a + 1; b <= 6; b++) region(SicBoBetRegion.BetType.PAIRCOMBINATION, pair++, "Pair " + a + "-" + b);
			region(SicBoBetRegion.BetType.ANYTRIPLE, 0, "Any Triple");
			// Small and Big share the SMALLBIG type at positions 0 and 1.
			region(SicBoBetRegion.BetType.SMALLBIG, 0, "Small");
			region(SicBoBetRegion.BetType.SMALLBIG, 1, "Big");
			// Totals 4 to 17 map to positions 0 to 13.
			for (int t = 4; t <= 17; t++) region(SicBoBetRegion.BetType.TOTAL, t - 4, "Total " + t);
		}

		// The table both games share: the logic object (tag GameController) with its UiView elements named after the game's enum,
		// chips, three dice, history and rules panels (open at load so that their Awake runs), and the placed-chip prefab.
		static T DiceTable<T>(Type elements, int payouts, params string[] without) where T : BetRegionGameLogic
		{
			// Canvas() is called here, and the logic object becomes its child. The object carries
			// UiView, AudioSource and SpriteAtlas beside T.
			T logic = Obj("GameLogic", Canvas(), typeof(RectTransform), typeof(T), typeof(UiView), typeof(AudioSource), typeof(SpriteAtlas)).Tagged("GameController").GetComponent<T>();
			Transform gc = logic.transform;
			// Every other enum name becomes a child of the logic object. A Btn_ name makes a
			// button whose caption drops the four-character "Btn_" prefix, a Lbl_ name makes a
			// text, and any other name makes an image. Every one of these children gets a
			// UiElement.
			foreach (string e in Enum.GetNames(elements).Where(n => n != "None" && n != "Lbl_AlertMsg" && n != "Lbl_WinMsg" && !without.Contains(n)))
			{
				GameObject g = e.StartsWith("Btn_") ? Btn(e, gc, e.Substring(4), null).gameObject : e.StartsWith("Lbl_") ? Label(e, gc).gameObject : Obj(e, gc, typeof(RectTransform), typeof(Image));
				g.AddComponent<UiElement>();
				// The two skipped labels are created inside their boxes instead: Lbl_AlertMsg
				// under AlertBox and Lbl_WinMsg under WinScreen. Each also gets a UiElement.
				if (e == "AlertBox" || e == "WinScreen") Label(e == "AlertBox" ? "Lbl_AlertMsg" : "Lbl_WinMsg", g.transform).gameObject.AddComponent<UiElement>();
			}
			logic.Chips = Obj("Chips", gc, typeof(RectTransform)).transform;
			foreach (double v in CardChipValues)
			{
				BetRegionChipScript chip = Obj("Chip" + v, logic.Chips, typeof(RectTransform), typeof(Image), typeof(Button), typeof(BetRegionChipScript)).GetComponent<BetRegionChipScript>();
				chip.ChipValue = v;
				// The cast turns the method group into the UnityAction that Bind takes.
				chip.GetComponent<Button>().onClick.Bind((UnityAction)chip.OnClick);
			}
			logic.History = Obj("HistoryPanel", gc, typeof(RectTransform), typeof(Image), typeof(GameHistory)).GetComponent<GameHistory>();
			logic.History.lblContents = new[] { "No", "HandId", "Dice", "Bet", "Win" }.Select(n => Label("History" + n, logic.History.transform)).ToArray();
			Btn("CloseHistory", logic.History.transform, "Close History", logic.HideHistory);
			logic.GameRules = Obj("RulesPanel", gc, typeof(RectTransform), typeof(Image), typeof(GameRules)).GetComponent<GameRules>();
			logic.GameRules.payoutDetails = Obj("Payouts", logic.GameRules.transform, typeof(RectTransform)).transform;
			// Payout labels are named by a two-digit index, so i = 7 gives Pay07.
			for (int i = 0; i < payouts; i++) Label("Pay" + i.ToString("00"), logic.GameRules.payoutDetails).gameObject.AddComponent<UiElement>();
			Btn("CloseRules", logic.GameRules.transform, "Close Rules", logic.HideGameRules);
			GameObject chipPlaced = Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image));
			Label("Chips", chipPlaced.transform);
			logic.pfChipPlaced = Prefab(chipPlaced).transform;
			// Both games start with one chip per bet region and an unscaled chip.
			logic.MultipleChipsOnBetRegion = false;
			logic.ChipScale = Vector3.one;
			return logic;
		}

		/// <summary>
		/// Three children, Die1 to Die3, each with a DiceRollScript and no RectTransform, are
		/// returned in that order.
		/// </summary>
		static Transform[] Dice(Transform gc)
		{
			Transform dice = Obj("Dice", gc, typeof(RectTransform)).transform;
			return Enumerable.Range(1, 3).Select(i => Obj("Die" + i, dice, typeof(DiceRollScript)).transform).ToArray();
		}

		// A bet spot: its name is its position (the scripts parse it), its label what the player clicks.
		static T Region<T>(Transform table, int pos, string label) where T : BetRegion
		{
			T r = Obj(pos.ToString(), table, typeof(RectTransform), typeof(Image), typeof(Button), typeof(T)).GetComponent<T>();
			// The caption object is named Text, so Game.Name reports it under the region's number.
			Label("Text", r.transform, label);
			r.GetComponent<Button>().onClick.Bind((UnityAction)r.OnClick);
			return r;
		}
	}
}
