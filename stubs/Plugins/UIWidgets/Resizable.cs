// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Resizable and Resizable.Regions): the
// resizable widget, named by the game's ResizableEvent/ResizableDeltaEvent only; it does nothing here.
using System;
using UnityEngine;

namespace UIWidgets
{
	public class Resizable : MonoBehaviour
	{
		/// <summary>The edges being dragged.</summary>
		[Flags]
		public enum Regions
		{
			None = 0,
			Top = 1,
			Bottom = 2,
			Left = 4,
			Right = 8,
		}
	}
}
