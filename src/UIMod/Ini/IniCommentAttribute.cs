/*
 * Attaches one comment line to a field, which the INI writer prints above that option.
 */
using System;

namespace UIMod.Ini {
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class IniCommentAttribute : Attribute {
		public readonly string Comment;

		public IniCommentAttribute(string comment) {
			Comment = comment;
		}
	}
}
