/*
 * Resolves readable type names and Type objects from full names, caching both in dictionaries held
 * by StaticFields.Instance, and converts objects to and from Base64 strings with BinaryFormatter.
 * GetFriendlyTypeName memoizes GetFriendlyTypeNameInternal, which calls back into
 * GetFriendlyTypeName for declaring types and generic arguments, so those inner names are cached
 * too. Serialize and Deserialize are inverses of each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UIWidgets.Attributes;
using UnityEngine;

namespace UIWidgets {

	/// <summary>
	/// Editor utilities.
	/// </summary>
	public static class UtilitiesEditor {
		static Dictionary<Type, string> Types2FriendlyName
		{
			get
			{
				return StaticFields.Instance.Types2FriendlyName;
			}
		}

		static Dictionary<string, Type> TypesCache
		{
			get
			{
				return StaticFields.Instance.TypesCache;
			}
		}

		/// <summary>
		/// Prints a human-readable name of a type, with generic type arguments.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <returns>Friendly name.</returns>
		public static string GetFriendlyTypeName(Type type) {
			string friendlyName;

			if (!Types2FriendlyName.TryGetValue(type, out friendlyName)) {
				friendlyName = GetFriendlyTypeNameInternal(type);
				Types2FriendlyName[type] = friendlyName;
			}

			return friendlyName;
		}

		static string GetFriendlyTypeNameInternal(Type type) {
			var name = type.Name;

			if (!type.IsGenericType) {
				var nspace = string.IsNullOrEmpty(type.Namespace) ? string.Empty : type.Namespace + ".";
				// For a nested type the declaring type's name already carries the namespace, so it
				// is not added again: Inner nested in N.Outer gives "N.Outer.Inner".
				return (type.DeclaringType == null ? nspace : GetFriendlyTypeName(type.DeclaringType) + ".") + name;
			}

			// Drops the arity suffix, so "Dictionary`2" becomes "Dictionary".
			var index = name.IndexOf('`');
			if (index > 0) {
				name = name.Remove(index);
			}

			var sb = new StringBuilder();

			if (type.DeclaringType != null) {
				sb.Append(GetFriendlyTypeName(type.DeclaringType));
				sb.Append(".");
			} else if (!string.IsNullOrEmpty(type.Namespace)) {
				sb.Append(type.Namespace);
				sb.Append(".");
			}

			sb.Append(name);
			sb.Append('<');

			var arguments = type.GetGenericArguments();
			for (var i = 0; i < arguments.Length; i++) {
				// Open generic parameters keep their own name: typeof(List<>) gives
				// "System.Collections.Generic.List<T>", while Dictionary<string,int> gives
				// "System.Collections.Generic.Dictionary<System.String,System.Int32>".
				var arg_name = arguments[i].IsGenericParameter ? arguments[i].Name : GetFriendlyTypeName(arguments[i]);

				if (i > 0) {
					sb.Append(',');
				}

				sb.Append(arg_name);
			}

			sb.Append('>');

			return sb.ToString();
		}

		/// <summary>
		/// Returns the Type with the given name.
		/// </summary>
		/// <param name="typename">Type name.</param>
		/// <returns>Type if any.</returns>
		public static Type GetType(string typename) {
			Type result;

			// The cache is filled from all loaded assemblies only while it is empty.
			if (TypesCache.Count == 0) {
				var assemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (var assembly in assemblies) {
					Type[] types;
					try {
						types = assembly.GetTypes();
					} catch (ReflectionTypeLoadException e) {
						// On a partial load, e.Types holds null for each type that failed, which
						// the null check below skips.
						types = e.Types;
					}

					foreach (var type in types) {
						if (type != null) {
							// When two assemblies share a full name, the one enumerated later
							// wins.
							TypesCache[type.FullName] = type;
						}
					}
				}
			}

			if (TypesCache.TryGetValue(typename, out result)) {
				return result;
			}

			return null;
		}

		/// <summary>
		/// Serialize the specified object.
		/// </summary>
		/// <param name="obj">Object to serialize.</param>
		/// <returns>Serialized object in string.</returns>
		public static string Serialize(object obj) {
			var formatter = new BinaryFormatter();
			using (var stream = new MemoryStream()) {
				formatter.Serialize(stream, obj);
				// Base64 turns the raw bytes into a string.
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		/// <summary>
		/// Deserialize object from the specified string.
		/// </summary>
		/// <param name="encoded">Encoded string.</param>
		/// <typeparam name="T">Type of object.</typeparam>
		/// <returns>Deserialized object.</returns>
		public static T Deserialize<T>(string encoded) {
			var formatter = new BinaryFormatter();
			var stream = new MemoryStream();
			var bytes = Convert.FromBase64String(encoded);
			stream.Write(bytes, 0, bytes.Length);
			// Write leaves the position at the end, so the stream must be rewound before the
			// formatter reads it.
			stream.Seek(0, SeekOrigin.Begin);
			return (T)formatter.Deserialize(stream);
		}
	}
}
