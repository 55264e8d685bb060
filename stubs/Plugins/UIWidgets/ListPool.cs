// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Pool.ListPool<T>): a pool of lists.
// Get hands out a list and a handle; disposing the handle clears the list and gives it back.
using System;
using System.Collections.Generic;

namespace UIWidgets.Pool
{
	/// <summary>A pool of List&lt;T&gt;, one per T.</summary>
	public static class ListPool<T>
	{
		static readonly Stack<List<T>> s_free = new Stack<List<T>>();

		/// <summary>Takes an empty list from the pool (or a new one); dispose the result to return it.</summary>
		public static PooledList Get(out List<T> list)
		{
			list = s_free.Count > 0 ? s_free.Pop() : new List<T>();
			return new PooledList(list);
		}

		static void Release(List<T> list)
		{
			// a handle disposed twice must not put the same list in the pool twice
			foreach (var free in s_free) if (ReferenceEquals(free, list)) return;
			list.Clear();
			s_free.Push(list);
		}

		/// <summary>The handle of a list taken from the pool.</summary>
		public readonly struct PooledList : IDisposable
		{
			readonly List<T> m_list;

			internal PooledList(List<T> list) { m_list = list; }

			/// <summary>Clears the list and returns it to the pool.</summary>
			public void Dispose()
			{
				if (m_list != null) Release(m_list);
			}
		}
	}
}
