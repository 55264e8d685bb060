/*
 * Scene rows are loaded from a CSV into three parallel lists that share one index: scene key,
 * title for the current text mode, and mode number. The class then builds views of these lists for
 * the gallery screen. nowCount counts the rows whose scene log has been seen and is recomputed on
 * every read. GetData3 splits the rows into mode 0 and mode 1 groups and pads each group with
 * nulls to a fixed length, so the second group starts at a known offset. GetData3c returns the
 * matching per-mode counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExtraSceneDataHandler : MonoBehaviour
{
    /// <summary>
    /// scneData, scneTitle and smode must stay the same length, and each loader adds exactly one
    /// entry to each list per kept row.
    /// </summary>
    public List<string> scneData;
    public List<string> scneTitle;
    public List<int> smode;
    
    /// <summary>
    /// Every access loops over all rows and checks each scene log again.
    /// </summary>
    public int nowCount
    {
        get
        {
            var cnt = 0;
            for (int i = 0; i < maxCount; i++)
            {
                if (GameDatas.Instance.systemData.avgDataControl.CheckSceneLog2(scneData[i])) cnt++;
            }
            return cnt;
        }
    }
    public int maxCount
    {
        get { return scneData.Count; }
    }

    void Start ()
	{
	}

    void Update()
    {
    }

    public class SDATA
    {
        public string scneData;
        public string scneTitle;
        public int smode;
        public int idx;
    }

    /// <summary>
    /// CSV columns are read as: 0 is the scene key, 1 is the mode as an integer, 2 is the default
    /// title, 3 is the "us" title and 4 is the "cn" title. int.Parse throws if column 1 is not an
    /// integer.
    /// </summary>
    public void DataLoad(string fn)
    {
        scneData = new List<string>();
        scneTitle = new List<string>();
        smode = new List<int>();

        BinaryLoad.LoadCsv(fn, (string[] dat) =>
        {
            scneData.Add(dat[0]);
            smode.Add(int.Parse(dat[1]));
            // Only one title column is kept per row, chosen by the current text mode, and the
            // default title is the fallback.
            if (CoreSystem.TextResource.IsMode("us"))
            {
                scneTitle.Add(dat[3]);
            }				
            else if (CoreSystem.TextResource.IsMode("cn"))
            {
                scneTitle.Add(dat[4]);
            }
            else
            {
                scneTitle.Add(dat[2]);
            }
        });
    }

    /// <summary>
    /// Works like DataLoad but keeps only rows whose mode is nn or lower. With nn = 1, modes 0 and
    /// 1 are kept and mode 2 is skipped.
    /// </summary>
    public void DataLoads(string fn, int nn)
    {
        scneData = new List<string>();
        scneTitle = new List<string>();
        smode = new List<int>();

        BinaryLoad.LoadCsv(fn, (string[] dat) =>
        {
            if (int.Parse(dat[1]) <= nn)
            {
                scneData.Add(dat[0]);
                smode.Add(int.Parse(dat[1]));
                if (CoreSystem.TextResource.IsMode("us"))
                {
                    scneTitle.Add(dat[3]);
                }				
                else if (CoreSystem.TextResource.IsMode("cn"))
                {
                    scneTitle.Add(dat[4]);
                }
                else
                {
                    scneTitle.Add(dat[2]);
                }
            }
        });
    }

    public List<SDATA> GetData(int nn)
    {
        List<SDATA> res = new List<SDATA>();
        for (int i = 0; i < scneData.Count; i++)
        {
            // Passing -1 returns every row. Any other value keeps only rows of that mode.
            if (nn == -1 || smode[i]==nn)
            {
                SDATA sd = new SDATA();
                sd.scneData = scneData[i];
                sd.scneTitle = scneTitle[i];
                sd.smode = smode[i];
                sd.idx = i;

                res.Add(sd);
            }
        }
        return res;
    }

    public List<SDATA> GetData2()
    {
        List<SDATA> res = new List<SDATA>();
        for (int i = 0; i < scneData.Count; i++){
            SDATA sd = new SDATA();
            sd.scneData = scneData[i];
            sd.scneTitle = scneTitle[i];
            sd.smode = smode[i];
            sd.idx = i;

            res.Add(sd);
        }
        return res;
    }

    public List<SDATA> GetData3(int nn)
    {
        List<SDATA> res = new List<SDATA>();
        List<SDATA> res0 = new List<SDATA>();
        List<SDATA> res1 = new List<SDATA>();
        for (int i = 0; i < scneData.Count; i++)
        {
            SDATA sd = new SDATA();
            sd.scneData = scneData[i];
            sd.scneTitle = scneTitle[i];
            sd.smode = smode[i];
            sd.idx = i;
            // Rows with a mode other than 0 or 1 are left out of the result.
            switch (smode[i])
            {
                case 0: res0.Add(sd); break;
                case 1: res1.Add(sd); break;
            }
        }
        // The loops only pad and never cut. With 5 mode 0 rows and nn = 432, 427 nulls are added
        // so that mode 1 starts at index 432. A group already longer than nn is kept whole, which
        // moves that start.
        for (int j = res0.Count; j < nn; j++)
        {
            res0.Add(null);
        }
        for (int j = res1.Count; j < nn; j++)
        {
            res1.Add(null);
        }
        res.AddRange(res0);
        res.AddRange(res1);
        return res;
    }
    public int[] GetData3c ()
    {
        var res = new int[2];
        for (int i = 0; i < smode.Count; i++)
        {
            // A mode other than 0 or 1 indexes outside the two-slot array and throws
            // IndexOutOfRangeException.
            res[smode[i]]++;
        }
        return res;
    }
}
