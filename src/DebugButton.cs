/*
 * Debug buttons that drive RootManager navigation. They step to the "next" or "jump" node, record
 * a battle result and then step, or jump to the node named by the inspector id, taken as a number
 * or a name.
 */
using RootManagers;
using UnityEngine;

public class DebugButton : MonoBehaviour
{
	public string title = string.Empty;

	public bool numeric=true;

	public string id=string.Empty;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnNext()
	{
		RootManager.GoRootNode("next");
	}

	public void OnNextWin()
	{
		// The static result is set before the step, so the node reached by "next" can already read
		// it.
		defaultNodeEventClass.EventBattleRes = true;
		RootManager.GoRootNode("next");
	}

	public void OnNextLose()
	{
		defaultNodeEventClass.EventBattleRes = false;
		RootManager.GoRootNode("next");
	}

	public void OnJump()
	{
		RootManager.GoRootNode("jump");
	}

	public void OnJump(int n)
	{
		RootManager.GoRootNode(n);
	}

	public void OnJumpID()
	{
		if(numeric)
		{
			// When numeric is set, id must be integer text, or int.Parse throws.
			RootManager.GoRootNode(int.Parse(id));
		}
		else
		{
			RootManager.GoRootNode(id);
		}
	}
}
