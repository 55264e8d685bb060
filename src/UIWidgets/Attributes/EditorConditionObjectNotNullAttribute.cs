namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified object field is not null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EditorConditionObjectNotNullAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling object field that must be non-null for this field to show.
		/// </summary>
		readonly string field;

		public string Field {
			get {
				return this.field;
			}
		}

		/// <summary>
		/// Init attribute.
		/// </summary>
		/// <param name="field">Field name.</param>
		public EditorConditionObjectNotNullAttribute(string field)
		{
			this.field = field;
		}
	}
}
