// Stand-in for the Unity engine's player loop: messages, lifecycle, coroutines, Destroy, Instantiate, Find and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static TextWriter Out = Console.Out;
		internal static bool building;
		internal static string sceneName = "";
		static string pendingScene;
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f;
		internal static int frameCount;
		internal static bool quitRequested;
		internal static Action<string> openUrl = url => Debug.Log("Application.OpenURL: " + url);

		internal static void Reset()
		{
			foreach (GameObject g in objects.ToList()) DestroyNow(g);
			objects.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear();
			pendingScene = null; sceneName = ""; time = 0f; frameCount = 0; quitRequested = false;
			Input.Clear();
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		internal static void Register(GameObject g) { objects.Add(g); }

		internal static void MakePrefab(GameObject root)
		{
			foreach (GameObject g in root.transform.Walk(true)) { g.isPrefab = true; objects.Remove(g); }
		}

		// Lifecycle: Awake the first time an object is active, then OnEnable/OnDisable as its active and enabled state changes.
		internal static void Refresh(GameObject root)
		{
			if (building || root.isPrefab || root.destroyed) return;
			foreach (GameObject g in root.transform.Walk(true).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					if (c.destroyed || g.destroyed) continue;
					if (!c.awoken && g.activeInHierarchy)
					{
						c.awoken = true;
						Call(c, "Awake", null);
					}
					Behaviour b = c as Behaviour;
					if (b == null || !c.awoken) continue;
					bool now = b.isActiveAndEnabled;
					if (now == b.enabledState) continue;
					b.enabledState = now;
					Call(b, now ? "OnEnable" : "OnDisable", null);
					if (!g.activeInHierarchy && b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
				}
			}
		}
		internal static void Added(Component c) { Refresh(c.gameObject); }

		// Messages are found by name on the component's class and its bases, private ones included.
		static MethodInfo Find(Type t, string name, int args)
		{
			string key = t.FullName + "." + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
					list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && !m.IsAbstract && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				methods[key] = found = list.ToArray();
			}
			return found.FirstOrDefault(m => m.GetParameters().Length == args) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
		}

		internal static bool Has(Component c, string name) { return c is MonoBehaviour && Find(c.GetType(), name, 1) != null; }

		internal static object Call(Component c, string name, object[] args)
		{
			if (!(c is MonoBehaviour)) return null;
			MethodInfo m = Find(c.GetType(), name, args == null ? 0 : args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static void Send(GameObject g, string name, object[] args, bool broadcast)
		{
			foreach (GameObject o in broadcast ? g.transform.Walk(false).ToList() : new List<GameObject> { g })
				foreach (Component c in o.components.ToList())
					if (!c.destroyed) Call(c, name, args);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken && !b.destroyed)).ToList();
		}

		static void Broadcast(string name)
		{
			foreach (MonoBehaviour b in Running())
				if (!b.destroyed && b.isActiveAndEnabled && b.started) Call(b, name, null);
		}

		// Start for what became active since the last pass; it runs before any Update, so also before the input is read.
		internal static void Starts()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
		}

		// One frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, then the end of the frame.
		internal static void Step()
		{
			frameCount++;
			// Each frame here lasts exactly fixedDeltaTime and runs FixedUpdate once, unlike
			// Unity, where Time.deltaTime follows real frame time and a frame runs as many fixed
			// steps as elapsed time calls for, possibly none.
			deltaTime = fixedDeltaTime;
			time += deltaTime;
			Starts();
			Broadcast("FixedUpdate");
			Resume(true);
			Physics.Step();
			Broadcast("Update");
			Resume(false);
			Broadcast("LateUpdate");
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (d.Value <= time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keep).ToList()) DestroyNow(g);
				Build(name);
			}
		}

		internal static void Build(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			sceneName = name;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Refresh(g);
		}

		internal static void LoadScene(string name)
		{
			if (scenes.Any(s => s.Key == name)) pendingScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
		internal static void LoadScene(int index)
		{
			if (index >= 0 && index < scenes.Count) pendingScene = scenes[index].Key;
			else Debug.LogError("Scene with build index " + index + " couldn't be loaded.");
		}

		internal static void Destroy(Object o, float t)
		{
			if (ReferenceEquals(o, null)) return;
			doomed.Add(new KeyValuePair<Object, float>(o, time + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				// Destroying a Transform removes its whole GameObject in this stub; Unity refuses
				// and logs an error instead.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				Retire(c);
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (GameObject k in g.transform.Walk(true).ToList())
			{
				foreach (Component c in k.components.ToList()) Retire(c);
				k.destroyed = true;
				objects.Remove(k);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		static void Retire(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledState) { b.enabledState = false; Call(b, "OnDisable", null); }
			if (c.awoken) Call(c, "OnDestroy", null);
			if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			c.destroyed = true;
		}

		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject g in Live().Where(g => g.name == parts[0] && (!name.StartsWith("/") || g.transform.parent == null)))
				{
					Transform t = g.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal static IEnumerable<Object> FindObjectsOfType(Type t)
		{
			if (t == typeof(GameObject)) return Live().Where(g => g.activeInHierarchy).Cast<Object>();
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(c => t.IsInstanceOfType(c) && !c.destroyed)).Cast<Object>();
		}

		// Coroutines run to their first yield at once, then resume each frame after Update (or after FixedUpdate).
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			// On an inactive object this stub returns null silently, where Unity logs an error
			// that the coroutine couldn't be started.
			if (routine == null || !owner.gameObject.activeInHierarchy) return null;
			Coroutine c = new Coroutine(owner, routine, method);
			owner.coroutines.Add(c);
			routines.Add(c);
			c.Advance();
			return c;
		}

		internal static void Stopped(Coroutine c) { routines.Remove(c); c.owner.coroutines.Remove(c); }

		static void Resume(bool fixedStep)
		{
			foreach (Coroutine c in routines.ToList())
				if (!c.done && c.lastFrame != frameCount && c.Ready(fixedStep)) c.Advance();
		}

		// Instantiate copies a hierarchy with its serialized fields, and points references inside the copy at the copy.
		internal static Object Instantiate(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = original.Clone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			foreach (GameObject g in src.transform.Walk(true))
			{
				GameObject k = new GameObject(g.name, false) { tag = g.tag, layer = g.layer, activeSelfFlag = g.activeSelfFlag };
				if (g.transform is RectTransform) k.AddComponent(typeof(RectTransform));
				map[g] = k; map[g.transform] = k.transform;
				foreach (Component c in g.components.Skip(1).Where(c => !c.destroyed)) map[c] = k.AddComponentInternal(c.GetType());
				if (g != src) ((GameObject)map[g.transform.parent.gameObject]).transform.children.Add(k.transform);
				if (g != src) k.transform.parentT = ((GameObject)map[g.transform.parent.gameObject]).transform;
				made.Add(k);
			}
			foreach (KeyValuePair<Object, Object> p in map.ToList())
				if (p.Key is Component) Copy(p.Key, p.Value, p.Key.GetType(), map);
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			foreach (GameObject k in made) Register(k);
			if (parent != null) root.transform.SetParent(parent, position.HasValue);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			Refresh(root);
			return map[original];
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static void Copy(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) || (t.Assembly == typeof(Engine).Assembly && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))))
						f.SetValue(to, CloneValue(f.GetValue(from), map));
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return v;
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CloneValue(a.GetValue(i), map), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList a = (IList)v, b = (IList)Activator.CreateInstance(t);
				foreach (object e in a) b.Add(CloneValue(e, map));
				return b;
			}
			if (v is Events.UnityEventBase) return ((Events.UnityEventBase)v).CloneFor(map);
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace != null && !t.Namespace.StartsWith("System"))
			{
				object n = Activator.CreateInstance(t, true);
				Copy(v, n, t, map);
				return n;
			}
			// Other values, such as a Dictionary or an object of a class without [Serializable],
			// end up shared by reference between original and copy in this stub; Unity doesn't
			// serialize such fields, so its copy keeps what the component's own initializers give.
			return v;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string method;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int lastFrame = -1;
		float resumeAt;
		bool fixedWait;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method) { this.owner = owner; this.method = method; stack.Push(routine); }
		internal bool Holds(IEnumerator e) { return stack.Contains(e); }
		internal void Stop() { done = true; Engine.Stopped(this); }

		internal bool Ready(bool fixedStep)
		{
			if (fixedWait != fixedStep) return false;
			if (waitFor != null && !waitFor.done) return false;
			return Engine.time + 1E-05f >= resumeAt;
		}

		internal void Advance()
		{
			lastFrame = Engine.frameCount;
			fixedWait = false; waitFor = null; resumeAt = 0f;
			while (!done)
			{
				if (!owner || !owner.gameObject.activeInHierarchy) { Stop(); return; }
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) resumeAt = Engine.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForFixedUpdate) fixedWait = true;
				else if (y is Coroutine) waitFor = (Coroutine)y;
				return;
			}
		}
	}
}
