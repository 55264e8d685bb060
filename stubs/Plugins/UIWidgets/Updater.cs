// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Updater and UIWidgets.IUpdatable): calls
// RunUpdate on the registered objects once a frame, and runs one-off actions at the end of a frame.
// It ticks on the stand-in engine's UnityEngine.Engine.FrameTick (after LateUpdate).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
	/// <summary>An object that Updater calls each frame.</summary>
	public interface IUpdatable
	{
		void RunUpdate();
	}

	public static class Updater
	{
		static readonly List<IUpdatable> s_targets = new List<IUpdatable>();
		static readonly List<KeyValuePair<Component, Action>> s_once = new List<KeyValuePair<Component, Action>>();
		static bool s_hooked;

		static void Hook()
		{
			if (s_hooked) return;
			s_hooked = true;
			Engine.FrameTick += Tick;
		}

		// by reference: a destroyed UnityEngine.Object is not Equal even to itself
		static int IndexOf(IUpdatable target)
		{
			for (int i = 0; i < s_targets.Count; i++) if (ReferenceEquals(s_targets[i], target)) return i;
			return -1;
		}

		/// <summary>Calls target.RunUpdate() every frame from now on (once, however often it is added).</summary>
		public static void Add(IUpdatable target)
		{
			if (target == null) return;
			Hook();
			if (IndexOf(target) < 0) s_targets.Add(target);
		}

		/// <summary>Stops calling target.RunUpdate().</summary>
		public static void Remove(IUpdatable target)
		{
			var i = IndexOf(target);
			if (i >= 0) s_targets.RemoveAt(i);
		}

		/// <summary>Runs the action once, at the next frame tick, unless the target is destroyed by then.</summary>
		public static void RunOnce(Component target, Action action)
		{
			if (action == null) return;
			Hook();
			s_once.Add(new KeyValuePair<Component, Action>(target, action));
		}

		static void Tick()
		{
			foreach (var target in s_targets.ToArray())
			{
				if (IndexOf(target) < 0) continue; // removed by an earlier one this frame
				if (Utilities.IsNull(target))
				{
					Remove(target);
					continue;
				}
				try
				{
					target.RunUpdate();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}

			// actions queued while these run wait for the next tick
			var due = s_once.ToArray();
			s_once.RemoveRange(0, due.Length);
			foreach (var kv in due)
			{
				if (!ReferenceEquals(kv.Key, null) && kv.Key == null) continue;
				try
				{
					kv.Value();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
