/*
 * Shows and edits one avgDataControl log flag, keyed by this GameObject's name, with _flagType
 * choosing image or BGM. SetInit names the object and its Label child, then OnChange loads the
 * toggle from the stored flag. OnSet adds or removes the entry for the chosen type.
 */
using AvgSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 各フラグのオブジェクト設定用
/// </summary>
public class DebugCgFlag : MonoBehaviour, IDebugFlagSet
{
	/// <summary>
	/// 各フラグの種類
	/// </summary>
	public enum FlagType
	{
		image,
		bgm
	}
	[SerializeField]
	Toggle _toggle;
	[SerializeField]
	FlagType _flagType;

	// Use this for initialization
	void Start()
	{
		// The Toggle on this GameObject replaces whatever was assigned in the inspector.
		_toggle = this.GetComponent<Toggle>();
		this.OnChange();
	}
	// Update is called once per frame
	void Update()
	{
	}
	/// <summary>
	/// デバック用の初期
	/// </summary>
	/// <param name="s">名前</param>
	public void SetInit(string s)
	{
		this.gameObject.name = s;
		this.transform.Find("Label").GetComponent<Text>().text = s;
		// SetInit can run before Start, and OnChange needs the Toggle, so it is fetched here as
		// well.
		_toggle = this.GetComponent<Toggle>();
		this.OnChange();
	}

	/// <summary>
	/// フラグが変更通知
	/// </summary>
	public void OnChange()
	{
		switch(_flagType)
		{
		case FlagType.image:
			// Image flags are read through CheckImageLog2 but written through SetImageLog and
			// RemoveImageLog.
			_toggle.isOn = GameDatas.Instance.systemData.avgDataControl.CheckImageLog2(this.gameObject.name);
			break;
		case FlagType.bgm:
			_toggle.isOn = GameDatas.Instance.systemData.avgDataControl.CheckBgmLog(this.gameObject.name);
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// フラグ値の変更
	/// </summary>
	public void OnSet(bool b)
	{
		avgDataControlSystem obj = GameDatas.Instance.systemData.avgDataControl;
		switch(_flagType)
		{
		case FlagType.image:
			if(b)
			{
				obj.SetImageLog(this.gameObject.name);
			}
			else
			{
				obj.RemoveImageLog(this.gameObject.name);
			}
			break;
		case FlagType.bgm:
			if(b)
			{
				obj.SetBgmLog(this.gameObject.name);
			}
			else
			{
				obj.RemoveBgmLog(this.gameObject.name);
			}
			break;
		default:
			break;
		}
	}
}
