/*
 * Holds field map bases and geograph data loaded through BinaryLoad, and answers count and vacancy
 * queries over the bases. InitRead must run first, since the other methods read mapBase.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace DataSet
{
    [Serializable]
    [Obsolete("つかってないよ")]
    public class FieldMapDataSet
    {
        public List<MapBaseDataSet> mapBase;
        public List<GeographDataSet> geographData;

        public void InitRead()
        {
            mapBase = BinaryLoad.ReadDataSet<MapBaseDataSet>();
            geographData = BinaryLoad.ReadDataSet<GeographDataSet>();
        }

        /// <summary>
        /// Slot 0 counts dominion 0, slot 1 counts dominion 1, slot 2 counts any other dominion,
        /// and slot 3 counts every base. For example, dominions {0, 1, 1, 5} give {1, 2, 1, 4}.
        /// </summary>
        public int[] GetMapBaseCount()
        {
            int[] count = new int[4];
            foreach(MapBaseDataSet baseData in mapBase)
            {
                switch(baseData.dominion)
                {
                    case 0: count[0] += 1; break;
                    case 1: count[1] += 1; break;
                    default: count[2] += 1; break;
                }
                count[3] += 1;
            }
            return count;
        }

        public int GetMapBaseCount(int n)
        {
            // Counts only the bases that are dominion 1 and have type n.
            return mapBase.Where(a => a.dominion == 1 && a.type == n).Count();
        }

        public List<int> GetVacancy(int dominion)
        {
            List<int> corpsPoints = new List<int>();
            for(int i = 0; i < mapBase.Count; i++)
            {
                if(mapBase[i].dominion == dominion)
                {
                    for(int j = 0; j < mapBase[i].corps.Length; j++)
                    {
                        // A corps slot holding -1 counts as empty, so a base qualifies once it has
                        // one free slot.
                        if(mapBase[i].corps[j] == -1)
                        {
                            corpsPoints.Add(i);
                            // Stopping at the first empty slot adds each base index at most once.
                            break;
                        }
                    }
                }
            }
            return corpsPoints;
        }
    }
}
