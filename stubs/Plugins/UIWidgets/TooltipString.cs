// Stand-in for the "New UI Widgets" plug-in (UIWidgets.TooltipString): a tooltip whose data is a
// string, shown in a Text.
using UnityEngine.UI;

namespace UIWidgets
{
	public class TooltipString : Tooltip<string, TooltipString>
	{
		/// <summary>Where the string is shown; if unset, the first Text in the tooltip (one is made if there is none).</summary>
		public Text Text;

		protected override void UpdateView()
		{
			if (Text == null)
			{
				Text = GetComponentInChildren<Text>(true);
				if (Text == null) Text = gameObject.AddComponent<Text>();
			}
			Text.text = CurrentData ?? string.Empty;
		}
	}
}
