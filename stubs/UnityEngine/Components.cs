// Stand-in for the Unity engine's cameras, renderers, art, audio and animation: blank placeholders that keep their names and values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D() { }
		/// <summary>
		/// Gives w*h clear colours, and SetPixels keeps nothing, in this stub; Unity returns and
		/// stores the texture's real pixels.
		/// </summary>
		public Color[] GetPixels(int x, int y, int w, int h) { return new Color[w * h]; }
		public void SetPixels(Color[] colors) { }
		public void Apply() { }
	}

	[Obsolete] public class MovieTexture : Texture { public bool loop; public void Play() { } public void Stop() { } }

	public class Sprite : Object
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f), textureRect = new Rect(0f, 0f, 1f, 1f);
		public Texture2D texture = new Texture2D();
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, textureRect = rect, name = texture == null ? "" : texture.name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Material source) { if (source != null) { mainTexture = source.mainTexture; color = source.color; foreach (KeyValuePair<string, Vector2> o in source.offsets) offsets[o.Key] = o.Value; } }
		internal override Object Clone() { return new Material(this); }
		internal Material() { }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material[] mats = { new Material() };
		/// <summary>
		/// Returns the shared first material in this stub; Unity's Renderer.material gives the
		/// renderer its own copy on first access.
		/// </summary>
		public Material material { get { return mats[0]; } }
		public Material[] materials { get { return mats; } }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		/// <summary>
		/// Always 1 second and hash 0 in this stub; Unity reports the current state's real length
		/// and name hash.
		/// </summary>
		public float length { get { return 1f; } }
		public int shortNameHash { get { return 0; } }
	}

	// Animations are blank: the animator keeps its parameters.
	public class Animator : Behaviour
	{
		[NonSerialized] internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public static int StringToHash(string name) { unchecked { int h = 5381; foreach (char c in name) h = h * 33 + c; return h; } }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public float Evaluate(float t)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
			return keys[keys.Length - 1].value;
		}
	}

	public enum RenderMode { WorldSpace = 2 }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
	}

	public class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;
	}
}
