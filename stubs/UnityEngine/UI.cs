// Stand-in for the Unity engine: UnityEngine.UI. The controls hold their values and raise their events;
// nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public virtual Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }
		public virtual void SetNativeSize() { }
		/// <summary>
		/// The colour is set at once here, ignoring duration, ignoreTimeScale and useAlpha; Unity
		/// fades it over the duration.
		/// </summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { canvasRenderer.SetColor(targetColor); }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get; set; } = 1f;

		public override void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
	}

	public class Text : Graphic
	{
		string m_text = "";
		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }

		/// <summary>An estimate from the text, one em a character and a line each.</summary>
		public float preferredWidth { get { return m_text.Split('\n').Max(l => l.Length) * fontSize; } }
		public float preferredHeight { get { return m_text.Split('\n').Length * fontSize * 1.2f; } }
	}

	public struct Navigation
	{
		public Selectable selectOnUp { get; set; }
		public Selectable selectOnDown { get; set; }
		public Selectable selectOnLeft { get; set; }
		public Selectable selectOnRight { get; set; }
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public class Selectable : UIBehaviour, ISelectHandler, IDeselectHandler
	{
		public Navigation navigation { get; set; }
		public bool interactable { get; set; } = true;
		public SpriteState spriteState { get; set; }
		/// <summary>
		/// Here this always looks up the Graphic on the same object and can't be assigned; in Unity
		/// it is a settable field.
		/// </summary>
		public Graphic targetGraphic { get { return GetComponent<Graphic>(); } }
		public Image image { get { return GetComponent<Image>(); } }
		/// <summary>
		/// Only the flag is read here; Unity also returns false when a parent CanvasGroup blocks
		/// interaction.
		/// </summary>
		public bool IsInteractable() { return interactable; }
		public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
		public virtual void OnSelect(BaseEventData eventData) { }
		public virtual void OnDeselect(BaseEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) onClick.Invoke();
		}

		public virtual void OnSubmit(BaseEventData eventData) { if (IsActive() && IsInteractable()) onClick.Invoke(); }
	}

	public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		bool m_isOn;
		ToggleGroup m_group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group
		{
			get { return m_group; }
			set
			{
				if (m_group != null) m_group.m_toggles.Remove(this);
				m_group = value;
				if (m_group != null && !m_group.m_toggles.Contains(this)) m_group.m_toggles.Add(this);
				if (m_group != null && m_isOn) m_group.NotifyOn(this);
			}
		}

		public bool isOn
		{
			get { return m_isOn; }
			set
			{
				if (m_isOn == value) return;
				if (!value && m_group != null && !m_group.allowSwitchOff && m_group.m_toggles.All(t => t == this || !t.isOn)) return;
				m_isOn = value;
				if (value && m_group != null) m_group.NotifyOn(this);
				onValueChanged.Invoke(value);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
		public virtual void OnSubmit(BaseEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
	}

	public class ToggleGroup : UIBehaviour
	{
		internal readonly List<Toggle> m_toggles = new List<Toggle>();
		public bool allowSwitchOff { get; set; }

		internal void NotifyOn(Toggle on)
		{
			foreach (var t in m_toggles.ToList()) if (t != on && t.isOn) { bool a = allowSwitchOff; allowSwitchOff = true; t.isOn = false; allowSwitchOff = a; }
		}

		public void SetAllTogglesOff()
		{
			bool a = allowSwitchOff;
			allowSwitchOff = true;
			foreach (var t in m_toggles.ToList()) t.isOn = false;
			allowSwitchOff = a;
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		float m_value;
		public SliderEvent onValueChanged = new SliderEvent();
		/// <summary>
		/// Changing minValue or maxValue leaves value as it was here; Unity clamps value again to
		/// the new range.
		/// </summary>
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;

		public float value
		{
			get { return m_value; }
			set
			{
				var v = Mathf.Clamp(value, minValue, maxValue);
				if (v == m_value) return;
				m_value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }

		float m_value;
		public ScrollEvent onValueChanged = new ScrollEvent();

		public float value
		{
			get { return m_value; }
			set { var v = Mathf.Clamp01(value); if (v == m_value) return; m_value = v; onValueChanged.Invoke(v); }
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public float verticalNormalizedPosition { get; set; } = 1f;
		public float horizontalNormalizedPosition { get; set; }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}

		[Serializable] public class DropdownEvent : UnityEvent<int> { }

		int m_value;
		/// <summary>
		/// Assigning a new list here leaves captionText unchanged until value changes or
		/// RefreshShownValue is called; Unity's setter refreshes the shown value.
		/// </summary>
		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();

		/// <summary>The shown option's text.</summary>
		public string captionText { get; private set; } = "";

		public int value
		{
			get { return m_value; }
			set
			{
				var v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
				if (v == m_value) return;
				m_value = v;
				RefreshShownValue();
				onValueChanged.Invoke(v);
			}
		}

		public void RefreshShownValue() { captionText = m_value < options.Count ? options[m_value].text : ""; }
	}

	public class InputField : Selectable
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }

		string m_text = "";
		public OnChangeEvent onValueChanged = new OnChangeEvent();

		public string text
		{
			get { return m_text; }
			set { var v = value ?? ""; if (v == m_text) return; m_text = v; onValueChanged.Invoke(v); }
		}
	}

	public class GraphicRaycaster : Behaviour { }

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
		public ScaleMode uiScaleMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public ScreenMatchMode screenMatchMode { get; set; }
	}
}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
