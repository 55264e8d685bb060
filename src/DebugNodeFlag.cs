/*
 * Binds a Toggle to an image log flag keyed by this GameObject's name. It reads through
 * CheckImageLog2 and writes through SetImageLog or RemoveImageLog, re-reading after each write.
 */
using AvgSystem;
using UnityEngine;
using UnityEngine.UI;

public class DebugNodeFlag : MonoBehaviour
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
		_toggle.isOn = GameDatas.Instance.systemData.avgDataControl.CheckImageLog2(this.gameObject.name);
	}

	public void OnSet(bool b)
	{
		avgDataControlSystem obj = GameDatas.Instance.systemData.avgDataControl;
		if (b)
		{
			obj.SetImageLog(this.gameObject.name);
		}
		else
		{
			obj.RemoveImageLog(this.gameObject.name);
		}
		this.OnChange();
	}
}
