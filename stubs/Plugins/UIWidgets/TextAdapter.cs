// Stand-in for the "New UI Widgets" plug-in (UIWidgets.TextAdapter): a component that gives access
// to the UnityEngine.UI.Text on its object (made if the object has none).
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
	public class TextAdapter : MonoBehaviour
	{
		Text m_text;

		Text Target
		{
			get
			{
				if (m_text == null)
				{
					m_text = GetComponent<Text>();
					if (m_text == null) m_text = gameObject.AddComponent<Text>();
				}
				return m_text;
			}
		}

		/// <summary>The shown text.</summary>
		public string text
		{
			get { return Target.text; }
			set { Target.text = value; }
		}

		/// <summary>The text's colour.</summary>
		public Color color
		{
			get { return Target.color; }
			set { Target.color = value; }
		}

		/// <summary>The font size; the Text keeps whole sizes, so the value is rounded.</summary>
		public float fontSize
		{
			get { return Target.fontSize; }
			set { Target.fontSize = Mathf.RoundToInt(value); }
		}
	}
}
