using System;
using System.Collections.Generic;

/// <summary>
/// The activity log kept in the user data: the cut-in banners' log lines, newest first, as the
/// log view lists them.
/// </summary>
[Serializable]
public class ActiveLogControl
{
	public List<string> ActiveLog = new List<string>();

	public int Count { get { return ActiveLog.Count; } }

	public void AddActiveLog(string s)
	{
		ActiveLog.Insert(0, s);
	}
}
