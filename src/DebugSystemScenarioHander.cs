/*
 * Lists every key of the system scenario log held by avgDataControl in one Text. An InputField
 * adds or removes a key, and each change redraws the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugSystemScenarioHander : MonoBehaviour
{
	[SerializeField]
	Text _text;
	[SerializeField]
	InputField _addInput;
	[SerializeField]
	InputField _findInput;
	string _finds = string.Empty;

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
		{
			foreach(string s in GameDatas.Instance.systemData.avgDataControl.scenarioLog.Keys)
			{
				// Keys are shown in 15-character cells. A cell equal to the add field text is
				// bolded, and any cell containing the find text turns red.
				string t = string.Format("{0,-15}",s);
				if(t == _addInput.text)
				{
					t = "<b>" +t +"</b>";
				}
				if(!string.IsNullOrEmpty(_findInput.text) && t.IndexOf(_findInput.text) != -1)
				{
					t = "<color=red>" +t +"</color>";
				}
				_text.text+= t;
			}
		}
	}

	public void OnAddLog()
	{
		// Adds the typed name as a system-wide scene log key, then redraws so the new key appears
		// in bold.
		GameDatas.Instance.systemData.avgDataControl.SetSceneLog(_addInput.text);
		this.OnChange();
	}
	public void OnRemoveLog()
	{
		GameDatas.Instance.systemData.avgDataControl.RemoveSceneLog(_addInput.text);
		this.OnChange();
	}
}
