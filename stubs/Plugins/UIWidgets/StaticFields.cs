// Stand-in for the "New UI Widgets" plug-in (UIWidgets.StaticFields): the library's shared caches,
// in one object.
using System;
using System.Collections.Generic;

namespace UIWidgets
{
	public class StaticFields
	{
		static StaticFields s_instance;

		/// <summary>The one set of caches.</summary>
		public static StaticFields Instance
		{
			get
			{
				if (s_instance == null) s_instance = new StaticFields();
				return s_instance;
			}
		}

		/// <summary>Friendly type names, by type (UtilitiesEditor).</summary>
		public readonly Dictionary<Type, string> Types2FriendlyName = new Dictionary<Type, string>();

		/// <summary>Types, by full name (UtilitiesEditor).</summary>
		public readonly Dictionary<string, Type> TypesCache = new Dictionary<string, Type>();

		object m_waitCache;

		/// <summary>
		/// The free instances of UIWidgets.WaitForSecondsCustom: a List&lt;WaitForSecondsCustom&gt;.
		/// That class is in the game's own copy of the library (src/UIWidgets), which references this
		/// assembly, so it cannot be named here: the list is made for the type found at run time and
		/// handed out as dynamic, which the caller's List&lt;WaitForSecondsCustom&gt; property converts.
		/// </summary>
		public dynamic WaitForSecondsCustom
		{
			get
			{
				if (m_waitCache == null)
				{
					var type = FindType("UIWidgets.WaitForSecondsCustom") ?? typeof(object);
					m_waitCache = Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
				}
				return m_waitCache;
			}
		}

		static Type FindType(string fullName)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				var t = assembly.GetType(fullName, false);
				if (t != null) return t;
			}
			return null;
		}
	}
}
