// Stand-in for the "New UI Widgets" plug-in (UIWidgets.TooltipSettings and UIWidgets.TooltipPosition):
// how and when a tooltip is shown for one target.
using UnityEngine;

namespace UIWidgets
{
	/// <summary>Where a tooltip is put when shown.</summary>
	public enum TooltipPosition
	{
		/// <summary>Above the target's top-left corner, to its left.</summary>
		TopLeft,

		/// <summary>Above the target's top-right corner, to its right.</summary>
		TopRight,

		/// <summary>At TooltipSettings.FixedPosition (anchored position in the tooltip's parent).</summary>
		Fixed,
	}

	public struct TooltipSettings
	{
		/// <summary>Where the tooltip is put.</summary>
		public TooltipPosition Position;

		/// <summary>Seconds the pointer stays on the target before the tooltip shows.</summary>
		public float ShowDelay;

		/// <summary>The tooltip is moved under this while shown; null leaves it under its own parent.</summary>
		public RectTransform Parent;

		/// <summary>The tooltip is made its parent's last child when shown, so that it is drawn over its siblings.</summary>
		public bool OnTop;

		/// <summary>The anchored position used with TooltipPosition.Fixed.</summary>
		public Vector2 FixedPosition;

		public TooltipSettings(TooltipPosition position, float showDelay) : this(position, showDelay, null, true, Vector2.zero) { }

		public TooltipSettings(TooltipPosition position, float showDelay, RectTransform parent, bool onTop, Vector2 fixedPosition)
		{
			Position = position;
			ShowDelay = showDelay;
			Parent = parent;
			OnTop = onTop;
			FixedPosition = fixedPosition;
		}
	}
}
