/*
 * Recomputes trophy levels (0 to 4) in systemData.achievements from counters in systemData.Flags
 * and from extras collection progress. Check updates slots 5 to 8, and CheckClear updates slots 0
 * to 4 plus the per-type slots 9 to 28. All state lives in GameDatas.
 */
using UnityEngine;
using System;

using Ionic.Zlib;
using CoreSystem;

public class TrophyCheck
{
	public static void Check()
	{
		Achievements_005();
		Achievements_006();
		Achievements_007();
		Achievements_008();
	}

    public static void CheckClear()
    {
        Achievements_000();
        Achievements_001();
        Achievements_002();
        Achievements_003();
        Achievements_004();

		Achievements_type();
    }

	public static void Achievements_Init()
	{
	}


	public static void Achievements_000()
	{
		var value = GameDatas.Instance.systemData.achievements[0];

		// A stored value of 2 or more is reset to 0, and the level is rebuilt from the flags. For
		// example, stored 2 with Flags[9]=1 and Flags[10]=0 becomes 1.
		if (value >= 2) value = 0;

		if (value < 1)
		{
			if (GameDatas.Instance.systemData.Flags[9] >= 1)
			{
				value = 1;
			}
		}

		// The steps are tested in ascending order, and each guard skips a step already reached, so
		// the highest satisfied step wins.
		if (value < 2)
		{
			if (GameDatas.Instance.systemData.Flags[10] >= 1)
			{
				value = 2;
			}
		}

		GameDatas.Instance.systemData.achievements[0] = value;
	}

	public static void Achievements_001()
	{
		var value = GameDatas.Instance.systemData.achievements[1];

		if (value >= 2) value = 0;

		if (value < 1)
		{
			if (GameDatas.Instance.systemData.Flags[19] >= 1)
			{
				value = 1;
			}
		}

		if (value < 2)
		{
			if (GameDatas.Instance.systemData.Flags[20] >= 1)
			{
				value = 2;
			}
		}

		GameDatas.Instance.systemData.achievements[1] = value;
	}

	public static void Achievements_002()
	{
		var value = GameDatas.Instance.systemData.achievements[2];
		// The level follows the largest of the four counts, with thresholds 1, 3, 4 and 5 giving
		// levels 1 to 4. For example, a largest count of 4 gives 3, and a count of 2 still gives
		// 1.
		var count0 = GameDatas.Instance.systemData.Flags[9];
		var count1 = GameDatas.Instance.systemData.Flags[10];
		var count2 = GameDatas.Instance.systemData.Flags[19];
		var count3 = GameDatas.Instance.systemData.Flags[20];

		if (value < 1)
		{
			if (count0 >= 1 || count1 >= 1 || count2 >= 1 || count3 >= 1)
			{
				value = 1;
			}
		}

		if (value < 2)
		{
			if (count0 >= 3 || count1 >= 3 || count2 >= 3 || count3 >= 3)
			{
				value = 2;
			}
		}

		if (value < 3)
		{
			if (count0 >= 4 || count1 >= 4 || count2 >= 4 || count3 >= 4)
			{
				value = 3;
			}
		}

		if (value < 4)
		{
			if (count0 >= 5 || count1 >= 5 || count2 >= 5 || count3 >= 5)
			{
				value = 4;
			}
		}

		GameDatas.Instance.systemData.achievements[2] = value;
	}

	public static void Achievements_003()
	{
		var value = GameDatas.Instance.systemData.achievements[3];
		var count = GameDatas.Instance.systemData.Flags[28];

		if (value < 1)
		{
			// These are exact matches: 1 or 2 gives 1, 3 gives 2, 4 gives 3 and 5 gives 4. Any
			// other count, such as 6, leaves the stored level unchanged.
			if (count == 1 || count == 2)
			{
				value = 1;
			}
		}

		if (value < 2)
		{
			if (count == 3)
			{
				value = 2;
			}
		}

		if (value < 3)
		{
			if (count == 4)
			{
				value = 3;
			}
		}

		if (value < 4)
		{
			if (count == 5)
			{
				value = 4;
			}
		}

		GameDatas.Instance.systemData.achievements[3] = value;
	}

	public static void Achievements_004()
	{
		var value = GameDatas.Instance.systemData.achievements[4];
		var count = GameDatas.Instance.systemData.Flags[25];

		// There is no level-1 step, so a count below 3 keeps the stored value.
		if (value < 2)
		{
			if (count == 3)
			{
				value = 2;
			}
		}

		if (value < 3)
		{
			if (count == 4)
			{
				value = 3;
			}
		}

		if (value < 4)
		{
			if (count == 5)
			{
				value = 4;
			}
		}

		GameDatas.Instance.systemData.achievements[4] = value;
	}

	public static void Achievements_005()
	{
		var data = new ExtraSceneDataHandler();
		double count = 0;
		double count_max = 0;

		data.DataLoad("ExtraSceneData");
		count += data.nowCount;
		count_max += data.maxCount;

		data.DataLoad("ExtraHSceneData");
		count += data.nowCount;
		count_max += data.maxCount;

		// The ratio pools both scene sets; for example, 30 seen of 40 gives 0.75, which is level
		// 3. The slot is overwritten, not only raised. With both maximums at zero, 0/0 is NaN,
		// every comparison fails and n stays 0.
		var div = count / count_max;
		byte n = 0;
		if (div == 1)
		{
			n = 4;
		}
		else if (div >= 0.75)
		{
			n = 3;
		}
		else if (div >= 0.50)
		{
			n = 2;
		}
		else if (div >= 0.25)
		{
			n = 1;
		}

		GameDatas.Instance.systemData.achievements[5] = n;
	}

	public static void Achievements_006()
	{
		var data = new ExtraCgDataHandler();
		data.DataLoad();
		data.GetCount();

		var div = (double)data.nowCount / data.maxCount;
		byte n = 0;
		if (div == 1)
		{
			n = 4;
		}
		else if (div >= 0.75)
		{
			n = 3;
		}
		else if (div >= 0.50)
		{
			n = 2;
		}
		else if (div >= 0.25)
		{
			n = 1;
		}

		GameDatas.Instance.systemData.achievements[6] = n;
	}

	public static void Achievements_007()
	{
		var data = new ExtraBgmDataHandler();
		data.DataLoad();

		// Counts every listed track whose BGM log check succeeds.
		for (int i = 0; i < data.maxCount; i++)
		{
			if (GameDatas.Instance.systemData.avgDataControl.CheckBgmLog(data.trakData[i].track))
			{
				++data.nowCount;
			}
		}

		var div = (double)data.nowCount / data.maxCount;
		byte n = 0;
		if (div == 1)
		{
			n = 4;
		}
		else if (div >= 0.75)
		{
			n = 3;
		}
		else if (div >= 0.50)
		{
			n = 2;
		}
		else if (div >= 0.25)
		{
			n = 1;
		}

		GameDatas.Instance.systemData.achievements[7] = n;
	}

	public static void Achievements_008()
	{
		byte n = 0;
		var value = GameDatas.Instance.systemData.Flags[29];

		// Buckets Flags[29]: 100 gives 4, 75 to 99 give 3, 50 to 74 give 2, and 25 to 49 give 1.
		// Any other value, including values above 100, gives 0.
		switch (value)
		{
			case 100:
				n = 4;
				break;
			case 99:
			case 98:
			case 97:
			case 96:
			case 95:
			case 94:
			case 93:
			case 92:
			case 91:
			case 90:
			case 89:
			case 88:
			case 87:
			case 86:
			case 85:
			case 84:
			case 83:
			case 82:
			case 81:
			case 80:
			case 79:
			case 78:
			case 77:
			case 76:
			case 75:
				n = 3;
				break;
			case 74:
			case 73:
			case 72:
			case 71:
			case 70:
			case 69:
			case 68:
			case 67:
			case 66:
			case 65:
			case 64:
			case 63:
			case 62:
			case 61:
			case 60:
			case 59:
			case 58:
			case 57:
			case 56:
			case 55:
			case 54:
			case 53:
			case 52:
			case 51:
			case 50:
				n = 2;
				break;
			case 49:
			case 48:
			case 47:
			case 46:
			case 45:
			case 44:
			case 43:
			case 42:
			case 41:
			case 40:
			case 39:
			case 38:
			case 37:
			case 36:
			case 35:
			case 34:
			case 33:
			case 32:
			case 31:
			case 30:
			case 29:
			case 28:
			case 27:
			case 26:
			case 25:
				n = 1;
				break;
		}

		// This slot only ever rises.
		if (GameDatas.Instance.systemData.achievements[8] < n)
		{
			GameDatas.Instance.systemData.achievements[8] = n;
		}
	}

	public static void Achievements_type()
	{
		// Covers 20 types, and only types whose unitmasks entry is set are updated. Slot i+9
		// follows Flags[i+30]: at least 1 gives 1, and exactly 3, 4 or 5 give 2, 3 or 4. For
		// example, a flag of 2 gives 1.
		for (int i = 0; i < 20; i++)
		{
			if (GameDatas.Instance.userData.gameData.unitmasks[i])
			{
				var value = GameDatas.Instance.systemData.achievements[i+9];

				if (value < 1)
				{
					if (GameDatas.Instance.systemData.Flags[i + 30] >= 1)
					{
						value = 1;
					}
				}

				if (value < 2)
				{
					if (GameDatas.Instance.systemData.Flags[i + 30] == 3)
					{
						value = 2;
					}
				}

				if (value < 3)
				{
					if (GameDatas.Instance.systemData.Flags[i + 30] == 4)
					{
						value = 3;
					}
				}

				if (value < 4)
				{
					if (GameDatas.Instance.systemData.Flags[i + 30] == 5)
					{
						value = 4;
					}
				}

				GameDatas.Instance.systemData.achievements[i + 9] = value;
			}
		}
	}
}
