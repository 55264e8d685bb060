// Stand-in for the Unity engine: GameObject, the node of the object tree that holds components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> ComponentList = new List<Component>();
		bool m_active = true;
		internal SceneManagement.SceneData m_scene;

		/// <summary>
		/// Scene content made by the host (a scene's objects, a prefab, a placeholder): what Unity would have
		/// wired in the editor (a serialized reference, a child looked up by name, a component asked of it) is
		/// made here on demand as a blank placeholder.
		/// </summary>
		internal bool Wired;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, Engine.SceneForNewObjects, false) { }

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}

		internal GameObject(string name, SceneManagement.SceneData scene, bool wired)
		{
			this.name = name;
			Wired = wired;
			m_scene = scene;
			var t = new RectTransform();
			t.m_gameObject = this;
			ComponentList.Add(t);
			transform = t;
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed || !m_active) return false;
				var p = transform.parent;
				return p == null ? m_scene != null && m_scene.Loaded : p.gameObject.activeInHierarchy;
			}
		}

		public SceneManagement.Scene scene { get { return new SceneManagement.Scene(m_scene); } }

		public void SetActive(bool value)
		{
			if (m_active == value || m_destroyed) return;
			var before = Engine.ActiveStates(this);
			m_active = value;
			Engine.ApplyActivation(this, before);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return transform;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (var r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (r != null && GetComponentNoCreate(r) == null) AddComponent(r);
				}
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			ComponentList.Add(c);
			if (!SceneManagement.SceneManager.DeferWiring) Wiring.InitSerializedFields(c, this);
			if (activeInHierarchy) Engine.Activate(c);
			return c;
		}

		internal Component GetComponentNoCreate(Type type)
		{
			foreach (var c in ComponentList) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			var c = GetComponentNoCreate(type);
			// The bundled add-on's controllers are in no scene: the add-on adds them to the screens itself, and the
			// screens ask for them before it has, expecting none.
			if (c == null && Wired && Wiring.CanMake(type) && type.Namespace != "UIMod.Components") c = AddComponent(type);
			return c;
		}

		public T[] GetComponents<T>() { return ComponentList.Where(c => c is T && !c.m_destroyed).Cast<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			var found = GetComponentsInChildren<T>(includeInactive);
			if (found.Length > 0) return found[0];
			return Wired ? GetComponent<T>() : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results)
		{
			results.Clear();
			Collect(this, false, results);
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy && go.m_scene != null) return;
			foreach (var c in go.ComponentList) if (c is T t && !c.m_destroyed) list.Add(t);
			foreach (var child in go.transform.Children) Collect(child.gameObject, includeInactive, list);
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponentNoCreate(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		// ---- finding ----

		/// <summary>Finds an active object by name or by path ("A/B": a B under an A; "/A/B": under the root A).</summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool fromRoot = name.StartsWith("/");
			var parts = name.TrimStart('/').Split('/');
			foreach (var go in Engine.LiveObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[0] || (fromRoot && go.transform.parent != null)) continue;
				if (parts.Length == 1) return go;
				var t = go.transform.Find(string.Join("/", parts.Skip(1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal void MoveToScene(SceneManagement.SceneData scene)
		{
			var before = Engine.ActiveStates(this);
			foreach (var t in transform.SelfAndDescendants()) t.gameObject.m_scene = scene;
			Engine.ApplyActivation(this, before);
		}
	}
}
