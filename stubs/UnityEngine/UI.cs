// Stand-in for Unity's UI, events and event system: data holders; Button.onClick and UnityEvent run their listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		// Listeners a scene binds are kept (and pointed at a copy's objects by Instantiate); those a script adds are not copied.
		[NonSerialized] internal List<Delegate> bound = new List<Delegate>(), added = new List<Delegate>();
		internal IEnumerable<Delegate> All() { return bound.Concat(added).ToList(); }
		internal void Bind(Delegate d) { bound.Add(d); }

		internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
		{
			UnityEventBase e = (UnityEventBase)MemberwiseClone();
			e.bound = bound.Select(d =>
			{
				Object t = d.Target as Object, m;
				return !ReferenceEquals(t, null) && map.TryGetValue(t, out m) ? Delegate.CreateDelegate(d.GetType(), m, d.Method) : d;
			}).ToList();
			e.added = new List<Delegate>();
			return e;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { added.Add(call); }
		public void Invoke() { foreach (Delegate d in All()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		// A scene may bind a method without the argument (a persistent call).
		public void Invoke(T0 arg) { foreach (Delegate d in All()) if (d is UnityAction<T0>) ((UnityAction<T0>)d)(arg); else ((UnityAction)d)(); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem made;
		GameObject selected;
		/// <summary>
		/// Creates an EventSystem object when none is found in the scene, unlike Unity, where
		/// current is null if no EventSystem exists.
		/// </summary>
		public static EventSystem current { get { return FindObjectOfType<EventSystem>() ?? made ?? (made = new GameObject("EventSystem", false).AddComponentInternal(typeof(EventSystem)) as EventSystem); } }
		public GameObject currentSelectedGameObject { get { return selected; } }
		/// <summary>
		/// Only stores the object in this stub, unlike Unity, which sends deselect and select
		/// events to the old and new selection.
		/// </summary>
		public void SetSelectedGameObject(GameObject g) { selected = g; }
		public void SetSelectedGameObject(GameObject g, BaseEventData data) { selected = g; }
	}

	public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, Drag = 5 }

	// The inspector's list of pointer events and the calls each one runs.
	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler
	{
		[Serializable] public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
		[Serializable] public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
		public List<Entry> triggers = new List<Entry>();
		void Execute(EventTriggerType id, BaseEventData data) { foreach (Entry e in triggers.Where(e => e.eventID == id)) e.callback.Invoke(data); }
		public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
		public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
		public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
	}

	public class BaseEventData
	{
		/// <summary>
		/// The event system argument is ignored in this stub.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1 }
		public InputButton button;
		public Vector2 delta;
		public GameObject pointerPress, pointerDrag, pointerEnter;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter((PointerEventData)d); } }
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (h, d) => h.OnPointerExit((PointerEventData)d); } }
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
		public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (h, d) => h.OnBeginDrag((PointerEventData)d); } }
		public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag((PointerEventData)d); } }
		public static EventFunction<IEndDragHandler> endDragHandler { get { return (h, d) => h.OnEndDrag((PointerEventData)d); } }
		public static EventFunction<IDropHandler> dropHandler { get { return (h, d) => h.OnDrop((PointerEventData)d); } }

		public static bool Execute<T>(GameObject target, BaseEventData data, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			List<T> handlers = target.GetComponents<Component>().OfType<T>().Where(c => !(c is Behaviour) || ((Behaviour)(object)c).isActiveAndEnabled).ToList();
			foreach (T h in handlers)
			{
				try { functor(h, data); }
				catch (Exception e) { Debug.LogException(e); }
			}
			return handlers.Count > 0;
		}

		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData data, EventFunction<T> functor) where T : IEventSystemHandler
		{
			for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
				if (Execute(t.gameObject, data, functor)) return t.gameObject;
			return null;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public int fontSize = 14;
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		/// <summary>
		/// An estimate of fontSize × 1.2 per line, counting only '\n' breaks: fontSize 14 with one
		/// newline gives 33.6. Unity measures the text with its font instead, which accounts for
		/// wrapping.
		/// </summary>
		public float preferredHeight { get { return fontSize * 1.2f * (1 + m_Text.Count(c => c == '\n')); } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class RawImage : MaskableGraphic { }

	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor, pressedColor;
		public static ColorBlock defaultColorBlock { get { return new ColorBlock { normalColor = Color.white, pressedColor = new Color(0.78f, 0.78f, 0.78f) }; } }
	}

	public class Selectable : UIBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		static readonly List<Selectable> live = new List<Selectable>();
		public static List<Selectable> allSelectables { get { live.RemoveAll(s => !s); return live.Where(s => s.isActiveAndEnabled).ToList(); } }
		public bool interactable = true;
		public ColorBlock colors = ColorBlock.defaultColorBlock;
		public Graphic targetGraphic;
		protected virtual void Awake() { if (!live.Contains(this)) live.Add(this); if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); }
		public virtual bool IsInteractable() { return interactable; }
		public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }

		// The pointer over it makes it highlighted while it is interactable (Unity's highlighted transition state).
		internal bool pointerInside;
		internal bool highlighted { get { return pointerInside && IsInteractable() && isActiveAndEnabled; } }
		public virtual void OnPointerEnter(PointerEventData eventData) { pointerInside = true; }
		public virtual void OnPointerExit(PointerEventData eventData) { pointerInside = false; }

		// Navigation: the nearest selectable above or below on the screen.
		Selectable Nearest(float dir)
		{
			Vector3 p = transform.position;
			return allSelectables.Where(s => s != this && s.IsInteractable() && (s.transform.position.y - p.y) * dir > 0.001f)
				.OrderBy(s => Math.Abs(s.transform.position.y - p.y) + 0.01f * Math.Abs(s.transform.position.x - p.x)).FirstOrDefault();
		}
		/// <summary>
		/// Picks the closest interactable selectable by vertical distance, with horizontal distance
		/// weighted at 0.01, unlike Unity, which follows each Selectable's navigation setting and
		/// scores candidates by direction.
		/// </summary>
		public Selectable FindSelectableOnUp() { return Nearest(1f); }
		public Selectable FindSelectableOnDown() { return Nearest(-1f); }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) onClick.Invoke();
		}
	}

	public class InputField : Selectable, IPointerClickHandler
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public Text textComponent;
		[SerializeField] string m_Text = "";
		public string text
		{
			get { return m_Text; }
			// Fires onValueChanged on every assignment, even when the text is unchanged, unlike
			// Unity's InputField, which returns early when the new text equals the current one.
			set { m_Text = value ?? ""; if (textComponent != null) textComponent.text = m_Text; onValueChanged.Invoke(m_Text); }
		}
		public virtual void OnPointerClick(PointerEventData eventData) { Select(); }
	}

	public class LayoutGroup : UIBehaviour
	{
		public RectOffset padding = new RectOffset();
	}
	public class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize = new Vector2(100f, 100f), spacing;
		public int constraintCount = 2;
	}
	public class LayoutElement : UIBehaviour
	{
		public bool ignoreLayout;
	}

	public class BaseMeshEffect : UIBehaviour
	{
		public virtual void ModifyMesh(VertexHelper vh) { }
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> verts = new List<UIVertex>();
		/// <summary>
		/// The vertex list starts empty and this stub offers no way to add vertices, so the count
		/// stays zero, unlike Unity, where the helper holds the graphic's generated mesh.
		/// </summary>
		public int currentVertCount { get { return verts.Count; } }
		public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(verts); }
		public void PopulateUIVertex(ref UIVertex v, int i) { v = verts[i]; }
		public void SetUIVertex(UIVertex v, int i) { verts[i] = v; }
	}
}

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		public int left;
		public RectOffset() { }
	}
}
