using UnityEngine;
using UnityEngine.UI;

public class DebugLevelDropdown : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// The dropdown's option index is the debug level itself, so the option order must match
		// the level numbers.
		this.GetComponent<Dropdown>().value = GameDatas.debugLevel;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnChengeLevel(int i)
	{
		GameDatas.debugLevel = i;
	}

}
