/*
 * Unity component that gives other scripts cached access to sibling UI and rendering components on
 * its GameObject, and pass-through access to the current event system and two singletons. Each
 * component getter calls GetComponent the first time and keeps the result in a private field. The
 * event system and singleton getters look up their instance on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;

public class GameObjectHelper : MonoBehaviour {
    private CanvasGroup m_canvasGroup = null;
    public CanvasGroup canvasGroup {
        get {
            // The ?? operator tests only for a null reference, so once a component is found it is
            // returned from the field without asking the GameObject again.
            m_canvasGroup = m_canvasGroup ?? this.GetComponent<CanvasGroup>();
            return m_canvasGroup;
        }
    }

    private RectTransform m_rectTransform = null;
    public RectTransform rectTransform {
        get {
            m_rectTransform = m_rectTransform ?? this.GetComponent<RectTransform>();
            return m_rectTransform;
        }
    }
    /// <summary>
    /// A plain stored value; nothing in this class reads or writes it.
    /// </summary>
    public Vector2 storPosition { get; set; }
    public EventSystem eventSystem {
        get {
            return EventSystem.current;
        }
    }

    public SoundManager5 soundManager {
        get {
            return SoundManager5.Instance;
        }
    }

    private GraphicRaycaster m_graphicRaycaster = null;
    public GraphicRaycaster graphicRaycaster {
        get {
            m_graphicRaycaster = m_graphicRaycaster ?? this.GetComponent<GraphicRaycaster>();
            return m_graphicRaycaster;
        }
    }

    private SpriteRenderer m_spriteRenderer = null;
    public SpriteRenderer spriteRenderer {
        get {
            m_spriteRenderer = m_spriteRenderer ?? this.GetComponent<SpriteRenderer>();
            return m_spriteRenderer;
        }
    }

    private Text m_text = null;
    public Text text {
        get {
            m_text = m_text ?? this.GetComponent<Text>();
            return m_text;
        }
    }

    private Image m_image = null;
    public Image image {
        get {
            m_image = m_image ?? this.GetComponent<Image>();
            return m_image;
        }
    }

    public CoreModalControl modalControl {
        get {
            return CoreModalControl.Instance;
        }
    }
    void Start() {
    }
	void Update () {
		
	}

}
