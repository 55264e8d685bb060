// Stand-in for the Unity engine: UnityEngine.Events. Events are not sealed: the game subclasses them.
// A listener added while a scene is built (by the start's scene table, as the scene file would set it) is a
// persistent one: it counts in GetPersistentEventCount, stays through RemoveAllListeners and is copied by Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] internal readonly List<Delegate> m_persistent = new List<Delegate>();
		[NonSerialized] internal readonly List<Delegate> m_calls = new List<Delegate>();

		public void RemoveAllListeners() { m_calls.Clear(); }
		public int GetPersistentEventCount() { return m_persistent.Count; }

		internal void Add(Delegate call)
		{
			if (SceneManagement.SceneManager.BuildingScene != null) m_persistent.Add(call);
			else m_calls.Add(call);
		}

		internal void Remove(Delegate call) { m_calls.Remove(call); }

		internal IEnumerable<T> Calls<T>() where T : Delegate { return m_persistent.Concat(m_calls).OfType<T>().ToList(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (var c in Calls<UnityAction>()) c(); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (var c in Calls<UnityAction<T0>>()) c(arg0); }
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (var c in Calls<UnityAction<T0, T1>>()) c(arg0, arg1); }
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (var c in Calls<UnityAction<T0, T1, T2>>()) c(arg0, arg1, arg2); }
	}
}
