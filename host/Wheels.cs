// The host's roulette helpers: what every roulette-like scene held (wheel with pockets and ball, bet table, result
// strip, game panel), built for a given pocket count and the game's own script classes.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static class Wheels
	{
		// The script classes of one roulette game (ER, ERTimer, SpAm...), as its scene held them.
		public class Kit
		{
			public Type Logic, Rotation, Speed, Pocket, Cam, Results, Bets;
			public int Numbers = 37;
			public float BallScale = 0.4f; // the ball's local scale that the ball manager sets
			public bool Timer;
		}

		// An inspector value: sets the field if the class has it.
		public static void Set(object c, string field, object value)
		{
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) f.SetValue(c, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
		}

		// The inspector's references: each empty public field takes the scene object (or its component) of the same name.
		public static void Inspect(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				GameObject g = Engine.Live().FirstOrDefault(o => o.name == f.Name);
				if (g == null) continue;
				if (f.FieldType == typeof(GameObject)) f.SetValue(c, g);
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, g.GetComponent(f.FieldType));
			}
		}

		// A scene binding of a button to the named method of a script.
		public static UnityAction Call(object target, string method)
		{
			return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
		}

		// The wheel: a trigger disc (the rotation script) whose children are the pockets "0".."n-1" (trigger columns with
		// the pocket script) on a ring of radius 1; the centre "Object004"; the ball (tag Player, on a track 0.3 above
		// the pockets) under the ball manager. The ball falls when released and the pocket it is sent to catches it.
		public static Component Wheel(Kit k, out Transform ball, out Transform pockets)
		{
			GameObject wheel = Obj("Wheel", null, k.Rotation, typeof(BoxCollider));
			BoxCollider disc = wheel.GetComponent<BoxCollider>();
			disc.isTrigger = true; disc.size = new Vector3(3f, 0.1f, 3f);
			Set(wheel.GetComponent(k.Rotation), "speed", 10f);
			pockets = wheel.transform;
			for (int i = 0; i < k.Numbers; i++)
			{
				GameObject p = Obj(i.ToString(), pockets, typeof(BoxCollider));
				if (k.Pocket != null) p.AddComponent(k.Pocket);
				float a = i * 2f * Mathf.PI / k.Numbers;
				p.transform.localPosition = new Vector3(Mathf.Cos(a), 0f, Mathf.Sin(a));
				BoxCollider c = p.GetComponent<BoxCollider>();
				c.isTrigger = true; c.size = new Vector3(0.15f, 100f, 0.15f); c.center = new Vector3(0f, -49.95f, 0f);
			}
			Transform middle = Obj("Object004", null).transform;
			GameObject manager = Obj("BallManager", null, typeof(Rigidbody));
			Rigidbody mr = manager.GetComponent<Rigidbody>();
			mr.isKinematic = true; mr.useGravity = false;
			manager.transform.localScale = Vector3.one * (0.4f / k.BallScale);
			GameObject b = Obj("Ball", manager.transform, typeof(Rigidbody), typeof(SphereCollider)).Tagged("Player");
			b.transform.localPosition = new Vector3(1f, 0.3f, 0f) * (k.BallScale / 0.4f);
			b.transform.localScale = Vector3.one * k.BallScale;
			b.GetComponent<Rigidbody>().isKinematic = true;
			b.GetComponent<Rigidbody>().drag = 5f;
			ball = b.transform;
			Component speed = manager.AddComponent(k.Speed);
			Set(speed, "innerWheel", pockets); Set(speed, "_ball", ball); Set(speed, "_basePos", pockets.GetChild(0));
			Set(speed, "middle", middle); Set(speed, "bIsSpAmRoulette", true);
			return wheel.GetComponent(k.Rotation);
		}

		// The bet table "BetRegion": "Numbers" holds the straight regions "0".."n-1" in order (ShowResults' numParent),
		// then one region per (group, position, bet type); each region is a collider with the AllBets script, and a
		// ClickEventHandler whose right click removes the bet where the script has no pointer handler of its own.
		public static Transform Table(Transform parent, Kit k, params object[] others)
		{
			Transform table = Obj("BetRegion", parent, typeof(RectTransform)).Tagged("BetRegion").transform;
			Transform numbers = Obj("Numbers", table, typeof(RectTransform)).transform;
			for (int i = 0; i < k.Numbers; i++) Region(numbers, i.ToString(), k.Bets, 1);
			for (int i = 0; i + 2 < others.Length; i += 3)
			{
				Transform g = table.Find((string)others[i]) ?? Obj((string)others[i], table, typeof(RectTransform)).transform;
				Region(g, (string)others[i + 1], k.Bets, (int)others[i + 2]);
			}
			return numbers;
		}

		static void Region(Transform parent, string pos, Type bets, int type)
		{
			GameObject r = Obj(pos, parent, typeof(BoxCollider));
			Component b = r.AddComponent(bets);
			Set(b, "betType", type); Set(b, "minBetLimit", 2); Set(b, "maxBetLimit", type == 1 ? 1000 : 5000);
			if (b is IPointerClickHandler) return; // the script takes its own right click
			ClickEventHandler rc = r.AddComponent<ClickEventHandler>();
			rc.rightClick = new UnityEvent();
			rc.rightClick.Bind(Call(b, "RCRemoveBet"));
		}

		// A whole roulette scene: the GameLogic (tag GameController) with its close camera and ShowResults, the wheel and ball, the
		// table, the result strip, and the panel of labels, chips, buttons and windows each logic binds.
		public static Component Roulette(Kit k, params object[] others)
		{
			Transform canvas = Scenes.Canvas();
			GameObject gl = Obj("GameLogic", null, typeof(AudioSource)).Tagged("GameController");
			Component logic = gl.AddComponent(k.Logic);
			Transform numbers = Table(canvas, k, others), ball, pockets;
			Component wheel = Wheel(k, out ball, out pockets);
			Component cam = gl.AddComponent(k.Cam);
			Set(cam, "camPosition", Obj("CloseCam", null, typeof(Camera)).transform);
			Set(logic, "innerWheel", wheel); Set(logic, "baseWheel", wheel); Set(logic, "ballPosition", ball);
			Component sr = gl.AddComponent(k.Results);
			Set(sr, "numParent", numbers);
			Set(sr, "resultsAnim", Prefab(Obj("ResultMarker", null, typeof(RectTransform))).transform);
			Set(sr, "resultsLabel", Label("resultsLabel", canvas));
			GameObject chip = Obj("ChipObj", null, typeof(RectTransform));
			Label("Text", chip.transform);
			Set(logic, "ChipObj", Prefab(chip).transform); Set(logic, "chipPlacedPrefab", chip.transform);
			GameObject atlas = Obj("Atlas", null, typeof(BingoAtlas));
			Set(atlas.GetComponent<BingoAtlas>(), "Textures", new[] { Scenes.Tex("refresh"), Scenes.Tex("refresh2") });
			Set(logic, "otherScript", atlas);
			Obj("m_CUICamera", null, typeof(Camera));
			foreach (string l in new[] { "playerIDLabel", "balanceLabel", "totalBetLabel", "winLabel", "paidAmt", "previousResultsLabel", "hid", "ReloginLabel", "alert" })
				Label(l, canvas);
			if (k.Timer) { Label("TimerLabel", canvas); Add<Image>("pink_circle", canvas); }
			else Btn("spinButton", canvas, "Spin", Call(logic, "sendBetsInfo"));
			Transform chips = Obj("Chips", canvas, typeof(RectTransform)).Tagged("Disable").transform;
			string[] amounts = { "2", "5", "10", "50", "100", "500", "1k", "3k" };
			Set(logic, "betChips", amounts.Select(a => Btn("Chip" + a, chips, a, Call(logic, "AddChip" + a))).ToArray());
			Btn("clearButton", canvas, "Clear", Call(logic, "ClearAllBet"));
			Btn("doubleButton", canvas, "Double", Call(logic, "DoubleBet"));
			Btn("rebetButton", canvas, "Rebet", Call(logic, "Rebet"));
			Btn("RefreshButton", canvas, "Refresh", Call(logic, "RefreshChips"));
			Btn("ButtonHistory", canvas, "History", Call(logic, "ShowHistory"));
			Btn("ButtonRules", canvas, "Rules", Call(logic, "ShowRules"));
			Btn("Back", canvas, "Lobby", Call(logic, "LevelSelect"));
			Transform history = Obj("HistoryWindow", canvas, typeof(RectTransform)).transform;
			foreach (string l in new[] { "m_lNoLabel", "m_lHandIDLabel", "m_lBallPosLabel", "m_lPlayLabel", "m_lWonLabel" }) Label(l, history);
			Btn("CloseHistory", history, "Close history", Call(logic, "HideHistory"));
			Transform rules = Obj("m_gRulesWindow", canvas, typeof(RectTransform)).transform;
			foreach (string l in new[] { "straight", "split", "street", "corner", "dozen", "evenodd", "six", "zerofivebets" }) Label("payoutfor" + l, rules);
			Btn("CloseRules", rules, "Close rules", Call(logic, "HideRules"));
			Label("AlertMsg", Obj("AlertBox", canvas, typeof(RectTransform), typeof(Image)).transform);
			Inspect(logic);
			return logic;
		}
	}
}
