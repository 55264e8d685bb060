// Stand-in for the "New UI Widgets" plug-in (UIWidgets.InputFieldAdapter): a component that gives
// access to the UnityEngine.UI.InputField on its object (made if the object has none).
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
	public class InputFieldAdapter : MonoBehaviour
	{
		InputField m_field;
		Graphic m_placeholder;

		InputField Field
		{
			get
			{
				if (m_field == null)
				{
					m_field = GetComponent<InputField>();
					if (m_field == null) m_field = gameObject.AddComponent<InputField>();
				}
				return m_field;
			}
		}

		/// <summary>The field's text; setting a different text raises onValueChanged.</summary>
		public string Value
		{
			get { return Field.text; }
			set { Field.text = value; }
		}

		/// <summary>The field's change event, raised with the new text.</summary>
		public InputField.OnChangeEvent onValueChanged
		{
			get { return Field.onValueChanged; }
		}

		/// <summary>
		/// What the field shows while empty: the Graphic of a child named "Placeholder"; where there
		/// is none, such a child holding a Text is made.
		/// </summary>
		public Graphic placeholder
		{
			get
			{
				if (m_placeholder == null)
				{
					var child = transform.Find("Placeholder");
					if (child == null)
					{
						var go = new GameObject("Placeholder");
						go.transform.SetParent(transform, false);
						child = go.transform;
					}
					// GetComponents only finds what is there (GetComponent would make a bare Graphic on scene content)
					var graphics = child.GetComponents<Graphic>();
					m_placeholder = graphics.Length > 0 ? graphics[0] : child.gameObject.AddComponent<Text>();
				}
				return m_placeholder;
			}
			set { m_placeholder = value; }
		}
	}
}
