// Stand-in for the Unity engine: coroutines and the yield instructions, run by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour Owner;
		internal readonly IEnumerator Routine;
		internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
		internal Func<bool> Waiting;
		internal Coroutines.Phase ResumeIn = Coroutines.Phase.Update;
		internal bool Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			Routine = routine;
			Stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;
		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	internal static class Coroutines
	{
		internal enum Phase { Update, EndOfFrame }

		static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine(owner, routine);
			s_running.Add(co);
			Advance(co);
			return co;
		}

		internal static void Clear() { s_running.Clear(); }

		internal static void Resume(Phase phase)
		{
			foreach (var co in s_running.ToList())
			{
				if (co.Done || co.ResumeIn != phase) continue;
				if (co.Waiting != null && co.Waiting()) continue;
				co.Waiting = null;
				Advance(co);
			}
			s_running.RemoveAll(c => c.Done);
		}

		/// <summary>Runs the coroutine up to its next yield and sets what it waits for.</summary>
		static void Advance(Coroutine co)
		{
			while (!co.Done)
			{
				if (co.Owner.m_destroyed || !co.Owner.gameObject.activeInHierarchy) { Finish(co); return; }
				var top = co.Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (!more)
				{
					co.Stack.Pop();
					if (co.Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				var y = top.Current;
				co.ResumeIn = Phase.Update;
				switch (y)
				{
					case null:
						return;
					case WaitForSeconds w:
						float until = Time.time + w.Seconds;
						co.Waiting = () => Time.time < until - 1e-5f;
						return;
					case WaitForEndOfFrame _:
						co.ResumeIn = Phase.EndOfFrame;
						return;
					case Coroutine other:
						co.Waiting = () => !other.Done;
						return;
					case AsyncOperation op:
						co.Waiting = () => !op.isDone;
						return;
					case IEnumerator nested:
						co.Stack.Push(nested);
						continue;
					default:
						return;
				}
			}
		}

		static void Finish(Coroutine co)
		{
			co.Done = true;
		}

		internal static void Stop(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null && routine.Owner == owner) routine.Done = true;
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (var co in s_running) if (co.Owner == owner && co.Routine == routine) co.Done = true;
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (var co in s_running)
			{
				// Stops every routine of this owner whose enumerator type name begins with the
				// method name in angle brackets, whichever overload started it, whereas Unity
				// stops by name only coroutines started with StartCoroutine(string).
				if (co.Owner == owner && co.Routine.GetType().Name.StartsWith("<" + methodName + ">")) co.Done = true;
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (var co in s_running) if (co.Owner == owner) co.Done = true;
		}
	}
}
