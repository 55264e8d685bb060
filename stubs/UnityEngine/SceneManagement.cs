// Stand-in for the Unity engine: scenes. A scene is built from the table that the host registers
// (Engine.RegisterScene); single loads unload the other scenes but keep DontDestroyOnLoad objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_done;
		internal int m_frames;
		public bool isDone { get { return m_done; } }
		/// <summary>
		/// progress has no figure between 0 and 0.9 in this stub, since a load happens in one step
		/// at the end of a frame; in Unity, progress climbs while the scene loads.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;

		/// <summary>Unity's figure: 0.9 once loaded, waiting for activation; 1 when done.</summary>
		public float progress { get { return m_done ? 1f : m_frames > 0 ? 0.9f : 0f; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	internal sealed class SceneData
	{
		internal readonly string Name;
		internal bool Loaded;
		internal readonly List<Component> Roots = new List<Component>();
		internal SceneData(string name) { Name = name; }
	}

	public struct Scene
	{
		readonly SceneData m_data;
		internal Scene(SceneData data) { m_data = data; }
		public string name { get { return m_data?.Name; } }
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> s_table = new Dictionary<string, Action>();
		static readonly List<SceneData> s_loaded = new List<SceneData>();
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> s_pending = new List<(string, LoadSceneMode, AsyncOperation)>();
		internal static SceneData DontDestroyScene = new SceneData("DontDestroyOnLoad") { Loaded = true };
		static SceneData s_untitled;

		internal static SceneData BuildingScene;
		internal static bool DeferWiring;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		internal static SceneData ActiveData
		{
			get
			{
				if (s_loaded.Count > 0) return s_loaded[0];
				if (s_untitled == null) s_untitled = new SceneData("") { Loaded = true };
				return s_untitled;
			}
		}

		public static int sceneCount { get { return Math.Max(1, s_loaded.Count); } }
		public static Scene GetSceneAt(int index) { return new Scene(s_loaded.Count == 0 ? ActiveData : s_loaded[index]); }
		public static Scene GetActiveScene() { return new Scene(ActiveData); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		/// <summary>As in Unity, the load happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { s_pending.Add((sceneName, mode, null)); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			s_pending.Add((sceneName, mode, op));
			return op;
		}

		internal static void Register(string name, Action build) { s_table[name] = build; }

		internal static Component FindRoot(Type type)
		{
			foreach (var s in s_loaded.Concat(new[] { BuildingScene, DontDestroyScene }))
			{
				if (s == null) continue;
				foreach (var c in s.Roots) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			}
			return null;
		}

		internal static void ProcessPending()
		{
			foreach (var p in s_pending.ToList())
			{
				if (p.op != null)
				{
					p.op.m_frames++;
					if (!p.op.allowSceneActivation) continue;
				}
				s_pending.Remove(p);
				Load(p.name, p.mode);
				if (p.op != null) p.op.m_done = true;
			}
		}

		static void Load(string name, LoadSceneMode mode)
		{
			if (!s_table.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				foreach (var s in s_loaded.ToList().Concat(s_untitled != null ? new[] { s_untitled } : new SceneData[0])) Unload(s);
				s_untitled = null;
			}
			var data = new SceneData(name);
			s_loaded.Add(data);
			BuildingScene = data;
			try
			{
				// the scene's objects are all made before any is wired to another, as in a scene file
				DeferWiring = true;
				build();
				DeferWiring = false;
				var made = Engine.LiveObjects().Where(o => o.m_scene == data).SelectMany(o => o.ComponentList).ToList();
				foreach (var c in made) if (!(c is Transform)) Wiring.InitSerializedFields(c, c.gameObject);
			}
			finally
			{
				DeferWiring = false;
				BuildingScene = null;
			}
			var roots = Engine.LiveObjects().Where(o => o.m_scene == data && o.transform.parent == null).ToList();
			data.Loaded = true;
			foreach (var root in roots) Engine.ApplyActivation(root, Engine.NoneActive);
			sceneLoaded?.Invoke(new Scene(data), mode);
		}

		static void Unload(SceneData s)
		{
			foreach (var go in Engine.LiveObjects().Where(o => o.m_scene == s && o.transform.parent == null).ToList()) Engine.DestroyNow(go);
			s_loaded.Remove(s);
		}

		internal static void Reset()
		{
			s_loaded.Clear();
			s_pending.Clear();
			s_untitled = null;
			DontDestroyScene = new SceneData("DontDestroyOnLoad") { Loaded = true };
			BuildingScene = null;
		}
	}
}
