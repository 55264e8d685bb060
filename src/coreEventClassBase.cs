/*
 * Serves as the base for event hook classes, giving them shortcuts to the shared game data and a
 * way to call one of their own public methods by name.
 */
using UnityEngine;
using CoreSystem;
using AvgSystem;

using System.Reflection;

//コアイベントのフックベース
public abstract class coreEventClassBase{

	public abstract int callFunction(string name,object[] arg,object[] option = null);

	public enum EventType
	{
		Pre,
		Start = Pre,	// AvgEventUser's name for Pre: the cut's pre-event, run as the cut starts
		/// <summary>
		/// Post follows the aliased Start, so its value is 1.
		/// </summary>
		Post,
		Select,
		Init,
		Load,
		End,
		Scene
	}
    /// <summary>
    /// NULL and NORMAL share 0, so callers cannot tell them apart.
    /// </summary>
    public const int NULL = 0;
    public const int NORMAL = 0;
    public const int SKIP = 1;
    public const int END = 2;

    protected userDataSet _userData { get { return GameDatas.Instance.userData; } }  //主にユーザーデータ
	protected systemDataSet _systemData { get { return GameDatas.Instance.systemData; } }  //主にシステムデータ
	protected avgDataControlUser _avgDataUser { get { return GameDatas.Instance.avgDataUser; }}  //主にavgユーザーデータ

	public coreEventClassBase() { }


	//関数実行
	public int execFunction(string name, object[] option)
	{
		// Returns -1 when name is empty, is "-", or names no public method. Otherwise it returns
		// the invoked method's result cast to int, with option as its arguments.
		var ret = -1 ;
		if(string.IsNullOrEmpty(name) || name == "-")
		{
			return ret;
		}
		MethodInfo mi = this.GetType().GetMethod(name);
		if(mi != null)
		{
			ret = (int)mi.Invoke(this,option);
		}

		return ret;
	}



}
