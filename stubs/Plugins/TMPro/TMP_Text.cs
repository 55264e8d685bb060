// Stand-in for the TextMesh Pro plug-in (TMPro.TMP_Text): a text graphic that holds its text;
// nothing is drawn.
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Text : Graphic
	{
		string m_text = string.Empty;

		/// <summary>The text shown.</summary>
		public virtual string text
		{
			get { return m_text; }
			set { m_text = value ?? string.Empty; }
		}
	}
}
