// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Attributes): IEditorCondition, which the
// game's EditorCondition*Attribute classes implement, and the DomainReload/DomainReloadExclude
// markers (read by the library's editor code, which is not here).
using System;

namespace UIWidgets.Attributes
{
	/// <summary>An inspector condition on a sibling field.</summary>
	public interface IEditorCondition
	{
		/// <summary>The name of the field the condition reads.</summary>
		string Field { get; }
	}

	/// <summary>Marks a static method that resets the named static fields when the domain is reloaded.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class DomainReloadAttribute : Attribute
	{
		/// <summary>The names of the static fields reset.</summary>
		public string[] Fields { get; }

		public DomainReloadAttribute(params string[] fields)
		{
			Fields = fields ?? Array.Empty<string>();
		}
	}

	/// <summary>Marks a static field that keeps its value across domain reloads.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class DomainReloadExcludeAttribute : Attribute
	{
	}
}
