/*
 * Holds one user's scenario position and history: current file and index, jump target, indexer
 * data, the scene tags seen so far and a bounded call stack. stackCall pushes a file and index
 * pair and returnCall pops the newest one, so the two calls must be paired.
 */
using System.Collections.Generic;
using System;

using UnityEngine.UI;
using UnityEngine;

namespace AvgSystem
{
	[Serializable]
	public class avgDataControlUser
	{
		public int indexNum;
		public int indexMax;
		public string filename = string.Empty;
		public string jumpfile = string.Empty;
		public string jumplabel = string.Empty;
		public bool onLoaded;
		public bool indexerMode;
		public avgDataControlIndexer indexerData;
		public avgViewControlData stage;
		public Dictionary<string, string> scenarioLog;

		public List<CALLSTACKS> callStack;

		public avgDataControlUser()
		{
			indexNum = 0;
			indexMax = 0;
			filename = string.Empty;
			jumpfile = string.Empty;
			jumplabel = string.Empty;
			indexerMode = false;
			indexerData = new avgDataControlIndexer();
			scenarioLog = new Dictionary<string, string>();
			callStack = new List<CALLSTACKS>();
		}
		/// <summary>
		/// シナリオのログにセットする
		/// </summary>
		/// <returns><c>true</c>, if scene log was set, <c>false</c> otherwise.</returns>
		/// <param name="fn">Fileneam with path</param>
		public bool SetSceneLog(string fn)
		{
			// Returns true only when the name is newly added; empty input and an already recorded
			// name both return false.
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			if (!scenarioLog.ContainsKey(fn))
			{
				scenarioLog[fn] = fn;
				return true;
			}
			return false;
		}
		public bool GetSceneLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			return scenarioLog.ContainsKey(fn);
		}
		public bool CheckSceneLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			return scenarioLog.ContainsKey(fn);
		}
		public void RemoveSceneLog(string fn)
		{
			if (!string.IsNullOrEmpty(fn))
			{
				if (scenarioLog.ContainsKey(fn))
				{
					scenarioLog.Remove(fn);
				}
			}
		}
		public void ClearSceneLog()
		{
			scenarioLog.Clear();
		}
		public void stackCall(string s, int n)
		{
			// With 11 entries already held, the oldest is dropped before adding, so the stack
			// keeps at most 11: count 11, then 10, then 11 again.
			if (callStack.Count > 10)
			{
				callStack.RemoveAt(0);
			}
			callStack.Add(new CALLSTACKS(s, n));
		}

		public CALLSTACKS returnCall()
		{
			// Takes the newest entry; on an empty stack the index is -1 and the list access
			// throws.
			var v = callStack[callStack.Count - 1];
			callStack.RemoveAt(callStack.Count - 1);
			return v;
		}

		[System.Serializable]
		public class CALLSTACKS
		{
			public string file;
			public int index;
			public CALLSTACKS( string s, int n )
			{
				file = s;
				index = n;
			}
		}
	}
}
