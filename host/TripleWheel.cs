// The Triple Wheel scene (TW_GameLogic), which no lobby tile names: `join TripleWheel` reaches it.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Main Camera, Canvas and GameLogic are created as roots (null parent), and each UI piece
		/// below is wired into the logic's nested UI fields by dotted path. That is why the order
		/// matters only where a later step reads an earlier object.
		/// </summary>
		[Scene("TripleWheel")]
		static void TripleWheel()
		{
			// The MainCamera tag is what Unity's Camera.main looks up, and the close camera's
			// speed starts at 2.
			Set(Obj("Main Camera", null, typeof(Camera), typeof(TW_CloseCam)).Tagged("MainCamera").GetComponent<TW_CloseCam>(), "twCloseCamSpeed", 2f);
			Transform canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
			// GameLogic, ShowResults and the AudioSource share one GameObject, so both component
			// references below come from logicObj.
			GameObject logicObj = Obj("GameLogic", null, typeof(TW_GameLogic), typeof(TW_ShowResults), typeof(AudioSource));
			TW_GameLogic logic = logicObj.GetComponent<TW_GameLogic>();
			TW_ShowResults results = logicObj.GetComponent<TW_ShowResults>();

			// The alert manager lives on the canvas, and the AlertBox image is its parent object,
			// holding the title and info labels.
			AlertManager alerts = Obj("AlertManager", canvas, typeof(RectTransform), typeof(AlertManager)).GetComponent<AlertManager>();
			Transform box = Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image)).transform;
			Set(alerts, "alertManagerUI.AlertManagerUI_ParentGo", box.gameObject);
			Set(alerts, "alertManagerUI.alertTitleTxt", Label("AlertTitle", box));
			Set(alerts, "alertManagerUI.alertInfoTxt", Label("AlertInfo", box));

			// TotalBet, Paid and HandID start with the text "0", while PlayerID and Balance start
			// blank.
			Set(logic, "inGameTextUI.playerNameIDTxt", Label("PlayerID", canvas));
			Set(logic, "inGameTextUI.balanceTxt", Label("Balance", canvas));
			Set(logic, "inGameTextUI.totalBetTxt", Label("TotalBet", canvas, "0"));
			Set(logic, "inGameTextUI.paidTxt", Label("Paid", canvas, "0"));
			Set(logic, "inGameTextUI.handidTxt", Label("HandID", canvas, "0"));
			// Each button's click is bound straight to a logic method; only Spin takes its caption
			// from Constraints.SPIN_BtnName.
			Set(logic, "inGameButtonUI.spinButton", Btn("Spin", canvas, Constraints.SPIN_BtnName, logic.StartWheelRotation));
			Set(logic, "inGameButtonUI.clearButton", Btn("Clear", canvas, "CLEAR", logic.ClearAllBet));
			Set(logic, "inGameButtonUI.doubleButton", Btn("Double", canvas, "DOUBLE", logic.DoubleBet));
			Set(logic, "inGameButtonUI.gameRulesButton", Btn("Rules", canvas, "RULES", logic.RulesUIAction));
			Set(logic, "inGameButtonUI.historyButton", Btn("History", canvas, "HISTORY", logic.HistoryUIAction));
			Set(logic, "inGameButtonUI.exitButton", Btn("Exit", canvas, "EXIT", logic.LeaveRoom));
			// Nine chip values; chipBtnAmount and chipButton are parallel arrays, so chip i and
			// amount i line up.
			int[] amounts = { 1, 2, 5, 10, 25, 50, 100, 250, 500 };
			Button[] chips = new Button[amounts.Length];
			for (int i = 0; i < amounts.Length; i++)
			{
				// A for loop has one shared i, so without this copy every lambda would see i == 9
				// after the loop. The chip passes its index, not its amount; Chip25, for example,
				// passes 4.
				int val = i;
				chips[i] = Btn("Chip" + amounts[i], canvas, null, () => logic.UI_ChipButtonAction(val));
			}
			Set(logic, "chipButtonUI.chipBtnAmount", amounts);
			Set(logic, "chipButtonUI.chipButton", chips);

			// One panel holds both the history and rules views, and its Close button is not stored
			// anywhere.
			Transform panel = Obj("HistoryRules", canvas, typeof(RectTransform), typeof(Image)).transform;
			Set(logic, "historyRulesUI.commonHisRulesUI_Parent", panel.gameObject);
			Set(logic, "historyRulesUI.commonHisRulesTitleTxt", Label("Title", panel));
			Btn("Close", panel, "CLOSE", logic.CloseHistoryRuleUIAction);
			Transform history = Obj("HistoryUI", panel, typeof(RectTransform)).transform;
			Set(logic, "historyRulesUI.HistoryUI_Parent", history.gameObject);
			// The field names carry an "h_" prefix that Substring(2) strips from the label names,
			// so h_BallPosLabel becomes a label named BallPosLabel.
			foreach (string h in new[] { "h_NoLabel", "h_HandIDLabel", "h_BallPosLabel", "h_PlayLabel", "h_WonLabel" })
				Set(logic, "historyInfo." + h, Label(h.Substring(2), history));
			Transform rules = Obj("RulesUI", panel, typeof(RectTransform)).transform;
			Set(logic, "historyRulesUI.ResultUI_Parent", rules.gameObject);
			Set(logic, "historyRulesUI.RulesPayoutTxt", Label("Payouts", rules));

			// The table: one straight bet a number, child index == number (TW_ShowResults.numParent).
			Transform table = Obj("Table", canvas, typeof(RectTransform)).transform;
			// Spots are added in order 0 to 36, so child index equals number; the click action is
			// null, leaving clicks to the TW_AllBetsButton added to each spot.
			for (int n = 0; n <= 36; n++)
			{
				TW_AllBetsButton spot = Btn(n.ToString(), table, n.ToString(), null).gameObject.AddComponent<TW_AllBetsButton>();
				spot.betType = TW_AllBetsButton.BetType.STRAIGHT;
				spot.maxBetLimit = 50;
			}
			// A chip template with a Text child is turned into the prefab the logic places on
			// bets.
			Transform chip = Obj("ChipPlaced", null, typeof(RectTransform), typeof(Image)).transform;
			Label("Text", chip);
			Set(logic, "chipPlacedPrefab", Prefab(chip.gameObject).transform);
			Set(logic, "BetinfoparentGo", Obj("Bets", canvas, typeof(RectTransform)).transform);
			// Results find the spot for number n as child n of this table.
			Set(results, "showResultsUI.numParent", table);
			Set(results, "showResultsUI.resultsAnim", Prefab(Obj("ResultMarker", null, typeof(RectTransform), typeof(Image))).transform);
			Set(results, "ResultShowparentGo", Obj("Markers", canvas, typeof(RectTransform)).transform);
			// Three reels, each with a current and a previous result label, named Reel1 to Reel3.
			Text[] now = new Text[3], before = new Text[3];
			for (int i = 0; i < 3; i++) { now[i] = Label("Reel" + (i + 1) + "Result", canvas); before[i] = Label("Reel" + (i + 1) + "Previous", canvas); }
			Set(results, "showResultsUI.winResultUITxt", now);
			Set(results, "showResultsUI.prevResultUITxt", before);

			// Three wheels on one axis, pockets in TW_WheelRotationReel2.StoreWheelNum order.
			// The ball's pockets on Reel1 are tall triggers the falling ball stays in; Reel2's and Reel3's pockets
			// (kinematic bodies) stop their reel when they pass the ball's pocket.
			Transform wheels = Obj("Wheels", null).transform;
			// Each reel carries a different script; TwPockets uses Reel2's StoreWheelNum order for
			// all three reels, read right after the component is added.
			Transform reel1 = Obj("Reel1", wheels, typeof(TW_BaseRotation)).transform;
			Transform reel2 = Obj("Reel2", wheels, typeof(TW_WheelRotationReel2)).transform;
			Transform reel3 = Obj("Reel3", wheels, typeof(TW_WheelRotation)).transform;
			foreach (Transform reel in new[] { reel1, reel2, reel3 }) TwPockets(reel, reel2.GetComponent<TW_WheelRotationReel2>().StoreWheelNum);
			GameObject[] glow = new GameObject[37];
			for (int n = 0; n <= 36; n++)
			{
				// Reel1's pockets become tall 60-unit triggers with the collision script and a
				// Seat child.
				Transform p = reel1.GetChild(0).GetChild(n);
				p.gameObject.AddComponent<TW_CollisionForce>();
				BoxCollider c = p.GetComponent<BoxCollider>();
				c.isTrigger = true;
				c.size = new Vector3(1f, 60f, 1f);
				Obj("Seat", p);
				// Reel2's and Reel3's pockets are told apart by tag.
				reel2.GetChild(0).GetChild(n).gameObject.Tagged("Reel2");
				reel3.GetChild(0).GetChild(n).gameObject.Tagged("Reel3");
				// The glow objects sit under Reel3's pockets, indexed by number, for the spin
				// manager to highlight.
				glow[n] = Obj("Glow", reel3.GetChild(0).GetChild(n));
			}
			// Kinematic bodies let these reels' pocket colliders report contacts while they are
			// moved by script rather than by physics.
			reel2.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			reel3.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			// innerWheel is child 0, the Pockets holder that TwPockets created first under each
			// reel.
			reel1.GetComponent<TW_BaseRotation>().innerWheel = reel1.GetChild(0);
			reel2.GetComponent<TW_WheelRotationReel2>().innerWheel = reel2.GetChild(0);
			reel3.GetComponent<TW_WheelRotation>().innerWheel = reel3.GetChild(0);

			TW_BallSpinManager spin = Obj("BallSpin", wheels, typeof(TW_BallSpinManager)).GetComponent<TW_BallSpinManager>();
			// The ball, tagged Player, is a child of the spin manager.
			GameObject ball = Obj("Ball", spin.transform, typeof(SphereCollider), typeof(Rigidbody)).Tagged("Player");
			ball.transform.position = new Vector3(0f, 31f, 10f); // just above the pockets, on their ring
			spin.ballRB = ball.GetComponent<Rigidbody>();
			// The ball starts with no gravity and a drag of 5.
			spin.ballRB.useGravity = false;
			spin.ballRB.drag = 5f;
			// The Wheels root serves as the centre the ball works around.
			spin.centerOfBallGo = wheels;
			spin.childshowHilightWheel = glow;
			// These remaining references are set through Set by field name rather than assigned
			// directly.
			Set(spin, "_ball", ball.transform);
			Set(spin, "gameLogic", logic);
			Set(spin, "TwBWRotation", reel1.GetComponent<TW_BaseRotation>());
			Set(spin, "TwResults", results);
		}

		// Child 0 of a reel holds its pockets, child index == number, placed in the wheel's order 9.73 degrees apart.
		static void TwPockets(Transform reel, int[] order)
		{
			// The reels start empty, so this holder is child 0, the child that the rest of the
			// scene reads.
			Transform pockets = Obj("Pockets", reel).transform;
			for (int n = 0; n <= 36; n++)
			{
				// Created 0 to 36 in order, so each pocket's child index equals its number.
				Transform p = Obj(n.ToString(), pockets, typeof(BoxCollider)).transform;
				// The angle comes from the number's place in the wheel order, not the number
				// itself: index 2 gives 19.46 degrees, and 37 × 9.73 is about 360, closing the
				// ring. A number missing from order gets IndexOf -1, or -9.73 degrees.
				p.localRotation = Quaternion.Euler(0f, System.Array.IndexOf(order, n) * 9.73f, 0f);
				// Rotating (0, 0, 10) places the pocket 10 out from the reel centre, the same ring
				// radius as the ball's starting z of 10.
				p.localPosition = p.localRotation * new Vector3(0f, 0f, 10f);
			}
		}
	}
}
