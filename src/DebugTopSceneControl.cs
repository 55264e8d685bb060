/*
 * Debug navigation buttons for RootManager. They step to the "next" or "jump" node, or jump to a
 * node given by name or number, including the name of the clicked button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using RootManagers;

public class DebugTopSceneControl : MonoBehaviour
{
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
	public void OnJump()
	{
		RootManager.GoRootNode("jump");
	}
	public void OnJump(string s)
	{
		RootManager.GoRootNode(s);
	}
	public void OnJump(int n)
	{
		RootManager.GoRootNode(n);
	}
	public void OnJumpId(string s)
	{
		RootManager.GoRootNode(int.Parse(s));
	}

	public void OnJumpNext()
	{
		// Uses the clicked UI object's name as the node key. OnJumpName parses that name as an int
		// instead, so its buttons need numeric names.
		RootManager.GoRootNode(EventSystem.current.currentSelectedGameObject.name);
	}
	public void OnJumpName()
	{
		RootManager.GoRootNode(int.Parse(EventSystem.current.currentSelectedGameObject.name));
	}
}
