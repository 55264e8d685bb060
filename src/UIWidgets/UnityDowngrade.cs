using System;
using System.Text;
using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// Methods for downgrading to earlier Unity versions.
	/// </summary>
	public static class UnityDowngrade {
		#region Unity versions prior to 2018.4

		/// <summary>
		/// Clear the specified StringBuilder.
		/// </summary>
		/// <param name="sb">StringBuilder.</param>
		public static void Clear(this StringBuilder sb) {
			// Resetting Length empties the builder but keeps its allocated capacity. Where
			// StringBuilder has its own Clear, C# picks that instance method over this extension.
			sb.Length = 0;
		}

		/// <summary>
		/// Invoke the action if it is not null.
		/// </summary>
		/// <param name="action">Action.</param>
		public static void InvokeSafe(this Action action) {
			// Calling through a null delegate would throw, so a null action is silently skipped.
			if (action != null) {
				action();
			}
		}

		/// <summary>
		/// Invoke the action if it is not null.
		/// </summary>
		/// <param name="action">Action.</param>
		/// <param name="arg0">The argument to pass to the action.</param>
		/// <typeparam name="T0">Type of argument.</typeparam>
		public static void InvokeSafe<T0>(this Action<T0> action, T0 arg0) {
			// A null action is skipped, so arg0 is never used in that case.
			if (action != null) {
				action(arg0);
			}
		}

		/// <summary>
		/// Invoke the action if it is not null.
		/// </summary>
		/// <param name="action">Action.</param>
		/// <param name="arg0">First argument to pass to the action.</param>
		/// <param name="arg1">Second argument to pass to the action.</param>
		/// <typeparam name="T0">Type of first argument.</typeparam>
		/// <typeparam name="T1">Type of second argument.</typeparam>
		public static void InvokeSafe<T0, T1>(this Action<T0, T1> action, T0 arg0, T1 arg1) {
			// A null action is skipped; neither argument is used then.
			if (action != null) {
				action(arg0, arg1);
			}
		}
		#endregion

		#region Unity versions prior to 2018.3

		/// <summary>
		/// Casts the specified value.
		/// </summary>
		/// <param name="obj">Obj.</param>
		/// <param name="result">Result.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static bool Cast<T>(this object obj, out T result)
		{
			// A null obj fails the type test, so null gives false and default(T), even when T is a
			// reference type.
			if (obj is T)
			{
				result = (T)obj;
				return true;
			}
			result = default(T);
			return false;
		}

		/// <summary>
		/// Get specified component.
		/// </summary>
		/// <param name="go">GameObject.</param>
		/// <param name="result">Component result.</param>
		/// <typeparam name="T">Component type.</typeparam>
		/// <returns>true if component was found; otherwise, false.</returns>
		public static bool TryGetComponent<T>(this GameObject go, out T result) {
			// Where GameObject has its own TryGetComponent, C# prefers it over this extension.
			result = go.GetComponent<T>();

			return result != null;
		}

		/// <summary>
		/// Get specified component.
		/// </summary>
		/// <param name="component">Component.</param>
		/// <param name="result">Child component result.</param>
		/// <typeparam name="T">Child component type.</typeparam>
		/// <returns>true if child component was found; otherwise, false.</returns>
		public static bool TryGetComponent<T>(this Component component, out T result) {
			// Looks on the component's own GameObject only, not on its children.
			result = component.GetComponent<T>();

			return result != null;
		}
		#endregion
	}
}
