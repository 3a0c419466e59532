// The Joker Poker scene (JokerPokerLogic on CGameLogic), built in code.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Registered as "JokerPoker" through SceneAttribute, which Scenes.Register finds by
		/// reflection. It builds each object in code and stores it in a field of the logic
		/// component, so the logic's field names must match those assigned here.
		/// </summary>
		[Scene("JokerPoker")]
		static void JokerPoker()
		{
			Transform canvas = Canvas();
			// JokerPokerLogic, JokerResult, SpriteAtlas and AudioSource share one GameObject. The
			// "GameController" tag lets tag lookups find it.
			JokerPokerLogic logic = Obj("JokerPokerLogic", null, typeof(JokerPokerLogic), typeof(JokerResult), typeof(SpriteAtlas), typeof(AudioSource)).Tagged("GameController").GetComponent<JokerPokerLogic>();
			// Fills the atlas's "sprites" field by name with six art sprites, in the order listed.
			Set(logic.GetComponent<SpriteAtlas>(), "sprites", new[] { "Label_Enabled", "Label_Disabled", "BtnBlue", "BtnRed", "BtnRefresh", "BtnRefresh_Hover" }.Select(Art).ToArray());
			// Each clip is created with only a name; no sample data is set.
			logic.cardflip = new AudioClip { name = "cardflip" };
			logic.clipSound = new AudioClip { name = "clipSound" };
			logic.trySound = new AudioClip { name = "trySound" };
			logic.winSound = new AudioClip { name = "winSound" };

			logic.playerName = Label("PlayerName", canvas);
			logic.balanceLabel = Label("Balance", canvas);
			logic.betLabel = Label("TotalBet", canvas);
			logic.winLabel = Label("WinAmount", canvas);
			logic.handIdLabel = Label("HandId", canvas);
			logic.lblBonusBet = Label("BonusBet", canvas);
			logic.imgBonus = Add<Image>("BonusImage", canvas);
			logic.bonusSuits = Enumerable.Range(1, 5).Select(i => Add<Image>("BonusSuit" + i, canvas)).ToArray();
			// One sprite per letter of "CDHS", so index 0 is SuitC and index 3 is SuitS.
			logic.spriteSuits = "CDHS".Select(s => Art("Suit" + s)).ToArray();
			// Index 0 is the "Hold" sprite and index 1 is "Held".
			logic.holdSprites = new[] { Art("Hold"), Art("Held") };

			// The payout table: a caption and an amount per line, best first.
			string[] captions = { "Five of a Kind", "Royal Flush", "Straight Flush", "Four of a Kind", "Full House", "Flush", "Straight", "Three of a Kind", "Two Pairs", "Jacks or Better" };
			// Captions and payout labels share the captions' index: Caption0/Payout0 is "Five of a
			// Kind" and Caption9/Payout9 is "Jacks or Better". The payout labels start without
			// text.
			logic.payoutCaptions = captions.Select((c, i) => Label("Caption" + i, canvas, c)).ToArray();
			logic.Payouts = captions.Select((c, i) => Label("Payout" + i, canvas)).ToArray();

			logic.cards = Enumerable.Range(1, 5).Select(i =>
			{
				Image card = Add<Image>("Card" + i, canvas);
				card.sprite = Art("--");
				// The flip curve scales the card from 1 down to 0 at the halfway point and back to
				// 1.
				card.gameObject.AddComponent<CardFlipper>().scaleCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f), new Keyframe(1f, 1f));
				return card.transform;
			}).ToArray();
			// This range starts at 0, unlike its neighbours, so each lambda passes a zero-based
			// card index. For example, button Hold1 calls Hold(0) and Hold5 calls Hold(4).
			logic.goHolds = Enumerable.Range(0, 5).Select(i => Btn("Hold" + (i + 1), canvas, "Hold", () => logic.Hold(i)).gameObject).ToArray();
			logic.helds = Enumerable.Range(1, 5).Select(i => Label("Held" + i, canvas, "HELD").gameObject).ToArray();

			logic.inputBetAmt = Field("BetAmount", canvas);
			logic.addButton = Btn("Add", canvas, "+", logic.AddBet);
			logic.removeButton = Btn("Remove", canvas, "-", logic.RemoveBet);
			logic.dealButton = Btn("Deal", canvas, "Deal", logic.SendDealDetails);
			logic.takeButton = Btn("Take", canvas, "Take", logic.TakeMoney);
			logic.bigButton = Btn("Big", canvas, "Big", logic.BigMoney);
			logic.smallButton = Btn("Small", canvas, "Small", logic.SmallMoney);
			logic.doubleButton = Add<Image>("Double", canvas).gameObject;
			logic.pointingArrow = Add<Image>("PointingArrow", canvas).gameObject;
			logic.RefreshButton = Btn("RefreshButton", canvas, "Refresh", logic.RefreshChips);
			// These three buttons are not stored on the logic; only their click handlers link them
			// to it.
			Btn("History", canvas, "History", logic._ShowHistory);
			Btn("Rules", canvas, "Rules", logic.ShowRules);
			Btn("Lobby", canvas, "Lobby", logic.LeaveRoom);

			GameObject history = Obj("HistoryWindow", canvas, typeof(RectTransform), typeof(Image), typeof(GameHistory));
			history.GetComponent<GameHistory>().lblContents = new[] { "HistNo", "HistHandId", "HistCards", "HistBet", "HistAction", "HistWon" }.Select(n => Label(n, history.transform)).ToArray();
			Btn("CloseHistory", history.transform, "Close", logic._HideHistory);
			logic.history = history.GetComponent<GameHistory>();
			GameObject rules = Obj("RulesWindow", canvas, typeof(RectTransform), typeof(Image), typeof(GameRules));
			Transform table = Obj("PayoutDetails", rules.transform, typeof(RectTransform), typeof(UiView)).transform;
			// Each payout line gets a caption label and an empty value label carrying UiElement,
			// indexed like captions, under the UiView table.
			for (int i = 0; i < captions.Length; i++)
			{
				Label("RuleCaption" + i, table, captions[i]);
				Label("Rule" + i, table).gameObject.AddComponent<UiElement>();
			}
			rules.GetComponent<GameRules>().payoutDetails = table;
			Btn("CloseRules", rules.transform, "Close", logic.HideRules);
			logic.rules = rules.GetComponent<GameRules>();
			logic.AlertBox = Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image));
			logic.AlertLabel = Label("AlertMsg", logic.AlertBox.transform);
		}
	}
}
