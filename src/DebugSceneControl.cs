using UnityEngine;
using RootManagers;

public class DebugSceneControl : MonoBehaviour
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
	/// Button hook that hands control back to the title through RootManager.
	/// </summary>
	public void OnReturnTitle()
	{
		RootManager.OnReturnTitle();
	}
}
