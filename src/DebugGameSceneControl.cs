using UnityEngine;
using RootManagers;

public class DebugGameSceneControl : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Starts the normal load process, while the other two buttons move by named node.
	/// </summary>
	public void OnNormalStart()
	{
		GameDatas.Instance.loadProcessStart();
	}
	public void OnAvgSingle()
	{
		RootManager.GoRootNode("avgsingle");
	}
	public void OnReturn()
	{
		RootManager.GoRootNode("back");
	}
}
