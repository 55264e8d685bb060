namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified enum field value contains in values.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EditorConditionEnumAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling enum field that is checked, given as a string.
		/// </summary>
		readonly string field;

		public string Field {
			get {
				return this.field;
			}
		}

		/// <summary>
		/// Enum values are stored as ints because attribute arguments must be compile-time
		/// constants.
		/// </summary>
		readonly int[] condition;

		public int[] Condition {
			get {
				return condition;
			}
		}

		/// <summary>
		/// Init attribute.
		/// </summary>
		/// <param name="field">Field name.</param>
		/// <param name="condition">Condition.</param>
		public EditorConditionEnumAttribute(string field, params int[] condition)
		{
			this.field = field;
			this.condition = condition;
		}
	}
}
