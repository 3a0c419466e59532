// The host's game loop: plays Unity's part for the scripts. It registers the scenes, runs the player loop and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// All scene and object state lives in the static Engine, so Game only drives it: Start resets
	/// that state, and a second Game in the same process would share and reset it.
	/// </summary>
	public class Game
	{
		public int ServerPort = 9933, HttpPort = 9934;
		/// <summary>
		/// Frame divides game time by Speed when pacing, so at 2 each 0.02 s frame gets 0.01 s of
		/// real time; it is read every frame and may change while running.
		/// </summary>
		public double Speed = 1;
		readonly TextWriter output;
		readonly System.Diagnostics.Stopwatch clock = new System.Diagnostics.Stopwatch();
		/// <summary>
		/// Game time simulated since Start, counted in fixedDeltaTime steps; Frame compares it with
		/// the real clock.
		/// </summary>
		double gameSeconds;
		/// <summary>
		/// Keys pressed by key and click commands, released by Frame right after the next
		/// Engine.Step, so each is down for exactly one frame.
		/// </summary>
		readonly List<KeyCode> held = new List<KeyCode>();

		public Game(TextWriter output) { this.output = output; }

		public bool Quit { get { return Engine.quitRequested; } }
		public string SceneName { get { return Engine.sceneName; } }

		/// <summary>
		/// Order matters: Reset empties the scene list before Scenes.Register fills it, the first
		/// registered scene is built before the clock starts, and the first Frame then runs Start
		/// and the first Update.
		/// </summary>
		public void Start()
		{
			Engine.Reset();
			Engine.Out = output;
			Engine.openUrl = url => Say("Application.OpenURL: " + url);
			Scenes.Register(this);
			Engine.Build(Engine.scenes[0].Key);
			clock.Restart();
			gameSeconds = 0;
			Frame();
		}

		public void Stop()
		{
			Engine.Reset();
		}

		void Say(string line) { lock (output) output.WriteLine(line); }

		// One frame, kept in step with the clock (Speed times faster than real time).
		public void Frame()
		{
			Engine.Step();
			foreach (KeyCode k in held) Input.Release(k);
			held.Clear();
			gameSeconds += Engine.fixedDeltaTime;
			// How far game time runs ahead of real time scaled by Speed: at Speed 1 with 1.00 s
			// simulated and 0.97 s elapsed, it sleeps 0.03 s.
			double ahead = gameSeconds / Speed - clock.Elapsed.TotalSeconds;
			// When more than a second behind, after a slow step or a pause between commands, game
			// time is reset to the clock instead of running frames without sleep until it catches
			// up.
			if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
			else if (ahead < -1) gameSeconds = clock.Elapsed.TotalSeconds * Speed;
		}

		public void Wait(double seconds)
		{
			// Runs whole frames until the seconds are covered; the 1e-6 slack absorbs float drift,
			// so with the default 0.02f step "wait 0.1" runs 5 frames, not 6. Zero or less runs
			// none, and a quit request stops early.
			for (double t = 0; t < seconds - 1e-6 && !Quit; t += Engine.fixedDeltaTime) Frame();
		}

		// A Text called "Text" shows under the name of what it labels.
		static string Name(Text t) { return t.name == "Text" && t.transform.parent != null ? t.transform.parent.name : t.name; }

		/// <summary>
		/// Keyed by the Text components, not their names, so two labels with the same name stay
		/// apart when Do compares this snapshot before and after a command.
		/// </summary>
		Dictionary<Text, string> Texts()
		{
			return UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled).ToDictionary(t => t, t => t.text);
		}

		// Runs one typed command, then a frame, and prints what changed or what was asked.
		public void Do(string line)
		{
			// Only the first space splits, so "click Pay table" keeps "Pay table" whole; arg is
			// trimmed again for extra spaces after the command word.
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			string arg = w.Length > 1 ? w[1].Trim() : "";
			Dictionary<Text, string> before = Texts();
			string scene = Engine.sceneName;
			// Start runs for objects activated since the last frame before the command acts, so a
			// script has set itself up before it gets a click or key.
			Engine.Starts();
			switch (w[0])
			{
				case "click": Click(arg, PointerEventData.InputButton.Left); break;
				case "rclick": Click(arg, PointerEventData.InputButton.Right); break;
				case "hover": Hover(arg, true); break;
				case "unhover": Hover(arg, false); break;
				case "type": Type(arg); break;
				case "key": Key(arg); break;
				case "drag": Drag(arg); break;
				case "touch": Touch(arg); break;
				case "join": Scenes.Join(arg); break;
				case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(arg); break;
				case "wait":
					double s;
					if (double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Wait(s);
					else Say("wait takes seconds");
					break;
				// show, scene, quit and unknown words return before Frame, so they take no game
				// time and print no changes.
				case "show":
					if (arg.Length > 0) { Show(arg); return; }
					foreach (KeyValuePair<Text, string> t in Texts()) Say(Name(t.Key) + ": " + t.Value);
					Say("buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(Label)));
					return;
				case "scene": Say("scene: " + Engine.sceneName); return;
				case "quit": Engine.quitRequested = true; return;
				default: Say("commands: click X, rclick X, hover X, unhover X, type X text, key KeyCode[+KeyCode], drag X Y, touch ..., join ROOM, load SCENE, wait seconds, show [X], scene, quit"); return;
			}
			// Other commands end with one frame (wait and touch run theirs first); then a scene
			// change and each Text that is new or changed are printed, while texts that vanished
			// are not.
			Frame();
			if (Engine.sceneName != scene) Say("scene: " + Engine.sceneName);
			string old;
			foreach (KeyValuePair<Text, string> t in Texts())
				if (!before.TryGetValue(t.Key, out old) || old != t.Value) Say(Name(t.Key) + ": " + t.Value);
		}

		// X is an object's name (or parent/name), or the visible label (text or picture) of a button.
		internal GameObject Target(string x)
		{
			List<GameObject> live = Engine.Live().Where(g => g.activeInHierarchy).ToList();
			// Inactive objects are never found. Order: a clickable object with that name, any
			// object with it, then parent/name; only then are Selectables matched by trimmed child
			// text, ignoring case, or a child Image's sprite name.
			GameObject named = live.FirstOrDefault(g => g.name == x && Clickable(g)) ?? live.FirstOrDefault(g => g.name == x)
				?? live.FirstOrDefault(g => g.transform.parent != null && g.transform.parent.name + "/" + g.name == x);
			if (named != null) return named;
			foreach (Selectable s in UnityEngine.Object.FindObjectsOfType<Selectable>())
			{
				Text t = s.GetComponentInChildren<Text>();
				Image i = s.GetComponentsInChildren<Image>().FirstOrDefault(m => m.sprite != null && m.sprite.name == x);
				if ((t != null && string.Equals(t.text.Trim(), x, StringComparison.OrdinalIgnoreCase)) || i != null) return s.gameObject;
			}
			Say("nothing called " + x + " here");
			return null;
		}

		// show X: what the screen shows of X and `show` doesn't; of a camera its rect and size; of the EventSystem the selection.
		void Show(string x)
		{
			if (x == "EventSystem") { GameObject s = EventSystem.current.currentSelectedGameObject; Say("selected: " + (s == null ? "none" : s.name)); return; }
			GameObject g = Target(x);
			if (g == null) return;
			Func<float[], string> n = v => "(" + string.Join(", ", v.Select(f => f.ToString("0.###", CultureInfo.InvariantCulture))) + ")";
			Transform t = g.transform;
			Graphic gr = g.GetComponent<Graphic>();
			Renderer r = g.GetComponent<Renderer>();
			// The picture is an Image's sprite, else a SpriteRenderer's sprite, else another
			// renderer's main texture; "shown" means neither a present Graphic nor a present
			// Renderer is disabled.
			UnityEngine.Object art = gr is Image ? ((Image)gr).sprite : r is SpriteRenderer ? ((SpriteRenderer)r).sprite : r != null ? r.material.mainTexture : null;
			Say(g.name + ": " + ((gr == null || gr.enabled) && (r == null || r.enabled) ? "shown" : "hidden") + ", picture " + (art == null ? "none" : art.name)
				+ (gr == null ? "" : ", colour " + gr.color) + ", parent " + (t.parent == null ? "none" : t.parent.name)
				+ ", position " + n(new[] { t.position.x, t.position.y, t.position.z }) + ", scale " + n(new[] { t.localScale.x, t.localScale.y, t.localScale.z }));
			Animator a = g.GetComponent<Animator>();
			if (a != null) Say("animator bools: " + string.Join(", ", a.parameters.Where(p => p.Value is bool).Select(p => p.Key + " " + p.Value).DefaultIfEmpty("none")));
			Camera c = g.GetComponent<Camera>();
			if (c != null) Say("camera: rect " + n(new[] { c.rect.x, c.rect.y, c.rect.width, c.rect.height }) + ", orthographic size " + c.orthographicSize.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Label used by show and hover: the trimmed child text if not blank, else the sprite of
		/// the last child Image that has one, else the object's name.
		/// </summary>
		static string Label(Selectable b)
		{
			Text t = b.GetComponentInChildren<Text>();
			Image i = b.GetComponentsInChildren<Image>().LastOrDefault(m => m.sprite != null);
			return t != null && t.text.Trim().Length > 0 ? t.text.Trim() : i != null ? i.sprite.name : b.name;
		}

		/// <summary>
		/// Clickable when any component takes UI events, is a Collider, or has an OnClick method
		/// with one or no argument; Target prefers such objects among equal names.
		/// </summary>
		static bool Clickable(GameObject g) { return g.GetComponents<Component>().Any(c => c is IEventSystemHandler || c is Collider || Engine.Has(c, "OnClick")); }

		// "click LeftShift+X" holds the keys for the click's frame.
		void Click(string x, PointerEventData.InputButton button)
		{
			KeyCode k;
			// Each part before a '+' that parses as a KeyCode, ignoring case, is pressed and held;
			// the first part that doesn't parse ends the loop and the rest, '+' included, is the
			// target.
			for (int i; (i = x.IndexOf('+')) > 0 && Enum.TryParse(x.Substring(0, i), true, out k); x = x.Substring(i + 1)) { Input.Press(k); held.Add(k); }
			GameObject g = Target(x);
			if (g == null) return;
			Input.mousePosition = Camera.main != null ? g.transform.position : Vector3.zero;
			Input.Button((int)button, true);
			PointerEventData data = new PointerEventData(EventSystem.current) { button = button, pointerPress = g };
			// NGUI sent OnClick to a collider (not a uGUI button) whatever uGUI handlers did; others get it where no handler took it.
			bool took = ExecuteEvents.ExecuteHierarchy(g, data, ExecuteEvents.pointerClickHandler) != null;
			// A left click on a Collider without a Button gets OnClick even when a pointer-click
			// handler took it; a right click never gets OnClick or the mouse messages.
			if (button == PointerEventData.InputButton.Left && (!took || (g.GetComponent<Collider>() != null && g.GetComponent<Button>() == null)))
			{
				g.SendMessage("OnClick");
				if (g.GetComponent<Collider>() != null) { g.SendMessage("OnMouseDown"); g.SendMessage("OnMouseUp"); g.SendMessage("OnMouseUpAsButton"); }
			}
		}

		void Hover(string x, bool enter)
		{
			GameObject g = Target(x);
			if (g == null) return;
			PointerEventData data = new PointerEventData(EventSystem.current) { pointerEnter = g };
			if (enter) ExecuteEvents.ExecuteHierarchy(g, data, ExecuteEvents.pointerEnterHandler);
			else ExecuteEvents.ExecuteHierarchy(g, data, ExecuteEvents.pointerExitHandler);
			// After the pointer event, OnHover(enter) goes to the object itself and, with a
			// Collider, OnMouseEnter or OnMouseExit; then every selectable now highlighted is
			// listed.
			g.SendMessage("OnHover", enter);
			if (g.GetComponent<Collider>() != null) g.SendMessage(enter ? "OnMouseEnter" : "OnMouseExit");
			Say("highlighted: " + string.Join(", ", Selectable.allSelectables.Where(s => s.highlighted).Select(Label)));
		}

		void Type(string arg)
		{
			// The first word names the field; the rest, spaces included, replaces its text, and
			// the echo masks it with one '*' per character when the field's name contains
			// "password" in any case.
			string[] p = arg.Split(new[] { ' ' }, 2);
			GameObject g = Target(p[0]);
			InputField f = g == null ? null : g.GetComponent<InputField>();
			if (f == null) { Say(p[0] + " takes no typing"); return; }
			f.text = p.Length > 1 ? p[1] : "";
			Say(f.name + " = " + (f.name.ToLower().Contains("password") ? new string('*', f.text.Length) : f.text));
		}

		void Key(string arg)
		{
			foreach (string k in arg.Split('+'))
			{
				KeyCode code;
				// An unknown key stops here, but keys before it stay pressed and held, and Do
				// still runs its frame.
				if (!Enum.TryParse(k.Trim(), true, out code)) { Say("no key " + k); return; }
				Input.Press(code);
				held.Add(code);
			}
		}

		void Drag(string arg)
		{
			// Names are split at single spaces, so neither may contain one; begin, drag, drop on
			// the target and end all run with no frame between them.
			string[] p = arg.Split(' ');
			GameObject from = Target(p[0]), to = p.Length > 1 ? Target(p[1]) : null;
			if (from == null || to == null) return;
			PointerEventData data = new PointerEventData(EventSystem.current) { pointerDrag = from };
			ExecuteEvents.ExecuteHierarchy(from, data, ExecuteEvents.beginDragHandler);
			ExecuteEvents.ExecuteHierarchy(from, data, ExecuteEvents.dragHandler);
			ExecuteEvents.ExecuteHierarchy(to, data, ExecuteEvents.dropHandler);
			ExecuteEvents.ExecuteHierarchy(from, data, ExecuteEvents.endDragHandler);
		}

		// touch X1 Y1 [X2 Y2] [to X1 Y1 [X2 Y2]] [on X]: fingers go down, then move to the second positions and lift;
		// the object X under the first finger gets the drag events Unity's input module sends for it.
		void Touch(string arg)
		{
			// The " on " split comes first, so the target may contain spaces; without it under
			// stays null.
			string[] on = arg.Split(new[] { " on " }, StringSplitOptions.None);
			GameObject under = on.Length > 1 ? Target(on[1].Trim()) : null;
			PointerEventData data = new PointerEventData(EventSystem.current) { pointerDrag = under };
			string[] parts = on[0].Split(new[] { " to " }, StringSplitOptions.None);
			Func<string, List<Vector2>> points = s =>
			{
				// Invariant culture; a word that isn't a number throws, and an odd count drops the
				// last number, so "10 20 30" gives one finger at (10, 20).
				float[] n = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
				return Enumerable.Range(0, n.Length / 2).Select(i => new Vector2(n[2 * i], n[2 * i + 1])).ToList();
			};
			List<Vector2> start = points(parts[0]);
			Input.touchList = start.Select((p, i) => new UnityEngine.Touch { fingerId = i, position = p, phase = TouchPhase.Began }).ToList();
			Frame();
			if (parts.Length > 1)
			{
				List<Vector2> end = points(parts[1]);
				// Moved touches pair with start points by index, so the "to" list may not have
				// more fingers than the start; delta is the first finger's move, e.g. 100 0 to 150
				// 20 gives (50, 20).
				Input.touchList = end.Select((p, i) => new UnityEngine.Touch { fingerId = i, position = p, deltaPosition = p - start[i], phase = TouchPhase.Moved }).ToList();
				data.delta = end[0] - start[0];
				ExecuteEvents.ExecuteHierarchy(under, data, ExecuteEvents.beginDragHandler);
				ExecuteEvents.ExecuteHierarchy(under, data, ExecuteEvents.dragHandler);
				Frame();
				ExecuteEvents.ExecuteHierarchy(under, data, ExecuteEvents.endDragHandler);
			}
			// The touches stay in touchList marked Ended with no movement, so Do's following frame
			// sees the fingers lift.
			Input.touchList = Input.touchList.Select(t => { t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero; return t; }).ToList();
		}
	}
}
