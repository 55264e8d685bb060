// Stand-in for the "New UI Widgets" plug-in (UIWidgets.ListViewCustom<TItemView, TItem>): a list view
// that makes one item view (a copy of DefaultItem, or a new object) under itself for each item of
// its DataSource, hands each its item, and raises ItemSelected when one is clicked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
	public class ListViewCustom<TItemView, TItem> : MonoBehaviour, IListViewOwner
		where TItemView : ListViewItem
	{
		/// <summary>The template of the item views; a template placed under the list itself is hidden.</summary>
		public TItemView DefaultItem;

		List<TItem> m_dataSource = new List<TItem>();
		readonly List<TItemView> m_views = new List<TItemView>();

		/// <summary>Raised with the index and item chosen by a click on an item view (or Select).</summary>
		public event Action<int, TItem> ItemSelected;

		/// <summary>The items shown; setting it redraws the list.</summary>
		public List<TItem> DataSource
		{
			get { return m_dataSource; }
			set
			{
				m_dataSource = value ?? new List<TItem>();
				UpdateItems();
			}
		}

		/// <summary>The item views now in use, one per item, in order.</summary>
		public List<TItemView> Components
		{
			get { return m_views.GetRange(0, Math.Min(m_dataSource.Count, m_views.Count)); }
		}

		/// <summary>Redraws the list from DataSource: item views are made or reused, and left over ones hidden.</summary>
		public void UpdateItems()
		{
			if (DefaultItem != null && DefaultItem.transform.parent == transform) DefaultItem.gameObject.SetActive(false);
			m_views.RemoveAll(v => v == null);
			for (int i = 0; i < m_dataSource.Count; i++)
			{
				if (i == m_views.Count) m_views.Add(MakeView());
				var view = m_views[i];
				view.gameObject.SetActive(true);
				view.Owner = this;
				view.Index = i;
				if (view is IViewData<TItem> data) data.SetData(m_dataSource[i]);
			}
			for (int i = m_dataSource.Count; i < m_views.Count; i++)
			{
				m_views[i].Index = -1;
				m_views[i].gameObject.SetActive(false);
			}
		}

		TItemView MakeView()
		{
			TItemView view;
			if (DefaultItem != null)
			{
				view = Instantiate(DefaultItem, transform, false);
			}
			else
			{
				var go = new GameObject(typeof(TItemView).Name);
				go.transform.SetParent(transform, false);
				view = go.AddComponent<TItemView>();
			}
			view.name = typeof(TItemView).Name + " " + m_views.Count;
			return view;
		}

		/// <summary>Selects the item at the index: raises ItemSelected.</summary>
		public void Select(int index)
		{
			if (index < 0 || index >= m_dataSource.Count) return;
			ItemSelected?.Invoke(index, m_dataSource[index]);
		}
	}
}
