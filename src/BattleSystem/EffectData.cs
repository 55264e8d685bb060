/*
 * Supplies a number for each of twelve positions, repeating the pattern 2, 7, 12 across them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
	public class EffectData : MonoBehaviour
	{
		public List<Transform> unit;

		public List<GameObject> effects;

		public List<int> level;

		/// <summary>
		/// Returns 2 for 0, 3, 6 and 9, and 7 for 1, 4, 7 and 10. Every other input, negative ones
		/// included, returns 12.
		/// </summary>
		public static int LevelOrder(int u)
		{
			switch (u)
			{
			case 0:
			case 3:
			case 6:
			case 9:
				return 2;
			default:
				return 12;
			case 1:
			case 4:
			case 7:
			case 10:
				return 7;
			}
		}

		/// <summary>
		/// The list gives the same value as LevelOrder for indices 0 to 11; for example, level[5]
		/// and LevelOrder(5) are both 12.
		/// </summary>
		public EffectData()
		{
			List<int> list = new List<int>();
			list.Add(2);
			list.Add(7);
			list.Add(12);
			list.Add(2);
			list.Add(7);
			list.Add(12);
			list.Add(2);
			list.Add(7);
			list.Add(12);
			list.Add(2);
			list.Add(7);
			list.Add(12);
			level = list;
		}
	}
}
