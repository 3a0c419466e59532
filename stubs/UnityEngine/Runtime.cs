// Stand-in for the Unity engine's static services: Time, Input, Application, Screen, Resources, Random, Debug, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		/// <summary>
		/// Returns the unsmoothed deltaTime in this stub, unlike Unity, where smoothDeltaTime is a
		/// smoothed average of recent frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return Engine.deltaTime; } }
		public static float fixedDeltaTime { get { return Engine.fixedDeltaTime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly bool[] buttonsDown = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition { get; internal set; }

		internal static void Clear()
		{
			held.Clear(); down.Clear(); up.Clear(); axes.Clear(); touchList.Clear();
			for (int i = 0; i < 3; i++) buttonsDown[i] = false;
		}
		internal static void Press(KeyCode k) { held.Add(k); down.Add(k); }
		internal static void Release(KeyCode k) { held.Remove(k); up.Add(k); }
		internal static void Button(int b, bool pressed) { if (pressed) buttonsDown[b] = true; }
		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			for (int i = 0; i < 3; i++) buttonsDown[i] = false;
			touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToList();
		}

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return buttonsDown[b]; }
		/// <summary>
		/// An axis name that was never set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis not set up in the input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
	}

	public static class Application
	{
		[Obsolete] public static string loadedLevelName { get { return Engine.sceneName; } }
		[Obsolete] public static void LoadLevel(string name) { Engine.LoadScene(name); }
		[Obsolete] public static void LoadLevel(int index) { Engine.LoadScene(index); }
		/// <summary>
		/// Always false in this stub, unlike Unity, which reports true while running inside the
		/// editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		/// <summary>
		/// Sets the engine's quit flag and also writes a log line, which Unity's Quit does not do.
		/// </summary>
		public static void Quit() { Engine.quitRequested = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Engine.openUrl(url); }
	}

	public static class Security
	{
		/// <summary>
		/// Always returns true without contacting the host, unlike Unity, which tries to fetch the
		/// socket policy and reports whether that worked.
		/// </summary>
		public static bool PrefetchSocketPolicy(string ip, int port, int timeout) { return true; }
	}

	public struct Resolution { public int width, height; }

	public static class Screen
	{
		static Resolution current = new Resolution { width = 1280, height = 720 };
		public static int width { get { return current.width; } }
		public static int height { get { return current.height; } }
		public static Resolution currentResolution { get { return current; } }
		/// <summary>
		/// The fullscreen argument is ignored here; only the stored width and height change.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { current.width = w; current.height = h; }
	}

	// Art and audio are blank: Resources answers with blank assets named after a list file per Resources folder.
	public static class Resources
	{
		internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		static IEnumerable<string> Names(string path)
		{
			string file = Path.Combine(folder, path + ".txt");
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0) : Enumerable.Empty<string>();
		}

		static Object Make(Type t, string name)
		{
			if (t == typeof(Object) || t == typeof(Texture)) t = typeof(Texture2D);
			Object o = t == typeof(GameObject) ? new GameObject(name, false) : (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		public static Object Load(string path, Type t)
		{
			string dir = Path.GetDirectoryName(path), name = Path.GetFileName(path);
			return Names(dir).Contains(name) ? Make(t, name) : null;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object[] LoadAll(string path, Type t) { return Names(path).Select(n => Make(t, n)).ToArray(); }
		public static T[] LoadAll<T>(string path) where T : Object { return Names(path).Select(n => (T)Make(typeof(T), n)).ToArray(); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Debug
	{
		static void Write(string line) { lock (Engine.Out) Engine.Out.WriteLine(line); }
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
			Write(e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : ""));
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which renders the label.
		/// </summary>
		public static void Label(Rect r, string text) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.LoadScene(name); }
	}
}
