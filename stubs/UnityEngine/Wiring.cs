// Stand-in for the Unity engine: what Unity's serializer and editor would have set up.
// A component's serialized fields get Unity's defaults (empty arrays and lists, "" strings, new
// [Serializable] objects); on scene content (a scene's objects, prefabs, placeholders) a serialized
// reference left empty is wired to a blank placeholder, since no scene files are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Fills a component's empty serialized fields: strings, arrays, lists and [Serializable]
	/// classes get defaults, and on wired objects engine references come from a marked child path
	/// or else from the owner, a scene root or a new placeholder. Cloner copies a GameObject tree
	/// and maps each source object and component to its copy. It then copies serialized fields,
	/// redirecting references inside the tree through that map. Last, it runs the same
	/// default-filling on the copied components before parenting and activation.
	/// </summary>
	internal static class Wiring
	{
		const int MaxDepth = 4;
		static int s_depth;

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static IEnumerable<FieldInfo> Fields(Type type, Type stopAt)
		{
			for (var t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
			}
		}

		internal static bool CanMake(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters;
		}

		/// <summary>A blank object of the scene, made where Unity would have found one.</summary>
		internal static GameObject Placeholder(string name, Transform parent)
		{
			var scene = parent != null ? parent.gameObject.m_scene : Engine.SceneForNewObjects;
			var go = new GameObject(name, scene, true);
			if (parent != null) go.transform.SetParent(parent, false);
			return go;
		}

		internal static void InitSerializedFields(object target, GameObject owner)
		{
			if (s_depth > MaxDepth) return;
			s_depth++;
			try
			{
				foreach (var f in Fields(target.GetType(), typeof(Component)))
				{
					if (f.DeclaringType.Assembly == typeof(Object).Assembly || !IsSerialized(f)) continue;
					if (IsProjectStruct(f.FieldType))
					{
						// a [Serializable] struct of the project: its own references are wired in place
						var boxed = f.GetValue(target);
						InitSerializedFields(boxed, owner);
						f.SetValue(target, boxed);
						continue;
					}
					if (f.GetValue(target) != null) continue;
					var value = (owner != null && owner.Wired ? FromPath(f, owner) : null) ?? DefaultFor(f.FieldType, f.Name, owner);
					if (value != null) f.SetValue(target, value);
				}
			}
			finally
			{
				s_depth--;
			}
		}

		/// <summary>
		/// The project marks a field with the child path its editor tool wired it from (an attribute with
		/// path and count: "this" is the object itself, "unit{0}" with count 9 is unit0..unit8).
		/// </summary>
		static object FromPath(FieldInfo f, GameObject owner)
		{
			var attr = f.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "SetComponentAttribute");
			if (attr == null) return null;
			var path = (string)attr.GetType().GetProperty("path").GetValue(attr);
			var count = (int)attr.GetType().GetProperty("count").GetValue(attr);
			var type = f.FieldType;
			if (count == 0 && !type.IsArray && !IsList(type)) return AtPath(type, path, owner);
			var elem = type.IsArray ? type.GetElementType() : IsList(type) ? type.GetGenericArguments()[0] : null;
			if (elem == null) return null;
			var items = Enumerable.Range(0, count).Select(i => AtPath(elem, string.Format(path, i), owner)).ToList();
			if (type.IsArray)
			{
				var a = Array.CreateInstance(elem, count);
				for (int i = 0; i < count; i++) a.SetValue(items[i], i);
				return a;
			}
			var l = (IList)Activator.CreateInstance(type);
			foreach (var o in items) l.Add(o);
			return l;
		}

		internal static bool IsProjectStruct(Type t) { return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsSerializable && t.Assembly != typeof(Object).Assembly && t.Assembly != typeof(object).Assembly; }

		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static object AtPath(Type type, string path, GameObject owner)
		{
			if (!typeof(Object).IsAssignableFrom(type)) return null;
			var go = path == "this" ? owner : owner.transform.Find(path).gameObject;
			if (type == typeof(GameObject)) return go;
			return typeof(Component).IsAssignableFrom(type) && CanMake(type) ? go.GetComponent(type) : null;
		}

		static object DefaultFor(Type type, string name, GameObject owner)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (IsList(type)) return Activator.CreateInstance(type);
			if (typeof(Object).IsAssignableFrom(type))
			{
				return owner != null && owner.Wired ? PlaceholderFor(type, name, owner) : null;
			}
			if (type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type)
				&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				var o = Activator.CreateInstance(type, true);
				InitSerializedFields(o, owner);
				return o;
			}
			return null;
		}

		static object PlaceholderFor(Type type, string name, GameObject owner)
		{
			if (type == typeof(GameObject)) return Placeholder(name, owner.transform);
			if (typeof(Component).IsAssignableFrom(type))
			{
				// the object's own control (an expander's button, say) before any other of the scene
				var root = owner.GetComponentNoCreate(type) ?? SceneManagement.SceneManager.FindRoot(type);
				if (root != null) return root;
				if (!CanMake(type)) return null;
				return Placeholder(name, owner.transform).GetComponent(type);
			}
			return Resources.Blank(name, type);
		}
	}

	/// <summary>Instantiate: copies an object tree with its components' serialized fields, references inside the tree pointing at the copies.</summary>
	internal static class Cloner
	{
		internal static Transform TransformOf(Object o)
		{
			return (o as GameObject)?.transform ?? (o as Component)?.transform;
		}

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var sourceGo = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceGo == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				// Fields are copied by reference whether serialized or not, so nested
				// [Serializable] objects and lists stay shared with the original. Unity's
				// Instantiate copies only serialized data and gives such objects their own
				// instances.
				foreach (var f in Wiring.Fields(original.GetType(), typeof(Object))) f.SetValue(copy, f.GetValue(original));
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var scene = parent != null ? parent.gameObject.m_scene : Engine.SceneForNewObjects;
			var root = CopyTree(sourceGo, scene, map);
			root.name = sourceGo.name + "(Clone)";
			foreach (var kv in map.ToList())
			{
				if (kv.Key is Component src && !(src is Transform)) CopyFields(src, (Component)kv.Value, map);
			}
			foreach (var kv in map.ToList())
			{
				if (kv.Value is Component c && !(c is Transform)) Wiring.InitSerializedFields(c, c.gameObject);
			}
			if (parent != null) root.transform.SetParent(parent, worldPositionStays);
			Engine.ApplyActivation(root, Engine.NoneActive);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, SceneManagement.SceneData scene, Dictionary<object, object> map)
		{
			var copy = new GameObject(src.name, null, src.Wired);
			map[src] = copy;
			map[src.transform] = copy.transform;
			CopyTransform(src.transform, copy.transform);
			if (!src.activeSelf) copy.SetActive(false);
			foreach (var c in src.ComponentList)
			{
				if (c is Transform || c.m_destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_gameObject = copy;
				copy.ComponentList.Add(cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.Children)
			{
				var cg = CopyTree(child.gameObject, null, map);
				cg.transform.SetParent(copy.transform, false);
			}
			copy.m_scene = scene;
			foreach (var t in copy.transform.SelfAndDescendants()) t.gameObject.m_scene = scene;
			return copy;
		}

		static void CopyTransform(Transform s, Transform d)
		{
			d.localPosition = s.localPosition;
			d.localRotation = s.localRotation;
			d.localScale = s.localScale;
			if (s is RectTransform rs && d is RectTransform rd)
			{
				rd.anchorMin = rs.anchorMin; rd.anchorMax = rs.anchorMax; rd.pivot = rs.pivot; rd.sizeDelta = rs.sizeDelta;
			}
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour bs) ((Behaviour)dst).enabled = bs.enabled;
			foreach (var f in Wiring.Fields(src.GetType(), typeof(Behaviour)))
			{
				if (f.DeclaringType == typeof(Component)) continue;
				bool engineType = f.DeclaringType.Assembly == typeof(Object).Assembly;
				if (f.IsStatic || f.IsLiteral || (!engineType && !Wiring.IsSerialized(f))) continue;
				f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			var type = v.GetType();
			if ((type.IsValueType && !Wiring.IsProjectStruct(type)) || v is string || v is Delegate || depth > 6) return v;
			if (v is Array arr)
			{
				var a = Array.CreateInstance(type.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
				return a;
			}
			if (Wiring.IsList(type))
			{
				var l = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) l.Add(CopyValue(e, map, depth + 1));
				return l;
			}
			if (v is Events.UnityEventBase ev)
			{
				var copy = (Events.UnityEventBase)Activator.CreateInstance(type, true);
				copy.m_persistent.AddRange(ev.m_persistent);
				return copy;
			}
			if (type.IsSerializable && (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
			{
				var c = Activator.CreateInstance(type, true);
				foreach (var f in Wiring.Fields(type, typeof(object)))
				{
					if (!f.IsStatic && !f.IsLiteral) f.SetValue(c, CopyValue(f.GetValue(v), map, depth + 1));
				}
				return c;
			}
			return v;
		}
	}
}
