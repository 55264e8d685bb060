/*
 * Lists every key of the user scenario log in one Text and lets an InputField add or remove a key.
 * Each add or remove redraws the whole list.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugScenarioHander : MonoBehaviour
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
			foreach(string s in GameDatas.Instance.avgDataUser.scenarioLog.Keys)
			{
				// Each key is left-aligned in a 15-character cell, and cells run together without
				// separators. A cell equal to the add field text is bolded, and a cell containing
				// the find text is wrapped in red rich-text color.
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
		GameDatas.Instance.avgDataUser.SetSceneLog(_addInput.text);
		this.OnChange();
	}
	public void OnRemoveLog()
	{
		GameDatas.Instance.avgDataUser.RemoveSceneLog(_addInput.text);
		this.OnChange();
	}
}
