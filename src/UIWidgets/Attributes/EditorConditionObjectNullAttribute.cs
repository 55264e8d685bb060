namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified object field is null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EditorConditionObjectNullAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling object field that must be null for this field to show.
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
		public EditorConditionObjectNullAttribute(string field)
		{
			this.field = field;
		}
	}
}
