// The special roulettes' scenes, built in code: SpAm18 (1..18, 0 and 00 = 19) and Roulette 12 (0..12), each with or without a round clock.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		// A variant's classes by role, its pocket count, the Resources folder of its number clips and its bet regions.
		class Roulette
		{
			public Type Logic, Results, Cam, Bets, Rotation, Balls, Pocket;
			public int Numbers;
			public string Clips = "AudioClips";
			public bool Timer;
			// Bet regions besides the straight numbers: name of the region's parent, bet type, position, min, max.
			public object[][] Regions;
		}

		static readonly object[][] Roulette18Regions =
		{
			new object[] { "Red", 0, 1, 10, 5000 }, new object[] { "Split", 2, 1, 2, 1000 }, new object[] { "Street", 3, 1, 2, 1500 },
			new object[] { "Corner", 4, 1, 2, 2000 }, new object[] { "ZeroSplit", 5, 2, 2, 1000 }, new object[] { "Line", 6, 1, 2, 3000 },
			new object[] { "Dozen", 7, 1, 10, 5000 }, new object[] { "Column", 8, 1, 10, 5000 },
		};

		static readonly object[][] Roulette12Regions =
		{
			new object[] { "Odd", 0, 1, 10, 5000 }, new object[] { "Split", 2, 1, 2, 1000 }, new object[] { "Street", 3, 1, 2, 1500 },
			new object[] { "Corner", 4, 1, 2, 2000 }, new object[] { "ZeroSplit", 5, 2, 2, 1000 },
			new object[] { "Dozen", 7, 1, 10, 5000 }, new object[] { "Column", 8, 1, 10, 5000 },
		};

		[Scene("SpecialAmRoulette18")]
		static void SpAm18()
		{
			RouletteTable(new Roulette { Logic = typeof(SpAm18GameLogic), Results = typeof(SpAm18ShowResults), Cam = typeof(SpAm18CloseCam), Bets = typeof(SpAm18AllBets), Rotation = typeof(SpAm18BaseRotation), Balls = typeof(SpAm18BallSpeedManager), Pocket = typeof(SpAm18BallCollisionForce), Numbers = 20, Regions = Roulette18Regions });
		}

		[Scene("SpecialAmRoulette18Timer")]
		static void SpAm18Timer()
		{
			RouletteTable(new Roulette { Logic = typeof(SpAm18TimerGameLogic), Results = typeof(SpAm18TimerShowResults), Cam = typeof(SpAm18TimerCloseCam), Bets = typeof(SpAm18TimerAllBets), Rotation = typeof(SpAm18TimerBaseRotation), Balls = typeof(SpAm18TimerBallSpeedManager), Pocket = typeof(SpAm18TimerBallCollisionForce), Numbers = 20, Timer = true, Regions = Roulette18Regions });
		}

		[Scene("SpecialAmRoulette18MiniTimer")]
		static void SpAm18MiniTimer()
		{
			RouletteTable(new Roulette { Logic = typeof(SpAm18MiniTimerGameLogic), Results = typeof(SpAm18MiniTimerShowResults), Cam = typeof(SpAm18MiniTimerCloseCam), Bets = typeof(SpAm18MiniTimerAllBets), Rotation = typeof(SpAm18MiniTimerBaseRotation), Balls = typeof(SpAm18MiniTimerBallSpeedManager), Pocket = typeof(SpAm18MiniTimerBallCollisionForce), Numbers = 20, Timer = true, Regions = Roulette18Regions });
		}

		[Scene("SpecialRoulette12")]
		static void Roulette12()
		{
			RouletteTable(new Roulette { Logic = typeof(Roulette12GameLogic), Results = typeof(Roulette12ShowResults), Cam = typeof(Roulette12CloseCam), Bets = typeof(Roulette12AllBets), Rotation = typeof(Roulette12BaseRotation), Balls = typeof(Roulette12BallSpeedManager), Pocket = typeof(Roulette12BallCollisionForce), Numbers = 13, Clips = "Roulette12", Regions = Roulette12Regions });
		}

		[Scene("SpecialRoulette12Timer")]
		static void Roulette12Timer()
		{
			RouletteTable(new Roulette { Logic = typeof(Roulette12TimerGameLogic), Results = typeof(Roulette12TimerShowResults), Cam = typeof(Roulette12TimerCloseCam), Bets = typeof(Roulette12TimerAllBets), Rotation = typeof(Roulette12TimerBaseRotation), Balls = typeof(Roulette12TimerBallSpeedManager), Pocket = typeof(Roulette12TimerBallCollisionForce), Numbers = 13, Clips = "Roulette12", Timer = true, Regions = Roulette12Regions });
		}

		// Sets a field the Inspector would have set, if the component has it (the variants name a few fields alike).
		static void Set(object o, string field, object value)
		{
			FieldInfo f = o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f != null) f.SetValue(o, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
		}

		static UnityAction Call(object o, string method) { return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), o, method); }

		static void RouletteTable(Roulette r)
		{
			Transform cam = Obj("Main Camera", null, typeof(Camera)).Tagged("MainCamera").transform;
			cam.position = new Vector3(0f, 5f, -5f);
			GameObject logicObj = Obj("GameLogic", null, typeof(AudioSource), r.Cam, r.Results).Tagged("GameController");
			Set(logicObj.GetComponent(r.Cam), "camPosition", cam);
			Component logic = logicObj.AddComponent(r.Logic);
			Transform canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;

			GameObject other = Obj("OtherScript", null, typeof(BingoAtlas));
			Set(other.GetComponent<BingoAtlas>(), "Textures", new Texture[] { new Texture2D(1, 1) { name = "refresh" }, new Texture2D(1, 1) { name = "refresh2" } });
			Set(logic, "otherScript", other);

			foreach (string l in new[] { "playerIDLabel", "balanceLabel", "totalBetLabel", "winLabel", "paidAmt", "previousResultsLabel", "hid", "TimerLabel" })
				Set(logic, l, Label(l, canvas));
			if (r.Timer) Obj("pink_circle", canvas, typeof(RectTransform), typeof(Image));

			Transform controls = Obj("Controls", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			string[] chips = { "AddChip2", "AddChip5", "AddChip10", "AddChip50", "AddChip100", "AddChip500", "AddChip1k", "AddChip3k" };
			string[] amounts = { "2", "5", "10", "50", "100", "500", "1000", "3000" };
			Button[] chipButtons = new Button[chips.Length];
			for (int i = 0; i < chips.Length; i++) chipButtons[i] = Btn("Chip" + amounts[i], controls, amounts[i], Call(logic, chips[i]));
			Set(logic, "betChips", chipButtons);
			if (!r.Timer) Set(logic, "spinButton", Btn("Spin", controls, "Spin", Call(logic, "sendBetsInfo")).gameObject);
			Set(logic, "clearButton", Btn("Clear", controls, "Clear", Call(logic, "ClearAllBet")).gameObject);
			Set(logic, "doubleButton", Btn("Double", controls, "Double", Call(logic, "DoubleBet")).gameObject);
			Set(logic, "rebetButton", Btn("Rebet", controls, "Rebet", Call(logic, "Rebet")).gameObject);
			Set(logic, "RefreshButton", Btn("Refresh", canvas, "Refresh", Call(logic, "RefreshChips")).gameObject);
			Set(logic, "ButtonHistory", Btn("History", controls, "History", Call(logic, "ShowHistory")));
			Set(logic, "ButtonRules", Btn("Rules", controls, "Rules", Call(logic, "ShowRules")));
			Btn("Lobby", controls, "Lobby", Call(logic, "LevelSelect"));

			Transform history = Obj("HistoryWindow", canvas, typeof(RectTransform), typeof(Image)).transform;
			foreach (string l in new[] { "m_lNoLabel", "m_lHandIDLabel", "m_lBallPosLabel", "m_lPlayLabel", "m_lWonLabel" })
				Set(logic, l, Label(l.Substring(3), history));
			Btn("CloseHistory", history, "Close", Call(logic, "HideHistory"));
			GameObject rules = Obj("RulesWindow", canvas, typeof(RectTransform), typeof(Image));
			foreach (string l in new[] { "payoutforstraight", "payoutforsplit", "payoutforstreet", "payoutforcorner", "payoutfordozen", "payoutforevenodd", "payoutforsix", "payoutforzerofivebets" })
				if (r.Logic.GetField(l) != null) Set(logic, l, Label(l.Substring(9), rules.transform));
			Btn("CloseRules", rules.transform, "Close", Call(logic, "HideRules"));
			Set(logic, "m_gRulesWindow", rules);
			GameObject alertBox = Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image));
			Set(logic, "alert", Label("AlertTitle", alertBox.transform));
			Label("AlertMsg", alertBox.transform);

			GameObject chip = Obj("Chip", null, typeof(RectTransform), typeof(Image));
			Label("Amount", chip.transform);
			Set(logic, r.Timer ? "ChipObj" : "chipPlacedPrefab", Prefab(chip).transform);

			// The table: straight numbers (also ShowResults' numParent, child i = number i) and one region of each other bet.
			Transform table = Obj("BetRegion", null).Tagged("BetRegion").transform;
			Transform numbers = Obj("Numbers", table).transform;
			for (int n = 0; n < r.Numbers; n++) BetRegion(r, numbers, n.ToString(), 1, new Vector3(n * 0.5f, 0f, 3f), 2, 500);
			for (int i = 0; i < r.Regions.Length; i++)
			{
				object[] d = r.Regions[i];
				BetRegion(r, Obj((string)d[0], table).transform, d[2].ToString(), (int)d[1], new Vector3(i * 0.8f, 0f, 4f), (int)d[3], (int)d[4]);
			}
			Component results = logicObj.GetComponent(r.Results);
			Set(results, "numParent", numbers);
			Set(results, "resultsLabel", Label("Result", canvas));
			Set(results, "resultsAnim", Prefab(Obj("ResultMarker", null)).transform);

			RouletteWheel(r, logic, cam);
		}

		static void BetRegion(Roulette r, Transform parent, string position, int type, Vector3 at, int min, int max)
		{
			GameObject g = Obj(position, parent, typeof(BoxCollider), r.Bets);
			g.transform.position = at;
			Component bets = g.GetComponent(r.Bets);
			Set(bets, "betType", type);
			Set(bets, "minBetLimit", min);
			Set(bets, "maxBetLimit", max);
			if (r.Bets.GetMethod("OnPointerClick") != null) return;
			RightClick rc = g.AddComponent<RightClick>();
			rc.rightClick = new UnityEvent();
			rc.rightClick.Bind(Call(bets, "RCRemoveBet"));
		}

		// The wheel: a turning base (BaseRotation, its trigger just under the pockets) carrying the pockets on a ring,
		// "Object004" in the middle, and the ball (tag Player) on the ball manager's body, circling above the pockets.
		static void RouletteWheel(Roulette r, Component logic, Transform cam)
		{
			Transform wheel = Obj("Wheel", null).transform;
			Obj("Object004", wheel);
			GameObject baseWheel = Obj("BaseWheel", wheel, typeof(BoxCollider), r.Rotation);
			BoxCollider floor = baseWheel.GetComponent<BoxCollider>();
			floor.isTrigger = true;
			floor.size = new Vector3(2.6f, 0.1f, 2.6f);
			floor.center = new Vector3(0f, -0.05f, 0f);
			Set(baseWheel.GetComponent(r.Rotation), "speed", 30f);
			Set(logic, "innerWheel", baseWheel.GetComponent(r.Rotation));
			Set(logic, "baseWheel", baseWheel.GetComponent(r.Rotation));
			Transform pockets = Obj("Pockets", baseWheel.transform).transform;
			for (int n = 0; n < r.Numbers; n++)
			{
				GameObject p = Obj(n.ToString(), pockets, typeof(BoxCollider));
				p.GetComponent<BoxCollider>().isTrigger = true;
				p.GetComponent<BoxCollider>().size = new Vector3(0.25f, 0.25f, 0.25f);
				float a = 2f * Mathf.PI * n / r.Numbers;
				p.transform.position = new Vector3(Mathf.Cos(a), 0.1f, Mathf.Sin(a));
			}

			GameObject manager = Obj("BallManager", wheel, typeof(Rigidbody), r.Balls);
			manager.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			Rigidbody body = manager.GetComponent<Rigidbody>();
			body.useGravity = false;
			body.isKinematic = true;
			GameObject ball = Obj("Ball", manager.transform, typeof(Rigidbody), typeof(SphereCollider)).Tagged("Player");
			ball.transform.position = new Vector3(1f, 0.4f, 0f);
			ball.transform.localScale = new Vector3(16f, 16f, 16f);
			ball.GetComponent<Rigidbody>().isKinematic = true;
			Set(logic, "ballPosition", ball.transform);
			Component balls = manager.GetComponent(r.Balls);
			foreach (string f in new[] { "bIsSpAm18Roulette", "bIsSpAmTimerRoulette", "bIsSpRoulette12" }) Set(balls, f, true);
			Set(balls, "_ball", ball.transform);
			Set(balls, "_basePos", pockets.GetChild(0));
			Set(balls, "innerWheel", pockets);
			Set(balls, "middle", wheel);
			Set(logic.GetComponent(r.Cam), "targetPos", pockets.GetChild(0));
			// The pockets' scripts find the ball and its manager in Awake, so they come after the ball.
			for (int n = 0; n < r.Numbers; n++) pockets.GetChild(n).gameObject.AddComponent(r.Pocket);
		}
	}
}
