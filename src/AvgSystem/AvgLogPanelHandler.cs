using UnityEngine;
using UnityEngine.UI;

namespace AvgSystem
{
	/// <summary>
	/// One backlog row: the name and the text of a line that was shown.
	/// </summary>
	public class AvgLogPanelHandler : ComponentsBase
	{
		[SerializeField]
		private Text m_NameText;
		[SerializeField]
		private Text m_LogText;

		public void SetLogView(LogControlData d)
		{
			m_NameText.text = d.name;
			// ';' is a line break in the script text, as in the story window.
			m_LogText.text = d.text.Replace(";", "\n");
		}

		public void SetActive(bool b)
		{
			gameObject.SetActive(b);
		}
	}
}
