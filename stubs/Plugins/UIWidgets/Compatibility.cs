// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Compatibility): helpers across .NET versions.
using System;

namespace UIWidgets
{
	public static class Compatibility
	{
		/// <summary>The shared empty array of T.</summary>
		public static T[] EmptyArray<T>()
		{
			return Array.Empty<T>();
		}
	}
}
