/*
 * Checks behaviour attached to particular scenes by entering them through Play, driving the host's
 * hover, key, touch and drag commands, and then inspecting the live GameObjects. Get finds an
 * object by name and returns one component, so assertions read animator flags, image colours,
 * camera rects and transforms rather than printed text. PinchAndPan is shared by the two scenes
 * that zoom and pan their main camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// The components that only a scene attaches, each driven from the host's input in its scene.
	public class SceneComponentTests
	{
		/// <summary>
		/// GameObject.Find returns null for a missing or inactive object, so Get then throws
		/// NullReferenceException rather than failing an assertion.
		/// </summary>
		static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

		[Fact]
		public void HoveringTheLobbysTopButtonsSetsTheirAnimatorsPointerEnter()
		{
			using (Play p = new Play())
			{
				p.Login();
				p.Do("hover BtnTop");
				Assert.True(Get<Animator>("BtnTop").GetBool("PointerEnter"));
				// Unhovering the first button clears its flag, and hovering the second sets only
				// that one.
				p.Do("unhover BtnTop", "hover BtnTop1");
				Assert.False(Get<Animator>("BtnTop").GetBool("PointerEnter"));
				Assert.True(Get<Animator>("BtnTop1").GetBool("PointerEnter"));
			}
		}

		[Fact]
		public void HoveringEvenLightsTheEvenNumbersAndTintsTheButton()
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", "LUCKY 36");
				Assert.Contains("highlighted: EVEN", p.Do("hover EVEN"));
				// Even straights are lit at half alpha: 2 is lit, 7 stays clear.
				Assert.Equal(0.5f, Get<Image>("Straight2").color.a);
				Assert.Equal(0f, Get<Image>("Straight7").color.a);
				// The button takes its own hoverColor and goes back to white on unhover.
				Assert.Equal(Get<ButtonScript>("EVEN").hoverColor, Get<Image>("EVEN").color);
				p.Do("unhover EVEN");
				Assert.Equal(0f, Get<Image>("Straight2").color.a);
				Assert.Equal(Color.white, Get<Image>("EVEN").color);
			}
		}

		[Fact]
		public void TheRouletteLaysOutItsCameraTableAndWheelForTheScreensAspect()
		{
			using (Play p = new Play())
			{
				// The host prints the 4:3 aspect and its ratio on entry; the camera rect, table
				// height and wheel scale below are what the scene sets for it.
				Assert.Contains("4:3 1.4150944", p.Enter("WheelGames", "LUCKY 36"));
				Assert.Equal(new Rect(0.29f, 0.485f, 0.43f, 0.42f), Get<Camera>("RouletteCamera").rect);
				Assert.Equal(-3.14f, GameObject.Find("BetRegion").transform.position.y);
				Assert.Equal(Vector3.one * 1.12f, GameObject.Find("WheelArt").transform.localScale);
			}
		}

		[Fact]
		public void TabAndShiftTabMoveTheSelectionDownAndUp()
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", "LUCKY 36");
				// Tab from the start reaches Chip2 and two more reach Chip10, so Chip5 lies
				// between them and Shift+Tab steps back to it.
				p.Do("key Tab");
				Assert.Equal("Chip2", EventSystem.current.currentSelectedGameObject.name);
				p.Do("key Tab", "key Tab");
				Assert.Equal("Chip10", EventSystem.current.currentSelectedGameObject.name);
				p.Do("key LeftShift+Tab");
				Assert.Equal("Chip5", EventSystem.current.currentSelectedGameObject.name);
			}
		}

		[Fact]
		public void TestCodesKeysCopyTheSpriteAndCycleTheAnimatorControllers()
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", "LUCKY 36");
				// Each key is followed by a frame wait before checking. After Y, the next U copies
				// BoardGlow and the controller reads Spin.
				p.Do("key U", "wait 0.1");
				Assert.Equal("Board", Get<Image>("TestCode").sprite.name);
				p.Do("key Y", "wait 0.1", "key U", "wait 0.1");
				Assert.Equal("BoardGlow", Get<Image>("TestCode").sprite.name);
				Assert.Equal("Spin", Get<Animator>("TestCode").runtimeAnimatorController.name);
			}
		}

		// The Roulette 18 scenes keep the camera's height between 2 and 2.75 below.
		[Theory]
		[InlineData("SPECIAL LUCKY 36", -0.1f)]
		[InlineData("SPECIAL LUCKY 18", -2f)]
		public void DraggingTheTablePansTheUICameraWithinTheScenesBounds(string tile, float y)
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", tile);
				// The same 30 by 10 drag gives x -0.3 in both scenes; only y depends on the
				// scene's bounds, compared to three decimals.
				p.Do("touch 100 100 to 130 110 on BetRegion");
				Vector3 at = GameObject.Find("m_CUICamera").transform.position;
				Assert.Equal(-0.3f, at.x, 3);
				Assert.Equal(y, at.y, 3);
			}
		}

		[Fact]
		public void DraggingTheSicBoItemDropsItIntoTheEmptySlot()
		{
			using (Play p = new Play())
			{
				p.Enter("CubeGames", "SicBo Timer");
				// Dropping Item on Slot2 reparents it there.
				p.Do("drag Item Slot2");
				Assert.Equal("Slot2", GameObject.Find("Item").transform.parent.name);
			}
		}

		// Pinches the scene's main camera in to the smallest size, then pans it with one finger.
		static void PinchAndPan(Play p)
		{
			Camera cam = Camera.main;
			// Two touches spread from (100,100)-(200,200) to (50,50)-(250,250), shrinking the
			// orthographic size to its floor of 0.5.
			p.Do("touch 100 100 200 200 to 50 50 250 250");
			Assert.Equal(0.5f, cam.orthographicSize);
			// A one-finger drag up and to the right moves the camera to negative x and y, opposite
			// the finger.
			p.Do("touch 100 100 to 300 200");
			Assert.True(cam.transform.position.x < 0f && cam.transform.position.y < 0f);
		}

		[Fact]
		public void PinchingTheWheelOfRichesZoomsAndOneFingerPans()
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", "WHEEL OF RICHES");
				PinchAndPan(p);
			}
		}

		[Fact]
		public void PinchingTheDiceColorTableZoomsAndOneFingerPans()
		{
			using (Play p = new Play())
			{
				p.Enter("CubeGames", "Dice Color");
				PinchAndPan(p);
			}
		}

		[Fact]
		public void TheWheelOfRichesTitlePulsesAndThePocketsTickPastThePointer()
		{
			using (Play p = new Play())
			{
				p.Enter("WheelGames", "WHEEL OF RICHES");
				// The title is already scaled above 1 on entry.
				Assert.True(GameObject.Find("Title").transform.localScale.x > 1f);
				p.Do("click Chip10", "click 7", "click Spin", "wait 1");
				// One second into the spin, at least one AudioSource under Wheel is playing.
				Assert.Contains(GameObject.Find("Wheel").GetComponentsInChildren<AudioSource>(), a => a.isPlaying);
			}
		}
	}
}
