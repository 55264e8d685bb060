/*
 * Binds a Toggle to the user scene log entry named after this GameObject. OnSet adds or removes it
 * in avgDataUser, then OnChange re-reads the stored state.
 */
using UnityEngine;
using UnityEngine.UI;


public class DebugScenarioFlag : MonoBehaviour
{
	[SerializeField]
	Toggle _toggle;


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
		_toggle.isOn = GameDatas.Instance.avgDataUser.CheckSceneLog(this.gameObject.name);
	}

	public void OnSet(bool b)
	{
		if(b)
		{
			GameDatas.Instance.avgDataUser.SetSceneLog(this.gameObject.name);
		}
		else
		{
			GameDatas.Instance.avgDataUser.RemoveSceneLog(this.gameObject.name);
		}
		this.OnChange();
	}
}
