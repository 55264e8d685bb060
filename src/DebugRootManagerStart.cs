using RootManagers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugRootManagerStart : MonoBehaviour
{
	[SerializeField]
	int _number;
	[SerializeField]
	string _file;

	static bool IsStart=false;
	// Use this for initialization
	void Start()
	{
		// IsStart is static and survives scene loads, so the debug init scene loads at most once
		// per run. It never loads once RootManager has started.
		if(!IsStart && !RootManager.isStart)
		{
			// Map data is set before the load because LoadScene replaces this scene.
			this.GetComponent<TestMapLOader>().SetData();
			SceneManager.LoadScene("DebugInitGameScene");
			IsStart=true;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
