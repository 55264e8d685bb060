/*
 * Saves and loads an object's settings as INI text using reflection. Each public instance property
 * of the target is a section, and each public instance field of that section's object is an
 * option. A map of parsers keyed by type, seeded with int, float, bool, string and Color, converts
 * the values. Enum and enum-array parsers are built on first use and cached. Load only fills
 * section objects that already exist on the target and never creates them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace UIMod.Ini {
	public static class IniSerializer {
		/// <summary>
		/// Register replaces any parser already stored for the same type.
		/// </summary>
		private static readonly Dictionary<Type, IValueParser> parsers = new Dictionary<Type, IValueParser>();
		private static readonly BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public;

		static IniSerializer() {
			Register(new IntParser());
			Register(new FloatParser());
			Register(new BoolParser());
			Register(new StringParser());
			Register(new ColorParser());
		}

		public static void Register(IValueParser parser) {
			parsers[parser.Type] = parser;
		}

		private static IValueParser GetParser(Type type) {
			if (parsers.ContainsKey(type)) {
				return parsers[type];
			}
			if (type.IsEnum) {
				// Builds EnumParser for this enum type and registers it, so later lookups are
				// served from the dictionary.
				var enumParser = (IValueParser)Activator.CreateInstance(typeof(EnumParser<>).MakeGenericType(type));
				Register(enumParser);
				return enumParser;
			}
			// Arrays of an enum type get an EnumArrayParser built for the element type, cached the
			// same way.
			if (type.IsArray && type.GetElementType().IsEnum) {
				var enumArrayParser = (IValueParser)Activator.CreateInstance(typeof(EnumArrayParser<>).MakeGenericType(type.GetElementType()));
				Register(enumArrayParser);
				return enumArrayParser;
			}
			return null;
		}

		public static void Save<T>(T target, string path) {
			var sb = new StringBuilder();
			// A property whose value is null is skipped, so no header is written for it.
			var sections = target.GetType().GetProperties(Flags);
			foreach (var section in sections) {
				var sectionValue = section.GetValue(target, null);
				if (sectionValue != null) {
					sb.AppendLine(string.Format("[{0}]", section.Name));
					WriteSection(sb, sectionValue);
				}
			}
			File.WriteAllText(path, sb.ToString());
		}

		private static void WriteSection(StringBuilder sb, object section) {
			var options = section.GetType().GetFields(Flags);
			foreach (FieldInfo option in options) {
				if (IsNonSerialized(option)) {
					continue;
				}

				// Only the first comment attribute is written, prefixed with #, which Load treats
				// as a comment line.
				var comments = option.GetCustomAttributes(typeof(IniCommentAttribute), false);
				if (comments.Length > 0) {
					sb.AppendLine("# " + ((IniCommentAttribute)comments[0]).Comment);
				}

				var parser = GetParser(option.FieldType);
				if (parser == null) {
					Debug.LogWarning("[INI Parser] No parser found for type: " + option.FieldType.Name + ".");
					continue;
				}

				var value = parser.ToString(option.GetValue(section));
				sb.AppendLine(string.Format("{0} = {1}", option.Name, value));
			}
			// A blank line closes each section.
			sb.AppendLine(string.Empty);
		}

		private static bool IsNonSerialized(MemberInfo member) {
			return member.IsDefined(typeof(NonSerializedAttribute), true);
		}

		public static void Load<T>(T target, string path) {
			// A missing file leaves every setting at its current value.
			if (!File.Exists(path)) {
				return;
			}

			string[] lines = File.ReadAllLines(path);
			object section = null;
			foreach (string line in lines) {
				string trimmedLine = line.Trim();
				// Blank lines and lines starting with ; or # are skipped.
				if (string.IsNullOrEmpty(trimmedLine) ||
					trimmedLine.StartsWith(";") ||
					trimmedLine.StartsWith("#"))
					continue;

				//check if it's a section
				if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]")) {
					string sectionName = trimmedLine.Substring(1, trimmedLine.Length - 2);
					// An unknown section name leaves section null, so its options are logged and
					// skipped until the next known header.
					section = target.GetType().GetProperty(sectionName)?.GetValue(target, null);
				}
				else {
					if (!trimmedLine.Contains("=")) {
						Debug.LogError("[INI Parser] Invalid line: " + trimmedLine);
						continue;
					}
					// Options that come before any valid section header have no object to write
					// to.
					if (section == null) {
						Debug.LogError("[INI Parser] Section is not defined: " + trimmedLine);
						continue;
					}
					ProcessLine(section, trimmedLine); 
				}
			}
		}

		private static bool ProcessLine(object section, string line) {
			// The line is split at the first =, so a value may contain =. For example, Key = a=b
			// gives the name Key and the value a=b.
			int equalsSeparatorIdx = line.IndexOf("=");

			string name = line.Substring(0, equalsSeparatorIdx).Trim();
			string value = line.Substring(equalsSeparatorIdx + 1).Trim();

			// Everything after the first ; in the value is dropped as a trailing comment.
			int indexOfDot = value.IndexOf(";");
			if (indexOfDot > -1) {
				value = value.Substring(0, indexOfDot).Trim();
			}

			var field = section.GetType().GetField(name);
			if (field == null) {
				Debug.LogError("[INI Parser] Option '" + name + "' does not exists at line " + line);
				return false;
			}

			if (IsNonSerialized(field)) {
				Debug.LogError("[INI Parser] Option '" + name + "' is not serialized at line " + line);
				return false;
			}

			var parser = GetParser(field.FieldType);
			if (parser == null) {
				Debug.LogError("[INI Parser] No parser registered for type: " + field.FieldType.Name);
				return false;
			}

			// A failed parse is only logged, and the method still returns true.
			if (!parser.TryParse(value, out var parsed)) {
				Debug.LogError(string.Format("[INI Parser] Failed to parse field '{0}' (Value: {1}) as {2}", name, value, field.FieldType.Name));
			}
			field.SetValue(section, parsed);
			return true;
		}
	}
}
