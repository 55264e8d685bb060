// Stand-in for the "New UI Widgets" plug-in (UIWidgets.AutocompleteCustom<TValue, TListViewComponent,
// TListView>): as the input field's text changes, its last term (the text after the last of
// DelimiterChars) is the Query, and the DataSource items that match it are put in DisplayListView,
// those that start with it first, then those that contain it. Choosing one there replaces the last
// term with the item's string value.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace UIWidgets
{
	public abstract class AutocompleteCustom<TValue, TListViewComponent, TListView> : MonoBehaviour
		where TListViewComponent : ListViewItem
		where TListView : ListViewCustom<TListViewComponent, TValue>
	{
		/// <summary>The input field typed in.</summary>
		public InputFieldAdapter InputFieldAdapter;

		/// <summary>The list view that shows the matching items.</summary>
		public TListView DisplayListView;

		/// <summary>Whether matching minds case.</summary>
		public bool CaseSensitive;

		/// <summary>The characters that separate terms in the input.</summary>
		public char[] DelimiterChars = { ',', ';' };

		List<TValue> m_dataSource = new List<TValue>();
		InputFieldAdapter m_boundInput;
		TListView m_boundList;

		/// <summary>The last term of the input, as matched against the items.</summary>
		public string Query { get; protected set; } = string.Empty;

		/// <summary>The items searched; setting it searches again.</summary>
		public List<TValue> DataSource
		{
			get { return m_dataSource; }
			set
			{
				m_dataSource = value ?? new List<TValue>();
				Bind();
				Search();
			}
		}

		protected virtual void OnEnable() { Bind(); }

		protected virtual void OnDisable() { Unbind(); }

		void Bind()
		{
			if (!isActiveAndEnabled) return;
			if (!ReferenceEquals(m_boundInput, InputFieldAdapter))
			{
				if (m_boundInput != null) m_boundInput.onValueChanged.RemoveListener(InputChanged);
				m_boundInput = InputFieldAdapter;
				if (m_boundInput != null) m_boundInput.onValueChanged.AddListener(InputChanged);
			}
			if (!ReferenceEquals(m_boundList, DisplayListView))
			{
				if (m_boundList != null) m_boundList.ItemSelected -= ListSelected;
				m_boundList = DisplayListView;
				if (m_boundList != null) m_boundList.ItemSelected += ListSelected;
			}
		}

		void Unbind()
		{
			if (m_boundInput != null) m_boundInput.onValueChanged.RemoveListener(InputChanged);
			if (m_boundList != null) m_boundList.ItemSelected -= ListSelected;
			m_boundInput = null;
			m_boundList = null;
		}

		void InputChanged(string text) { Search(); }

		void ListSelected(int index, TValue value) { Select(value); }

		int TermStart(string text)
		{
			int start = DelimiterChars == null || DelimiterChars.Length == 0 ? 0 : text.LastIndexOfAny(DelimiterChars) + 1;
			while (start < text.Length && char.IsWhiteSpace(text[start])) start++;
			return start;
		}

		/// <summary>Takes the Query from the input and shows the matching items (none for an empty Query).</summary>
		public virtual void Search()
		{
			var text = InputFieldAdapter != null ? InputFieldAdapter.Value ?? string.Empty : string.Empty;
			Query = text.Substring(TermStart(text)).TrimEnd();
			var found = new List<TValue>();
			if (Query.Length > 0)
			{
				var rest = new List<TValue>();
				foreach (var value in m_dataSource)
				{
					if (Startswith(value)) found.Add(value);
					else if (Contains(value)) rest.Add(value);
				}
				found.AddRange(rest);
			}
			if (DisplayListView != null) DisplayListView.DataSource = found;
		}

		/// <summary>Puts the value's string in place of the input's last term.</summary>
		public virtual void Select(TValue value)
		{
			if (InputFieldAdapter == null) return;
			var text = InputFieldAdapter.Value ?? string.Empty;
			InputFieldAdapter.Value = text.Substring(0, TermStart(text)) + GetStringValue(value);
		}

		CompareOptions Options { get { return CaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase; } }

		/// <summary>Whether the value's string starts with the Query.</summary>
		public virtual bool Startswith(TValue value)
		{
			return CultureInfo.InvariantCulture.CompareInfo.IsPrefix(GetStringValue(value), Query, Options);
		}

		/// <summary>Whether the value's string contains the Query.</summary>
		public virtual bool Contains(TValue value)
		{
			return CultureInfo.InvariantCulture.CompareInfo.IndexOf(GetStringValue(value), Query, Options) >= 0;
		}

		/// <summary>The value as text, for matching and for the input.</summary>
		protected virtual string GetStringValue(TValue value)
		{
			return value == null ? string.Empty : value.ToString();
		}
	}
}
