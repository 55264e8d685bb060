using UnityEngine;
using UnityEngine.UI;

public class DebugSystemScenarioFlag : MonoBehaviour
{
	[SerializeField]
	Text _text;


	// Use this for initialization
	void Start()
	{
		this.OnChange();
	}
	// Update is called once per frame
	void Update()
	{
	}
	public void OnChange()
	{
		_text.text = string.Empty;
		// Lists the system scene log keys joined by commas, with a comma after the last one too.
		foreach(string s in GameDatas.Instance.systemData.avgDataControl.scenarioLog.Keys)
		{
			_text.text += s+",";
		}
	}
}
