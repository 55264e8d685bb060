namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show field if specified float field return true from specified function.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	[Obsolete("Not supported.")]
	public sealed class EditorConditionFloatAttribute : Attribute, IEditorCondition {
		/// <summary>
		/// Name of the sibling float field passed to the condition.
		/// </summary>
		readonly string field;

		public string Field {
			get {
				return this.field;
			}
		}

		/// <summary>
		/// The predicate gets that field's value; the field is shown while it returns true.
		/// </summary>
		readonly Func<float, bool> condition;

		public Func<float, bool> Condition {
			get {
				return condition;
			}
		}

		/// <summary>
		/// Init attribute.
		/// </summary>
		/// <param name="field">Field name.</param>
		/// <param name="condition">Condition.</param>
		public EditorConditionFloatAttribute(string field, Func<float, bool> condition)
		{
			this.field = field;
			this.condition = condition;
		}
	}
}
