// The Blackjack and Casino War scenes, built in code.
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
		/// Six chip values are shared by the chip buttons of the card scenes and of the dice
		/// tables. SpriteChips entry i is the sprite named after value i; for example, 25 gives
		/// Art("25").
		/// </summary>
		static readonly double[] CardChipValues = { 1, 5, 10, 25, 100, 500 };

		/// <summary>
		/// Registered as the scene named Blackjack. It builds the table, chips, bet spots, sixteen
		/// deck regions, templates, buttons and panels, and wires them into BlackjackGameLogic
		/// fields.
		/// </summary>
		[Scene("Blackjack")]
		static void Blackjack()
		{
			Transform canvas = Canvas();
			// Unlike Bingo, this logic object sits under the canvas with a RectTransform, and it
			// is tagged GameController.
			BlackjackGameLogic logic = Obj("GameLogic", canvas, typeof(RectTransform), typeof(BlackjackGameLogic), typeof(AudioSource)).Tagged("GameController").GetComponent<BlackjackGameLogic>();
			logic.txtName = Label("PlayerName", canvas);
			logic.txtBalance = Label("Balance", canvas);
			logic.txtHandId = Label("HandId", canvas);
			logic.DealerAnimator = Obj("Dealer", canvas, typeof(RectTransform), typeof(Animator)).GetComponent<Animator>();
			logic.dealPos = Obj("DealPos", canvas, typeof(RectTransform)).transform;
			logic.cardFinalPos = Obj("CardFinalPos", canvas, typeof(RectTransform)).transform;
			logic.dealerChipsPos = Obj("DealerChipsPos", canvas, typeof(RectTransform)).transform;
			logic.playerChipsPos = Obj("PlayerChipsPos", canvas, typeof(RectTransform)).transform;
			logic.highlight = Obj("Arrow", canvas, typeof(RectTransform)).transform;
			// For each chip, setup stores the chip's value on its BJChipScript and returns that
			// script's OnClicked. Each button therefore calls the handler of its own chip.
			ChipButtons<BJChipScript>(canvas, (c, v) => { c.ChipValue = v; return c.OnClicked; });
			logic.SpriteChips = CardChipValues.Select(v => Art(v.ToString())).ToList();
			// Result sprites by index: 0 Blackjack, 1 Push, 2 Win, 3 Lose, 4 Bust, 5
			// Refresh_Green, 6 Refresh_Red.
			logic.resultSprites = new[] { "Blackjack", "Push", "Win", "Lose", "Bust", "Refresh_Green", "Refresh_Red" }.Select(Art).ToArray();
			Transform spots = Obj("BetRegion", canvas, typeof(RectTransform)).Tagged("BetRegion").transform;
			// Only positions 3 and 9 get a bet spot: 3 is named Player2 and 9 is named Player4,
			// and BetPos keeps the number.
			foreach (int pos in new[] { 3, 9 })
				BetSpot<BlackjackBetRegion>(spots, pos == 3 ? "Player2" : "Player4", b => b.BetPos = pos, b => b.OnClicked, b => b.OnRightClicked);
			// This loop makes sixteen deck regions named "0" to "15". Region 15 uses the suffix
			// Dealer, so its children are ResultDealer, CardsDealer and so on, while region 3 gets
			// Result3, Cards3 and so on.
			for (int pos = 0; pos < 16; pos++)
			{
				BJDeckRegion d = Obj(pos.ToString(), canvas, typeof(RectTransform), typeof(BJDeckRegion)).GetComponent<BJDeckRegion>();
				string n = pos == 15 ? "Dealer" : pos.ToString();
				d.resultImage = Add<Image>("Result" + n, d.transform);
				d.cardsPlacement = Obj("Cards" + n, d.transform, typeof(RectTransform), typeof(MoveAnimationScript)).transform;
				d.chipsPlacement = Obj("Chips" + n, d.transform, typeof(RectTransform), typeof(MoveAnimationScript)).transform;
				d.insurancePlacement = Obj("InsuranceChips" + n, d.transform, typeof(RectTransform)).transform;
				d.cardsInitPos = Obj("CardsInit" + n, d.transform, typeof(RectTransform)).transform;
				d.chipsInitPos = Obj("ChipsInit" + n, d.transform, typeof(RectTransform)).transform;
				d.cardsSplitPos = Obj("CardsSplit" + n, d.transform, typeof(RectTransform)).transform;
				// The split position lies 60 units left of the region's origin.
				d.cardsSplitPos.localPosition = new Vector3(-60f, 0f, 0f);
				d.panelCardsTotal = Box("Total" + n, d.transform, "Text").gameObject;
				d.panelChipsTotal = Box("Bet" + n, d.transform, "Text").gameObject;
				d.panelInsurance = Box("Insurance" + n, d.transform, "Text").gameObject;
			}
			GameObject card = Obj("Card", null, typeof(RectTransform), typeof(Image), typeof(BJCardScript));
			// The scale curve starts at 1, drops to 0 at time 0.5, and returns to 1 at time 1.
			card.GetComponent<BJCardScript>().scaleCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f), new Keyframe(1f, 1f));
			// The card object is built without a parent, then handed to Prefab to serve as the
			// template the logic copies.
			logic.pfCard = Prefab(card);
			logic.pfChipPlaced = Prefab(Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image), typeof(ChipAnimationScript))).transform;
			// Each action button passes a code to OnClickedAction: 1 deal, 2 hit, 3 stand, 4
			// double, 5 split.
			logic.BtnDeal = Btn("BtnDeal", canvas, "Deal", () => logic.OnClickedAction(1));
			logic.BtnHit = Btn("BtnHit", canvas, "Hit", () => logic.OnClickedAction(2));
			logic.BtnStand = Btn("BtnStand", canvas, "Stand", () => logic.OnClickedAction(3));
			logic.BtnDouble = Btn("BtnDouble", canvas, "Double", () => logic.OnClickedAction(4));
			logic.BtnSplit = Btn("BtnSplit", canvas, "Split", () => logic.OnClickedAction(5));
			logic.BtnRebet = Btn("BtnRebet", canvas, "Rebet", logic.Rebet);
			logic.BtnRefresh = Btn("BtnRefresh", canvas, "Refresh", logic.RefreshChips);
			Btn("BtnHistory", canvas, "History", logic.ShowHistory);
			Btn("BtnRules", canvas, "Rules", logic.ShowGameRules);
			Btn("BtnLeave", canvas, "Leave", logic.LeaveTable);
			logic.windowInsurance = Obj("InsuranceWindow", canvas, typeof(RectTransform), typeof(Image));
			Label("Question", logic.windowInsurance.transform, "Insurance?");
			// The insurance window answers through one method: Yes passes true and No passes
			// false.
			Btn("InsuranceYes", logic.windowInsurance.transform, "Yes", () => logic.OnClickInsurance(true));
			Btn("InsuranceNo", logic.windowInsurance.transform, "No", () => logic.OnClickInsurance(false));
			logic.historyPanel = Obj("HistoryPanel", canvas, typeof(RectTransform), typeof(Image), typeof(BJHistory)).GetComponent<BJHistory>();
			// There are six history columns, HistoryNo to HistoryWin, in the order they are stored
			// in lblContents.
			logic.historyPanel.lblContents = new[] { "No", "HandId", "Cards", "Dealer", "Bet", "Win" }.Select(n => Label("History" + n, logic.historyPanel.transform)).ToArray();
			Btn("CloseHistory", logic.historyPanel.transform, "Close History", logic.historyPanel.CloseHistory);
			logic.rulesPanel = Obj("RulesPanel", canvas, typeof(RectTransform), typeof(Image), typeof(BJGameRules)).GetComponent<BJGameRules>();
			Label("Rules", logic.rulesPanel.transform, "Blackjack pays 3 to 2. Dealer draws to 17. Insurance pays 2 to 1.");
			Btn("CloseRules", logic.rulesPanel.transform, "Close Rules", logic.rulesPanel.CloseGameRules);
			logic.panelWinning = Obj("WinPanel", canvas, typeof(RectTransform), typeof(Image));
			logic.txtWinAmount = Label("WinAmount", logic.panelWinning.transform);
			logic.AlertBox = Box("AlertBox", canvas, "Text").gameObject;
		}

		/// <summary>
		/// Registered as the scene named CasinoWar. It builds only chips, two bet spots with their
		/// deck regions, two MakeBets objects and two chip templates.
		/// </summary>
		[Scene("CasinoWar")]
		static void CasinoWar()
		{
			Transform canvas = Canvas();
			CWGameLogic logic = Obj("GameLogic", canvas, typeof(RectTransform), typeof(CWGameLogic)).Tagged("GameController").GetComponent<CWGameLogic>();
			// Chip setup works the same way as in Blackjack, here with CWChip storing the value
			// and supplying OnClicked.
			ChipButtons<CWChip>(canvas, (c, v) => { c.ChipValue = v; return c.OnClicked; });
			logic.SpriteChips = CardChipValues.Select(v => Art(v.ToString())).ToList();
			Transform spots = Obj("BetRegion", canvas, typeof(RectTransform)).Tagged("BetRegion").transform;
			foreach (int pos in new[] { 3, 9 })
			{
				// Position 3 becomes the Tie spot and position 9 the War spot.
				BetSpot<CWBetRegion>(spots, pos == 3 ? "Tie" : "War", b => b.BetPos = pos, b => b.OnClicked, b => b.OnRightClicked);
				// Each spot gets a deck region named by its position number, holding only a chip
				// placement and a total panel.
				CWDeckRegion d = Obj(pos.ToString(), canvas, typeof(RectTransform), typeof(CWDeckRegion)).GetComponent<CWDeckRegion>();
				d.chipsPlacement = Obj("Chips" + pos, d.transform, typeof(RectTransform)).transform;
				// chipsInitPos and chipsPlacement point at the same transform.
				d.chipsInitPos = d.chipsPlacement;
				d.panelChipsTotal = Box((pos == 3 ? "Tie" : "War") + "Total", d.transform, "Text").gameObject;
			}
			// The enum value's name goes into the object name, giving MakeBet and MakeTie under
			// the bet region. Each has a BoxCollider and a bet cap of 25000.
			foreach (MakeBets.BetType t in new[] { MakeBets.BetType.Bet, MakeBets.BetType.Tie })
			{
				MakeBets make = Obj("Make" + t, spots, typeof(BoxCollider), typeof(MakeBets)).GetComponent<MakeBets>();
				make.betType = t;
				make.maxBetLimit = 25000;
			}
			logic.pfChipPlaced = Prefab(Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image))).transform;
			// MadeBet carries a Text child named Text and becomes chipPlacedPrefab. The plain
			// ChipPlaced above becomes pfChipPlaced.
			GameObject chip = Obj("MadeBet", null, typeof(RectTransform), typeof(Image));
			Label("Text", chip.transform);
			logic.chipPlacedPrefab = Prefab(chip).transform;
		}

		// The chip buttons (tag "Chips"), each bound to the method the setup returns.
		static void ChipButtons<T>(Transform canvas, Func<T, double, UnityAction> setup) where T : Component
		{
			// The container is tagged Chips. It gets one child per value, named Chip1, Chip5 …
			// Chip500, each with an Image, a Button, an Animator and a T.
			Transform chips = Obj("Chips", canvas, typeof(RectTransform)).Tagged("Chips").transform;
			foreach (double v in CardChipValues)
			{
				GameObject g = Obj("Chip" + v, chips, typeof(RectTransform), typeof(Image), typeof(Button), typeof(Animator), typeof(T));
				// setup runs once per chip with that chip's value. The action it returns becomes
				// the button's click handler.
				g.GetComponent<Button>().onClick.Bind(setup(g.GetComponent<T>(), v));
			}
		}

		// A bet spot with its selection marker (a SpriteRenderer child); a click selects it, a right click removes its last chip.
		static T BetSpot<T>(Transform parent, string name, Action<T> setup, Func<T, UnityAction> click, Func<T, UnityAction> rightClick) where T : Component
		{
			GameObject g = Obj(name, parent, typeof(RectTransform), typeof(Image), typeof(Button), typeof(T));
			// The Selected child holds a SpriteRenderer and no script.
			Obj("Selected", g.transform, typeof(SpriteRenderer));
			T spot = g.GetComponent<T>();
			// setup configures the spot before the left-click and right-click handlers are taken
			// from it.
			setup(spot);
			g.GetComponent<Button>().onClick.Bind(click(spot));
			// A right click goes through OnRightClick, separate from the button's onClick. The
			// spot is returned, though both card scenes ignore it.
			OnRightClick(g, rightClick(spot));
			return spot;
		}
	}
}
