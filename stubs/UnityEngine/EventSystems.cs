// Stand-in for the Unity engine: UnityEngine.EventSystems. The event system keeps the selected object
// and ExecuteEvents delivers an event to the handler interfaces on an object.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData
	{
		readonly EventSystem m_eventSystem;
		public BaseEventData(EventSystem eventSystem) { m_eventSystem = eventSystem; }
		public GameObject selectedObject { get { return m_eventSystem != null ? m_eventSystem.currentSelectedGameObject : null; } }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public InputButton button { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool dragging { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public List<GameObject> hovered = new List<GameObject>();
	}

	/// <summary>
	/// Empty in this stub: unlike Unity's module, it reads no mouse or keyboard input and sends no
	/// pointer, submit or navigation events.
	/// </summary>
	public class StandaloneInputModule : UIBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_systems = new List<EventSystem>();
		GameObject m_selected;

		/// <summary>The first enabled one; every UI scene holds one, so where none is live one is made that outlives scene loads.</summary>
		public static EventSystem current
		{
			// Where no event system is enabled, this stub makes one that is kept across scene
			// loads and returns it, unlike Unity, which returns null.
			get
			{
				s_systems.RemoveAll(e => e == null);
				if (s_systems.Count == 0)
				{
					var go = new GameObject("EventSystem");
					DontDestroyOnLoad(go);
					go.AddComponent<EventSystem>();
				}
				return s_systems[0];
			}
		}

		protected override void OnEnable() { if (!s_systems.Contains(this)) s_systems.Add(this); }
		protected override void OnDisable() { s_systems.Remove(this); }

		public bool sendNavigationEvents { get; set; } = true;

		public GameObject currentSelectedGameObject { get { return m_selected ? m_selected : null; } }

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (selected == m_selected) return;
			var data = pointer ?? new BaseEventData(this);
			var old = m_selected;
			// The new object is stored before OnDeselect runs, so a deselect handler here already
			// sees it as currentSelectedGameObject, unlike Unity, which deselects first; Unity's
			// guard against selecting again from inside these handlers is also absent.
			m_selected = selected;
			if (old) ExecuteEvents.Execute(old, data, ExecuteEvents.deselectHandler);
			if (selected) ExecuteEvents.Execute(selected, data, ExecuteEvents.selectHandler);
		}
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter((PointerEventData)d); } }
		public static EventFunction<ISelectHandler> selectHandler { get { return (h, d) => h.OnSelect(d); } }
		public static EventFunction<IDeselectHandler> deselectHandler { get { return (h, d) => h.OnDeselect(d); } }
		public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }

		/// <summary>Calls the handler on each enabled component of the object that implements it; true if one did.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null) return false;
			bool handled = false;
			foreach (var c in target.GetComponents<Component>())
			{
				if (!(c is T h) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
				// A handler's exception propagates to the caller here, unlike Unity, which catches
				// and logs it and goes on to the next handler.
				functor(h, eventData);
				handled = true;
			}
			return handled;
		}
	}
}
