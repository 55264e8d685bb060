namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified bool field not contains true value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	[Obsolete("Use EditorConditionBool(field, false).")]
	public sealed class EditorConditionBoolNotAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling bool field whose value decides visibility; the field is shown while
		/// that value is false.
		/// </summary>
		readonly string field;

		/// <summary>
		/// Marked obsolete: EditorConditionBool with false expresses the same condition.
		/// </summary>
		public string Field {
			get {
				return this.field;
			}
		}

		/// <summary>
		/// Init attribute.
		/// </summary>
		/// <param name="field">Field name.</param>
		public EditorConditionBoolNotAttribute(string field)
		{
			this.field = field;
		}
	}
}
