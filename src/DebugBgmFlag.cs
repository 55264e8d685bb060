/*
 * Binds a Toggle to one BGM log entry, keyed by this GameObject's name. OnSet adds or removes the
 * entry in avgDataControl, then OnChange re-reads it so the toggle matches the stored state.
 */
using AvgSystem;
using UnityEngine;
using UnityEngine.UI;


public class DebugBgmFlag : MonoBehaviour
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
		_toggle.isOn = GameDatas.Instance.systemData.avgDataControl.CheckBgmLog(this.gameObject.name);
	}

	public void OnSet(bool b)
	{
		avgDataControlSystem obj = GameDatas.Instance.systemData.avgDataControl;
		if (b)
		{
			obj.SetBgmLog(this.gameObject.name);
		}
		else
		{
			obj.RemoveBgmLog(this.gameObject.name);
		}
		this.OnChange();
	}
}
