// The Dice Color scene (DiceColorLogic with its colour bets, three dice, colour history strip and windows), built in code.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		[Scene("DiceColor")]
		static void DiceColor()
		{
			Transform canvas = Canvas();
			DiceHelpers(canvas);
			DiceColorLogic logic = Obj("GameController", null, typeof(DiceColorLogic), typeof(AudioSource)).Tagged("GameController").GetComponent<DiceColorLogic>();
			logic.otherScript = Obj("Atlas", null, typeof(BingoAtlas));
			Set(logic.otherScript.GetComponent<BingoAtlas>(), "Textures", new[] { Tex("refresh"), Tex("refresh2") });
			logic.playerName = Label("PlayerName", canvas);
			logic.balanceLabel = Label("Balance", canvas);
			logic.totalBetLabel = Label("TotalBet", canvas);
			logic.paidAmt = Label("Paid", canvas);
			logic.handIDText = Label("HandId", canvas);
			Box("AlertBox", canvas, "AlertMsg");
			logic.youWinSprite = Add<Image>("YouWin", canvas);
			logic.tryAgainSprite = Add<Image>("TryAgain", canvas);
			logic.Dice11 = Obj("Dice1", canvas).transform;
			logic.Dice22 = Obj("Dice2", canvas).transform;
			logic.Dice33 = Obj("Dice3", canvas).transform;
			for (int i = 1; i <= 6; i++) Add<Image>("face" + i, canvas);
			Transform strip = Obj("ColourHistory", canvas, typeof(RectTransform)).transform;
			for (int i = 1; i <= 27; i++) Add<Image>(i.ToString(), strip).gameObject.Tagged("Respawn");

			Transform controls = Obj("Controls", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			logic.spinButton = Btn("Spin", controls, "Spin", logic.StartDiceRotation).gameObject;
			logic.clearButton = Btn("Clear", controls, "Clear", logic.ClearAllBet).gameObject;
			logic.doubleButton = Btn("Double", controls, "Double", logic.DoubleBet).gameObject;
			Btn("History", controls, "History", logic.ShowHistory);
			Btn("Rules", controls, "Rules", logic.ShowRules);
			Btn("Lobby", controls, "Lobby", logic.LevelSelect);
			logic.RefreshButton = Btn("Refresh", canvas, "Refresh", logic.RefreshChips).gameObject;
			logic.betChips = Chips(canvas, new[] { 1, 5, 10, 25, 100, 500, 1000, 3000 }, logic.AddChip1, logic.AddChip5, logic.AddChip10, logic.AddChip25, logic.AddChip100, logic.AddChip500, logic.AddChip1k, logic.AddChip3k);
			Text[] history = Window("HistoryWindow", canvas, logic.HideHistory, "No", "HandIds", "Played", "Won", "Results");
			logic.m_lNoLabel = history[0]; logic.m_lHandIDLabel = history[1]; logic.m_lPlayLabel = history[2]; logic.m_lWonLabel = history[3]; logic.m_lResultLabel = history[4];
			Window("RulesWindow", canvas, logic.HideRules, "RulesText")[0].text = "Bet on colours. Three dice roll; a colour returns the play and pays 1 to 1 for each die that shows it.";
			GameObject chip = Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image));
			Label("Text", chip.transform);
			logic.chipPlacedPrefab = Prefab(chip).transform;

			// The colour bets, named by colour; betPos is the colour's number on the dice. A right click removes the bet.
			Transform table = Obj("BetRegion", canvas, typeof(RectTransform)).Tagged("BetRegion").transform;
			string[] colours = { "Yellow", "Green", "Black", "Red", "White", "Blue" };
			for (int i = 0; i < colours.Length; i++)
			{
				Button b = Btn(colours[i], table, null, null);
				DiceColorAllBets bet = b.gameObject.AddComponent<DiceColorAllBets>();
				b.gameObject.AddComponent<BoxCollider>();
				bet.betPos = (i + 1).ToString();
				bet.maxBetLimit = 1000;
				b.onClick.Bind((UnityAction)bet.OnClick);
				ClickEventHandler right = b.gameObject.AddComponent<ClickEventHandler>();
				right.rightClick = new UnityEvent();
				right.rightClick.Bind((UnityAction)bet.RCRemoveBet);
			}
		}
	}
}
