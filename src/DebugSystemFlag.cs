/*
 * Edits one integer flag slot through an InputField, where index picks the slot and isSystem
 * chooses systemData.Flags or userData.Flags. OnSet parses and stores the text, then rewrites the
 * field from the stored value.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DataSet;

public class DebugSystemFlag : MonoBehaviour, IDebugFlagSet
{
	[SerializeField]
	InputField _inputField;
	public bool isSystem;
	public int index;

	// Use this for initialization
	void Start()
	{
		this.OnChange();
	}
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Empty here; index and isSystem are set by the spawning control instead.
	/// </summary>
	public void SetInit(string s)
	{
	}

	public void OnChange()
	{
		if(isSystem)
		{
			_inputField.text = GameDatas.Instance.systemData.Flags[index].ToString();
		}
		else
		{
			_inputField.text = GameDatas.Instance.userData.Flags[index].ToString();
		}
	}

	public void OnSet(string s)
	{
		if(isSystem)
		{
			// Non-integer text makes int.Parse throw, and then the flag is left unchanged.
			GameDatas.Instance.systemData.Flags[index] = int.Parse(s);
		}
		else
		{
			GameDatas.Instance.userData.Flags[index] = int.Parse(s);
		}
		this.OnChange();
	}
}
