// Stand-in for the Unity engine: the player loop. It keeps the live objects, sends the messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy...) at Unity's moments and runs
// one frame at a time with a fixed Time.deltaTime. The host (the start, or a test) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host calls to run the engine: frames, and a reset between runs.</summary>
	public static class Engine
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();

		/// <summary>Raised once a frame after LateUpdate, for plug-ins that tick (tweens).</summary>
		public static event Action FrameTick;

		internal static SceneManagement.SceneData SceneForNewObjects
		{
			get { return SceneManagement.SceneManager.BuildingScene ?? SceneManagement.SceneManager.ActiveData; }
		}

		internal static void Register(GameObject go) { s_objects.Add(go); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return s_objects.Where(o => !o.m_destroyed && o.m_scene != null).ToList();
		}

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, end of frame, destroys and scene loads.</summary>
		public static void Step()
		{
			Time.Advance();
			foreach (var b in Behaviours()) CallStart(b);
			foreach (var b in Behaviours()) { CallStart(b); if (Live(b)) Messages.Send(b, "Update"); }
			Coroutines.Resume(Coroutines.Phase.Update);
			foreach (var b in Behaviours()) if (b.m_started && Live(b)) Messages.Send(b, "LateUpdate");
			FrameTick?.Invoke();
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			RunDestroyQueue();
			SceneManagement.SceneManager.ProcessPending();
			Application.EndFrame(Behaviours());
			Input.EndFrame();
		}

		/// <summary>Forgets every object and scene, for a fresh run (tests).</summary>
		public static void Reset()
		{
			foreach (var go in s_objects.ToList()) if (!go.m_destroyed) DestroyTree(go, false);
			s_objects.Clear();
			s_destroyQueue.Clear();
			Coroutines.Clear();
			SceneManagement.SceneManager.Reset();
			Time.Reset();
			Input.Reset();
			Application.Reset();
		}

		// ---- the host's scene table ----

		/// <summary>Names a scene that the code loads, with what builds its content (Engine.CreateObject calls).</summary>
		public static void RegisterScene(string name, Action build) { SceneManagement.SceneManager.Register(name, build); }

		/// <summary>Names a prefab that the code loads from Resources, with what fills its root object.</summary>
		public static void RegisterPrefab(string path, Action<GameObject> build) { Resources.RegisterPrefab(path, build); }

		/// <summary>Makes an object of scene content (wired: see GameObject.Wired) holding the given components.</summary>
		public static GameObject CreateObject(string name, params Type[] components)
		{
			var scene = SceneManagement.SceneManager.BuildingScene;
			var go = new GameObject(name, scene ?? SceneForNewObjects, true);
			foreach (var t in components)
			{
				var c = go.AddComponent(t);
				if (scene != null) scene.Roots.Add(c);
			}
			return go;
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.ComponentList) if (c is MonoBehaviour mb && mb.enabled && !mb.m_destroyed) list.Add(mb);
			}
			return list;
		}

		static bool Live(MonoBehaviour b) { return !b.m_destroyed && b.isActiveAndEnabled; }

		static void CallStart(MonoBehaviour b)
		{
			if (b.m_started || !Live(b) || !b.m_awoken) return;
			b.m_started = true;
			Messages.Send(b, "Start");
		}

		// ---- activation ----

		internal static Dictionary<GameObject, bool> ActiveStates(GameObject root)
		{
			var d = new Dictionary<GameObject, bool>();
			foreach (var t in root.transform.SelfAndDescendants()) d[t.gameObject] = t.gameObject.activeInHierarchy;
			return d;
		}

		/// <summary>The states before a tree comes into a scene for the first time: none of it was active.</summary>
		internal static readonly Dictionary<GameObject, bool> NoneActive = new Dictionary<GameObject, bool>();

		internal static void ApplyActivation(GameObject root, Dictionary<GameObject, bool> before)
		{
			foreach (var t in root.transform.SelfAndDescendants())
			{
				var go = t.gameObject;
				bool was = before.TryGetValue(go, out var w) && w, now = go.activeInHierarchy;
				if (was == now) continue;
				foreach (var c in go.ComponentList.ToList())
				{
					if (now) Activate(c);
					else Deactivate(c);
				}
			}
		}

		/// <summary>Awake once, then OnEnable if enabled; for a component whose object is active in a scene.</summary>
		internal static void Activate(Component c)
		{
			if (c.m_destroyed) return;
			if (!c.m_awoken)
			{
				c.m_awoken = true;
				Messages.Send(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.m_enableCalled && c.gameObject.activeInHierarchy)
			{
				c.m_enableCalled = true;
				Messages.Send(c, "OnEnable");
			}
		}

		static void Deactivate(Component c)
		{
			if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
			if (c.m_enableCalled)
			{
				c.m_enableCalled = false;
				Messages.Send(c, "OnDisable");
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.m_gameObject == null || !b.m_gameObject.activeInHierarchy) return;
			if (b.enabled) Activate(b);
			else if (b.m_enableCalled) { b.m_enableCalled = false; Messages.Send(b, "OnDisable"); }
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroyQueue()
		{
			foreach (var kv in s_destroyQueue.ToList())
			{
				if (kv.Value > Time.time + 1e-5f) continue;
				s_destroyQueue.Remove(kv);
				DestroyNow(kv.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go) DestroyTree(go, true);
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyTree(c.gameObject, true); return; }
				Deactivate(c);
				if (c.m_awoken) Messages.Send(c, "OnDestroy");
				c.m_destroyed = true;
				c.gameObject.ComponentList.Remove(c);
			}
			else obj.m_destroyed = true;
		}

		static void DestroyTree(GameObject go, bool detach)
		{
			if (go.m_destroyed) return;
			if (detach && go.transform.parent != null)
			{
				go.transform.parent.Children.Remove(go.transform);
			}
			foreach (var t in go.transform.SelfAndDescendants().Reverse().ToList())
			{
				var g = t.gameObject;
				bool active = g.activeInHierarchy;
				foreach (var c in g.ComponentList.ToList())
				{
					if (active) Deactivate(c);
					if (c.m_awoken) Messages.Send(c, "OnDestroy");
					c.m_destroyed = true;
				}
				g.m_destroyed = true;
			}
			s_objects.RemoveAll(o => o.m_destroyed);
		}
	}

	/// <summary>Sends a message by name, as Unity does: the most derived method of that name with no parameters.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			if (s_cache.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			s_cache[(type, name)] = m;
			return m;
		}

		internal static void Send(Component c, string name)
		{
			var m = Find(c.GetType(), name);
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
			{
				Coroutines.Start(mb, routine);
			}
		}
	}
}
