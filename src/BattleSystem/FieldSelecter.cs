/*
 * Fills a dropdown with the named terrain entries from one block of 100 and shows the chosen
 * entry's background. Init picks entries 100 to 199 when BS.time is set, and 0 to 99 otherwise. It
 * skips entries with an empty name and records the real entry number for each option in
 * fieldIndices. OnValueChanged maps the chosen option back through fieldIndices.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	public class FieldSelecter : MonoBehaviour
	{
		public BattleSelecter BS;

		public Image backs;

		private List<GeographDataSet> geographDataSet = new List<GeographDataSet>();

		private List<int> fieldIndices = new List<int>();

		private void Start()
		{
			Init();
		}

		public void Init()
		{
			GetComponent<Dropdown>().options.Clear();
			fieldIndices.Clear();
			geographDataSet = BinaryLoad.ReadDataSet<GeographDataSet>();
			int num = BS.time ? 100 : 0;
			// The loaded data must hold at least num + 100 entries. If entry 1 is unnamed, option
			// 1 shows entry 2.
			for (int i = num; i < num + 100; i++)
			{
				if (geographDataSet[i].name != string.Empty)
				{
					GetComponent<Dropdown>().options.Add(new Dropdown.OptionData($"[{i:000}]{geographDataSet[i].name}"));
					fieldIndices.Add(i);
				}
			}
			GetComponent<Dropdown>().RefreshShownValue();
		}

		public void OnValueChanged(int result)
		{
			// The option index is turned back into the entry number recorded when the list was built.
			result = fieldIndices[result];
			// BS.fields receives the real entry number, not the option index.
			BS.fields = result;
			backs.sprite = BinaryLoad.LoadSprite("advBgs/" + geographDataSet[result].image[0], 0.5f, 0.5f, BinaryLoad.LoadType.Auto);
		}
	}
}
