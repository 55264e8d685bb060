/*
 * Holds one whole scenario file: its name, tag, event string, an integer count, the ordered list
 * of cuts and a log of label/index pairs. The constructor and Clear reset it to empty. The copy
 * constructor deep-copies cuts as the base cut type, so entries lose any subclass and drop unnamed
 * images. seekLabelIndex maps a label name to a cut index.
 */
using System;
using System.Collections.Generic;

/**
 * avgViewControlRoot.cs
 * シナリオファイル全体 構造体
 */

// シナリオファイルデータ
[Serializable]
public class avgViewControlRoot {

    // ファイル名
	public string fileName;
    public string fileTag;
	
	public string fileEvent;
	
	public int count;
    public List<avgViewControlData> cuts;
    public List<avgViewControlRoot.LabelList> labelList;

	// コンストラクタ
	public avgViewControlRoot() {
        cuts = new List<avgViewControlData>();
        labelList = new List<avgViewControlRoot.LabelList>();
        Clear();
    }

	// コピーコンストラクタ
	public avgViewControlRoot(avgViewControlRoot d) {
        cuts = new List<avgViewControlData>();
		foreach (avgViewControlData Data in d.cuts) {
            cuts.Add (new avgViewControlData (Data));
		}

        labelList = new List<avgViewControlRoot.LabelList>();
        foreach (avgViewControlRoot.LabelList list in d.labelList) {
            labelList.Add(new LabelList(list));
        }
		
		fileName = d.fileName;
        fileTag = d.fileTag;
        fileEvent = d.fileEvent;
        count = d.count;
	}
	
    // 初期化
	public void Clear() {
		cuts.Clear ();
        labelList.Clear();
		
		fileName = string.Empty;
        fileTag = string.Empty;
        fileEvent = string.Empty;
        count = 0;
	}
	
	// ラベルログ設定
	public void setLabel(int i, string l) {
        // Appends without checking for duplicates, so the same label can be logged more than once.
        labelList.Add(new LabelList(i, l));
	}
	
    // ラベル検索
	public int seekLabelIndex(string l) {

        // ラベル ”Begin” だけは特別指定
        if (l.IndexOf("Begin") == 0) {
            // Any label starting with Begin, for example BeginEnd, maps to cut 0 without a search.
            // A null label throws at the IndexOf call.
            return 0;
        }

        // Searches cuts, not labelList, and returns the first match. A missing label also gives 0,
        // so callers cannot tell it apart from the first cut.
        int labelIndex = cuts.FindIndex(a => a.labelname == l);
        if (labelIndex == -1)
        {
            labelIndex = 0; 
        }

		return labelIndex;
	}

    // ラベル指標用
    [Serializable]
    public class LabelList {
        public string label;
        public int index;
        public LabelList() {
            label = string.Empty;
            index = 0;
        }
        public LabelList(int i, string l) {
            label = l;
            index = i;
        }

        public LabelList(LabelList d) {
            label = d.label;
            index = d.index;
        }
    }

}
