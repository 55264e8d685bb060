/*
 * Fills the shared game data with one enemy division and its units, built from the first division
 * in divisionDataSet and matching unit records from unitDataSet. SetEnemyDivision must run before
 * SetEnemyUnits, because each unit's battle status is computed against the enemy and player
 * divisions picked by the battling indices.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace BattleSystem
{
	public class DummyUnits : MonoBehaviour
	{
		public List<UnitDataSet> unitDataSet;

		public List<DivisionDataSet> divisionDataSet = new List<DivisionDataSet>();

		private void Awake()
		{
		}

		private void SetEnemyDivision()
		{
			GameDatas.Instance.userData.Divisions.enemy.Clear();
			GameDatas.Instance.userData.Divisions.enemy.Add(new DivisionData(divisionDataSet[0]));
		}

		private void SetEnemyUnits()
		{
			GameDatas.Instance.userData.UnitData.enemy.Clear();
			// A slot whose unit id is missing from unitDataSet is skipped, but location still uses
			// the slot index, so skipped slots leave gaps.
			for (int i = 0; i < divisionDataSet[0].divs.Count; i++)
			{
				int num = unitDataSet.FindIndex((UnitDataSet a) => a.id == divisionDataSet[0].divs[i].id);
				if (num != -1)
				{
					int[] array = new int[2]
					{
						divisionDataSet[0].divs[i].items[0],
						divisionDataSet[0].divs[i].items[1]
					};
					UnitData unitData = new UnitData(unitDataSet[num]);
					unitData.unitDatas.Set(unitDataSet[num]);
					unitData.division = 0;
					unitData.location = i;
					unitData.SetEquip(0, array[0]);
					unitData.SetEquip(1, array[1]);
					unitData.SetExp(divisionDataSet[0].divs[i].level);
					// The enemy division is chosen by battling[1] and the player division by
					// battling[0].
					unitData.SetBattleStatusAll(GameDatas.Instance.userData.Divisions.enemy[GameDatas.Instance.userData.gameData.battling[1]], GameDatas.Instance.userData.Divisions.player[GameDatas.Instance.userData.gameData.battling[0]]);
					// HP is filled only after status is set.
					unitData.hp.Full();
					GameDatas.Instance.userData.UnitData.enemy.Add(unitData);
				}
			}
		}

		private void Start()
		{
		}
	}
}
