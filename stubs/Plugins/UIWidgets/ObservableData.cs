// Stand-in for the "New UI Widgets" plug-in (UIWidgets.ObservableData): data whose setters report a
// change through OnChange.
using System;
using System.Collections.Generic;

namespace UIWidgets
{
	public abstract class ObservableData
	{
		/// <summary>Raised after a value changed.</summary>
		public event Action OnChange;

		/// <summary>Stores the value in the field and raises OnChange if it differs; true if it did.</summary>
		protected bool Change<T>(ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			field = value;
			OnChange?.Invoke();
			return true;
		}
	}
}
