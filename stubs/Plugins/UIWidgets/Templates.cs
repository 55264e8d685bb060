// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Templates<T> and UIWidgets.ITemplatable):
// the templates (prefabs) of a kind of widget, by name.
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
	/// <summary>Marks a widget that can be kept as a template.</summary>
	public interface ITemplatable
	{
	}

	public class Templates<T> where T : MonoBehaviour, ITemplatable
	{
		readonly Dictionary<string, T> m_templates = new Dictionary<string, T>();

		/// <summary>Adds (or replaces) the template of that name.</summary>
		public void Add(string name, T template)
		{
			m_templates[name] = template;
		}

		/// <summary>A new list of all the templates that are still alive.</summary>
		public List<T> GetAll()
		{
			var all = new List<T>();
			foreach (var t in m_templates.Values) if (t != null) all.Add(t);
			return all;
		}
	}
}
