// Components that only a scene attached (no code creates them): layout, hover, zoom, pan and debug helpers, added to the
// scenes that their code or their family names.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		static readonly int[] Reds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

		// The European roulette's helpers: layout by aspect ratio, Tab navigation, the straight-number highlights that the
		// even/red/black/odd buttons light on hover, and the debug keys' picture.
		static void RouletteHelpers()
		{
			Transform canvas = GameObject.Find("Canvas").transform;
			Obj("RouletteCamera", null, typeof(Camera), typeof(RouletteCameraScript));
			Obj("WheelArt", null, typeof(SpriteRenderer), typeof(WheelScaleScript));
			canvas.Find("BetRegion").gameObject.AddComponent<RouletteScaleScript>();
			Obj("InputNavigator", null, typeof(InputNavigator));
			Transform chips = canvas.Find("Chips");
			for (int c = 0; c < chips.childCount; c++) chips.GetChild(c).localPosition = new Vector3(0f, -40f * c, 0f);
			Transform straight = Obj("1-Straight-Bets_sprite", canvas, typeof(RectTransform)).transform;
			for (int n = 0; n <= 36; n++)
			{
				Image i = Add<Image>("Straight" + n, straight);
				i.color = new Color(1f, 1f, 1f, 0f);
				i.gameObject.Tagged("StraightBet_Image").AddComponent<HoverImageScript>().numType = n == 0 ? HoverImageScript.NumType.NONE : (HoverImageScript.NumType)(1 + n % 2 * 2 + (Reds.Contains(n) ? 1 : 0));
			}
			string[] kinds = { "EVEN", "RED", "BLACK", "ODD" };
			for (int k = 0; k < kinds.Length; k++)
			{
				Button b = Btn(kinds[k], canvas, null, null);
				ButtonScript s = b.gameObject.AddComponent<ButtonScript>();
				Wheels.Set(s, "btnType", k + 1);
				s.sourceImage = b.GetComponent<Image>();
				s.hoverColor = new Color(1f, 0.9f, 0.5f);
				s.pressedColor = new Color(0.8f, 0.7f, 0.3f);
			}
			GameObject test = Obj("TestCode", canvas, typeof(RectTransform), typeof(Image), typeof(SpriteRenderer), typeof(Animator));
			test.GetComponent<Image>().sprite = Art("Board");
			test.GetComponent<SpriteRenderer>().sprite = Art("BoardGlow");
			test.AddComponent<TestCode>().animControllerArray = new[] { "Spin", "Glow" }.Select(n => new RuntimeAnimatorController { name = n }).ToArray();
		}

		// The American roulette's pan and the red bet's hover event.
		static void SpAmHelpers()
		{
			PinchZoom();
			GameObject.Find("BetRegion").transform.Find("Others/1").gameObject.AddComponent<OnHoverEvent>().numTypes = OnHoverEvent.NumType.RED;
		}

		// The pan of the UI camera in the scenes PinchZoomNew names, run by a drag on the table.
		static void PinchZoom()
		{
			PinchZoomNew zoom = Obj("PinchZoom", null, typeof(PinchZoomNew)).GetComponent<PinchZoomNew>();
			zoom.m_gUICam = GameObject.Find("m_CUICamera");
			zoom.m_gWheelCam = GameObject.Find("CloseCam");
			zoom.m_gPanel = GameObject.Find("BetRegion");
			On(zoom.m_gPanel, EventTriggerType.Drag, zoom.CameraPostion);
		}

		// The main camera as the zoom scripts expect it: orthographic, size 1 at rest.
		static Camera Ortho()
		{
			Camera cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = 1f;
			return cam;
		}

		// Wheel of Riches: pinch zoom, the title's pulse and gradient, and a tick from each pocket that leaves the pointer.
		static void WheelHelpers(Transform title, Transform pointer, Transform[] pockets)
		{
			Ortho().gameObject.AddComponent<ZoomLatest>();
			title.gameObject.AddComponent<PingPongEffect>().maxScale = 1.1f;
			title.GetComponentInChildren<Text>().gameObject.AddComponent<Gradient>();
			pointer.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
			pointer.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			pointer.gameObject.AddComponent<WheelofRichesCursorDetection>();
			foreach (Transform p in pockets)
			{
				p.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
				p.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "tick" };
			}
		}

		// Dice Color: the table's pinch zoom and pan (ZoomOld, which sits beside DiceColorAllBets).
		static void DiceHelpers(Transform canvas)
		{
			Camera cam = Ortho();
			ZoomOld zoom = cam.gameObject.AddComponent<ZoomOld>();
			zoom.cam = cam;
			zoom.myCanvas = canvas.GetComponent<Canvas>();
		}

		// Sic Bo: two slots (InventorySlots, in SicBo's folder) and an item that a drag moves from one to the other.
		static void SicBoHelpers(Transform gc)
		{
			Transform slots = Obj("Slots", Obj("Inventory", gc, typeof(RectTransform)).transform, typeof(RectTransform)).transform;
			Transform first = Obj("Slot1", slots, typeof(RectTransform), typeof(Image), typeof(InventorySlots)).transform;
			Obj("Slot2", slots, typeof(RectTransform), typeof(Image), typeof(InventorySlots));
			Obj("Item", first, typeof(RectTransform), typeof(Image), typeof(CanvasGroup), typeof(LayoutElement), typeof(InventoryItemDragHandler));
		}

		// Bingo: the result textures' scroller and a per-table click script (neither has a caller; see README).
		static void BingoHelpers(Button[] tables)
		{
			AnimateTexture a = Obj("AnimateTexture", null, typeof(AnimateTexture)).GetComponent<AnimateTexture>();
			GameObject[] results = Enumerable.Range(1, 5).Select(i => Obj("Result" + i, null, typeof(MeshRenderer))).ToArray();
			a.Result1 = results[0]; a.Result2 = results[1]; a.Result3 = results[2]; a.Result4 = results[3]; a.Result5 = results[4];
			a.textures = Enumerable.Range(0, 30).Select(i => (Texture)new Texture2D { name = i.ToString() }).ToArray();
			for (int t = 0; t < tables.Length; t++) tables[t].gameObject.AddComponent<BingoAllBets>().table = t + 1;
		}
	}
}
