// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Extensions): the List<T>.Pop() extension.
using System;
using System.Collections.Generic;

namespace UIWidgets.Extensions
{
	public static class ListExtensions
	{
		/// <summary>Removes the last item of the list and returns it.</summary>
		public static T Pop<T>(this List<T> list)
		{
			if (list.Count == 0) throw new InvalidOperationException("The list is empty.");
			var last = list.Count - 1;
			var item = list[last];
			list.RemoveAt(last);
			return item;
		}
	}
}
