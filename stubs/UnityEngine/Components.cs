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
		Color[] pixels = new Color[1];
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		internal Texture2D() { }
		public Color[] GetPixels(int x, int y, int w, int h) { return new Color[w * h]; }
		public void SetPixels(Color[] colors) { pixels = colors; }
		public void Apply() { }
	}

	public class RenderTexture : Texture { }
	[Obsolete] public class MovieTexture : Texture { public bool loop; public bool isPlaying { get; private set; } public void Play() { isPlaying = true; } public void Stop() { isPlaying = false; } public void Pause() { isPlaying = false; } }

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
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Material(Material source) { if (source != null) { mainTexture = source.mainTexture; color = source.color; foreach (KeyValuePair<string, Vector2> o in source.offsets) offsets[o.Key] = o.Value; } }
		internal override Object Clone() { return new Material(this); }
		internal Material() { }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material[] mats = { new Material() };
		public Material material { get { return mats[0]; } set { mats[0] = value; } }
		public Material sharedMaterial { get { return mats[0]; } set { mats[0] = value; } }
		public Material[] materials { get { return mats; } set { mats = value; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }

	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public bool orthographic;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public Color backgroundColor;
		public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object { public float length = 1f; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1f, pitch = 1f;
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volume) { }
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal int hash;
		public float length { get { return 1f; } }
		public float normalizedTime { get { return 1f; } }
		public int shortNameHash { get { return hash; } }
		public int fullPathHash { get { return hash; } }
		public bool IsName(string name) { return Animator.StringToHash(name) == hash; }
	}

	// Animations are blank: the animator keeps its parameters and the state a trigger or Play names.
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] int state;
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public static int StringToHash(string name) { unchecked { int h = 5381; foreach (char c in name) h = h * 33 + c; return h; } }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; state = StringToHash(name); }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void Play(string stateName) { state = StringToHash(stateName); }
		public void Play(string stateName, int layer) { Play(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { hash = state }; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get { return false; } }
		public bool Play() { return true; }
		public bool Play(string name) { return true; }
		public void Stop() { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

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
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }
		public float Evaluate(float t)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
			return keys[keys.Length - 1].value;
		}
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
		public int sortingOrder;
		public float scaleFactor = 1f;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true;
	}
}
