// Stand-in for the "New UI Widgets" plug-in (UIWidgets.ListViewItem and UIWidgets.IViewData<T>):
// the view of one item of a list view.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UIWidgets
{
	/// <summary>An item view that shows a T.</summary>
	public interface IViewData<T>
	{
		void SetData(T item);
	}

	/// <summary>What an item view tells the list view that owns it.</summary>
	internal interface IListViewOwner
	{
		void Select(int index);
	}

	public class ListViewItem : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>The list view that made this item view; null until it is used by one.</summary>
		public MonoBehaviour Owner { get; internal set; }

		/// <summary>The index, in the owner's data source, of the item shown; -1 when none.</summary>
		public int Index { get; internal set; } = -1;

		/// <summary>Called when the language changes, to redraw localized text.</summary>
		public virtual void LocaleChanged() { }

		/// <summary>A click selects the shown item in the owner.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (Index >= 0 && Owner is IListViewOwner owner) owner.Select(Index);
		}
	}
}
