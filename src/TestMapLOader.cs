/*
 * Debug loader that, when enabled, fills the shared game data for a mission and then jumps to a
 * root node. It also mirrors the enemy division and unit lists into public fields each frame so
 * they can be watched in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;
using RootManagers;

public class TestMapLOader : MonoBehaviour {
	public bool missionenable = true;
	public string mission;
	public int select;
	public string mapname;
	public string missionset;
	public int	difficulty = 1;
	public bool	updates = true;

	public List<DataSet.DivisionData>	denemy;
	public List<DataSet.UnitData>		uenemy;

	[SerializeField]
	private int _number;
	[SerializeField]
	private string _file;
	[SerializeField]
	private bool IsStart;


	// Use this for initialization
	void Start () {
		// Runs only if IsStart is set and RootManager has not started yet; the data is set before
		// the jump so the node sees it.
		if (IsStart && !RootManager.isStart) {
			SetData();
			RootManager.GoToRootNode(_number, _file);
		}
	}
	// Update is called once per frame
	void Update () {
		if (updates) {
			denemy = GameDatas.Instance.userData.Divisions.enemy;
			uenemy = GameDatas.Instance.userData.UnitData.enemy;
		}
	}
	public void SetData()
	{
		GameDatas.Instance.userData.fieldMap.selectID = select;
		GameDatas.Instance.userData.gameData.difficulty = difficulty;
		// The mission must be set before missionData.mapdataset is read below, and difficulty must
		// be set before SetMapBase uses it.
		GameDatas.Instance.userData.gameData.SetMissionDataSet(mission);
		var p = GameDatas.Instance.userData.gameData.missionData.mapdataset;
		GameDatas.Instance.userData.fieldMap.SetMapBase(
			GameDatas.Instance.userData.gameData.missionData.mapdataset,
			GameDatas.Instance.userData.gameData.difficulty,
			string.Empty,
			GameDatas.Instance.userData.Divisions.enemy
			);
		GameDatas.Instance.userData.Divisions.CreateEnemyUnits(
			GameDatas.Instance.userData.Divisions.enemy, GameDatas.Instance.userData.UnitData.enemy);
	}
}
