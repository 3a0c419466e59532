// The Double Chance scenes (DCGameLogic, and DCTimerGameLogic on the clock): an outer and an inner wheel of digits 0-9.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// One builder is registered under two scene names. The attributes carry false and true,
		/// which arrive as timer.
		/// </summary>
		[Scene("DoubleChance", false)]
		[Scene("DoubleChanceTimer", true)]
		static void DoubleChance(bool timer)
		{
			Transform canvas = Canvas();
			// The component type added depends on timer, but both variants are fetched and used
			// through DCGameManager.
			DCGameManager logic = Obj("GameLogic", null, timer ? typeof(DCTimerGameLogic) : typeof(DCGameLogic), typeof(AudioSource)).Tagged("GameController").GetComponent<DCGameManager>();
			// bind(m) returns the action that Wheels.Call makes for the logic and the method name
			// m. Handlers below are therefore named as strings.
			Func<string, UnityAction> bind = m => Wheels.Call(logic, m);

			BingoAtlas atlas = Obj("Atlas", null, typeof(BingoAtlas)).GetComponent<BingoAtlas>();
			Set(atlas, "Textures", new Texture[] { Tex("CircleGreen"), Tex("CircleBlack"), Tex("refresh"), Tex("refresh2") });
			Set(logic, "otherScript", atlas.gameObject);
			Set(logic, "StopSpeed", 2f);

			// Each field name becomes its label's object name with the first letter upper-cased;
			// for example, hid gives Hid and paidAmt gives PaidAmt.
			foreach (string t in new[] { "playerIDLabel", "balanceLabel", "winLabel", "paidAmt", "hid", "OuterResultLabel", "InnerResultLabel", "previousResultsLabel" })
				Set(logic, t, Label(char.ToUpper(t[0]) + t.Substring(1), canvas));
			logic.totalBetLabel = Label("TotalBetLabel", canvas);
			// Nine chips are made, Chip2 to Chip3k, with no caption. Each is bound to AddChip plus
			// the same suffix, so Chip1k calls AddChip1k.
			string[] amounts = { "2", "5", "10", "20", "50", "100", "500", "1k", "3k" };
			logic.betChips = new Button[amounts.Length];
			for (int i = 0; i < amounts.Length; i++) logic.betChips[i] = Btn("Chip" + amounts[i], canvas, null, bind("AddChip" + amounts[i]));
			// Only the variant without a timer gets a Spin button.
			if (!timer) Set(logic, "spinButton", Btn("Spin", canvas, "Spin", bind("sendBetsInfo")).gameObject);
			Set(logic, "clearButton", Btn("Clear", canvas, "Clear", bind("ClearAllBet")).gameObject);
			Set(logic, "doubleButton", Btn("Double", canvas, "Double", bind("DoubleBet")).gameObject);
			Set(logic, "rebetButton", Btn("Rebet", canvas, "Rebet", bind("Rebet")).gameObject);
			Set(logic, "RefreshButton", Btn("Refresh", canvas, "Refresh", bind("RefreshChips")).gameObject);
			Set(logic, "ButtonHistory", Btn("History", canvas, "History", bind("ShowHistory")));
			Btn("Back", canvas, "Back", bind("LevelSelect"));
			Set(logic, "m_gRulesWindow", Obj("RulesWindow", canvas, typeof(RectTransform)));

			Transform history = Obj("HistoryWindow", canvas, typeof(RectTransform), typeof(Image)).transform;
			// Each history label is named by dropping the first three characters of its field
			// name; for example, m_lNoLabel gives NoLabel.
			foreach (string h in new[] { "m_lNoLabel", "m_lHandIDLabel", "m_lBallPosLabel", "m_lPlayLabel", "m_lWonLabel" })
				Set(logic, h, Label(h.Substring(3), history));
			Btn("CloseHistory", history, "Close", bind("HideHistory"));
			Transform alert = Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image)).transform;
			Set(logic, "alert", Label("AlertTitle", alert));
			Label("AlertMsg", alert);
			GameObject combined = Obj("ResultAnimation", canvas, typeof(RectTransform));
			Set(logic, "m_gResultAnimation", combined);
			Set(logic, "TextResult", Label("CombinedResult", combined.transform));
			// Only the timer variant gets the pink circle, the timer label and a win screen with
			// its amount label.
			if (timer)
			{
				Add<Image>("pink_circle", canvas);
				Set(logic, "TimerLabel", Label("TimerLabel", canvas));
				Transform win = Obj("WinScreen", canvas, typeof(RectTransform), typeof(Image)).transform;
				Set(logic, "WinScreen", win);
				Set(logic, "LblWinScreen", Label("WinAmount", win));
			}

			// The board: straights 00-99 and the outer wheel's digits (hotkeys 0-9), with the result lights the logic finds by tag.
			Transform board = Obj("BetRegion", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			// Each digit 0 to 9 gets a bet spot of type OTHER with limits 10 to 1000, plus one
			// image tagged OuterResult and one tagged InnerResult.
			for (int d = 0; d <= 9; d++)
			{
				DCAllBets digit = DcRegion(d.ToString(), board, DCAllBets.BetType.OTHER, 10, 1000);
				// KeyCode values are consecutive within the digit row and within the keypad, so d
				// = 3 gives Alpha3 and Keypad3.
				digit.KeyToDetect = KeyCode.Alpha0 + d;
				digit.KeyToDetect2 = KeyCode.Keypad0 + d;
				Add<Image>("Circle" + d, board).gameObject.Tagged("OuterResult");
				Add<Image>("Inner" + d, board).gameObject.Tagged("InnerResult");
			}
			for (int n = 0; n <= 99; n++)
			{
				// Straights are named with two digits, so 7 gives "07", which keeps them apart
				// from the single-digit spots. Each gets limits 2 to 500 and a StraightResult
				// image named Straight07.
				DCAllBets straight = DcRegion(n.ToString("00"), board, DCAllBets.BetType.STRAIGHT, 2, 500);
				Add<Image>("Straight" + straight.name, straight.transform).gameObject.Tagged("StraightResult");
			}
			Transform chip = Obj("Chip", null, typeof(RectTransform), typeof(Image)).transform;
			Label("Text", chip);
			Set(logic, "ChipObj", Prefab(chip.gameObject).transform);

			// Wheels turn about the up axis; each cursor is a trigger over one ring, segments named by their digit.
			Set(logic, "m_gOuterWheel", DcWheel("OuterWheel", 10f));
			Set(logic, "m_gInnerWheel", DcWheel("InnerWheel", 5f));
			for (int c = 1; c <= 2; c++)
			{
				// The timer variant uses DCTimerCursor for both cursors. Otherwise Cursor1 gets
				// CursorDetection1 and Cursor2 gets CursorDetection2.
				Type cursor = timer ? typeof(DCTimerCursor) : c == 1 ? typeof(CursorDetection1) : typeof(CursorDetection2);
				GameObject g = Obj("Cursor" + c, null, typeof(BoxCollider), typeof(Rigidbody), cursor);
				// Cursor1 at z = 10 lies on the outer ring, and Cursor2 at z = 5 lies on the inner
				// ring.
				g.transform.position = new Vector3(0f, 0f, c == 1 ? 10f : 5f);
				g.GetComponent<BoxCollider>().isTrigger = true;
				// With a kinematic Rigidbody, the trigger reports contacts while physics does not
				// move the cursor.
				g.GetComponent<Rigidbody>().isKinematic = true;
				// Only the timer logic gets its cursors, as m_Cursor1 and m_Cursor2.
				if (timer) Set(logic, "m_Cursor" + c, g.GetComponent<DCTimerCursor>());
			}
		}

		/// <summary>
		/// The result is a 1×1 texture that carries the given name.
		/// </summary>
		internal static Texture Tex(string name) { return new Texture2D(1, 1) { name = name }; }

		static DCAllBets DcRegion(string name, Transform board, DCAllBets.BetType type, int min, int max)
		{
			// The button's onClick runs DCAllBets.OnClick; the right click reaches its pointer handler.
			Button b = Btn(name, board, null, null);
			// The button object itself is tagged BetRegion and also receives a BoxCollider and the
			// DCAllBets.
			DCAllBets region = b.gameObject.Tagged("BetRegion").AddComponent<BoxCollider>().gameObject.AddComponent<DCAllBets>();
			region.betType = type;
			region.minBetLimit = min;
			region.maxBetLimit = max;
			b.onClick.Bind((UnityAction)region.OnClick);
			return region;
		}

		static Transform DcWheel(string name, float radius)
		{
			Transform wheel = Obj(name, null).transform;
			for (int d = 0; d <= 9; d++)
			{
				Transform s = Obj(d.ToString(), wheel, typeof(BoxCollider)).transform;
				// Segment d sits at 36d + 18 degrees about the up axis, in the middle of its
				// 36-degree slice, at radius distance from the wheel. For example, d = 0 is at 18
				// degrees and d = 9 at 342 degrees.
				s.localPosition = Quaternion.Euler(0f, d * 36f + 18f, 0f) * new Vector3(0f, 0f, radius);
			}
			return wheel;
		}
	}
}
