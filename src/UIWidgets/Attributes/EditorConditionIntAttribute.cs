namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified int field value contains in values.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EditorConditionIntAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling int field whose value is matched.
		/// </summary>
		readonly string field;

		public string Field {
			get {
				return this.field;
			}
		}

		/// <summary>
		/// The field is shown when the int field equals any of these values.
		/// </summary>
		readonly int[] values;

		public int[] Values {
			get {
				return values;
			}
		}

		/// <summary>
		/// Init attribute.
		/// </summary>
		/// <param name="field">Field name.</param>
		/// <param name="values">Values.</param>
		public EditorConditionIntAttribute(string field, params int[] values)
		{
			this.field = field;
			this.values = values;
		}
	}
}
