namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Nested inspector for serializable class object.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
	public sealed class NestedInspectorAttribute : Attribute {
	}
}
