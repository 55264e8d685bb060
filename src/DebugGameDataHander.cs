/*
 * Copies game values between InputFields and GameDatas.Instance.userData: force resources plus
 * phase and turn, force medals, and the standby value of one player division's units. The Get
 * methods fill the fields. The Set methods parse them with int.Parse, which throws on text that is
 * not an integer.
 */
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class DebugGameDataHander : MonoBehaviour
{
	[SerializeField]
	InputField[] _resource;

	[SerializeField]
	InputField[] _medals;
	[SerializeField]
	InputField[] _div;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnGetResource()
	{
		for(int i=0;i<HDDataSetDef.ForceData_RESOURCE;i++)
		{
			_resource[i].text = GameDatas.Instance.userData.forceData.resource[i].now.ToString();
		}
		// Slots 6 and 7 hold phase and turn, so _resource needs at least eight fields.
		_resource[6].text = GameDatas.Instance.userData.gameData.phase.now.ToString();
		_resource[7].text = GameDatas.Instance.userData.gameData.turn.ToString();
	}
	public void OnSetResource()
	{
		for(int i=0;i<HDDataSetDef.ForceData_RESOURCE;i++)
		{
			GameDatas.Instance.userData.forceData.resource[i].now = int.Parse(_resource[i].text);
		}
		GameDatas.Instance.userData.gameData.phase.now = int.Parse(_resource[6].text);
		GameDatas.Instance.userData.gameData.turn = int.Parse(_resource[7].text);
	}
	public void OnGetMedal()
	{
		for(int i=0;i<HDDataSetDef.ForceData_MEDALS;i++)
		{
			_medals[i].text = GameDatas.Instance.userData.forceData.medals[i].ToString();
		}
	}
	public void OnSetMedal()
	{
		for(int i=0;i<HDDataSetDef.ForceData_MEDALS;i++)
		{
			GameDatas.Instance.userData.forceData.medals[i] = int.Parse(_medals[i].text);
		}
	}
	public void OnSetDiv()
	{
		// _div[0] picks the player division by index, and _div[1] is the standby value given to
		// each of that division's non-null units.
		int a = int.Parse(_div[0].text);
		for(int i=0;i<HDDataSetDef.DIVISIONDATA_DIVS;i++)
		{
			UnitData data = GameDatas.Instance.userData.Divisions.player[a].unit[i];
			if(data != null)
			{
				data.standby = int.Parse(_div[1].text);
			}
		}
	}
}
