/*
 * Represents one base on the field map. SetData pulls the data for this base's index from the
 * saved field map and shows the lamp for its owner. AddLines rebuilds one line object per entry in
 * target, and SetLinesColor colours those lines from the ownership of both ends. lines is kept
 * parallel to target, so AddLines must run before SetLinesColor, which reads lines[i] for every
 * target index.
 */
using UnityEngine;
using System.Collections.Generic;
public class MapBaseHandler : ComponentsBase
{
  
    /// <summary>
    /// マップインデックス
    /// </summary>
    public int id = 0;

    /// <summary>
    /// 拠点データ
    /// </summary>
    public DataSet.MapBaseDataSet data = null;

    public string baseName { get { return gameObject.name; } }

    /// <summary>
    /// ラインのプレハブオブジェクト
    /// </summary>
    [SerializeField, CheckPrefab("MapLinePrefab")]
    private GameObject m_linePrefab;

    /// <summary>
    /// ターゲットオブジェクトリスト
    /// </summary>
    public List<MapBaseHandler> target = new List<MapBaseHandler>();
    /// <summary>
    /// ラインオブジェクトリスト
    /// </summary>
    public List<GameObject> lines = new List<GameObject>();

    /// <summary>
    /// 中立マークオブジェクト
    /// </summary>
    [SerializeField,SetComponent("Base/Lamp/Neutral")]
    private GameObject _Neutral;

    /// <summary>
    /// 敵対マークオブジェクト
    /// </summary>
    [SerializeField, SetComponent("Base/Lamp/Enemy")]
    private GameObject _Enemy;

    /// <summary>
    /// 味方マークオブジェクト
    /// </summary>
    [SerializeField, SetComponent("Base/Lamp/Army")]
    private GameObject _Army;
   
    private int _lampst = 0;

    private bool flashEnable = false;

    private float fls = 0.0f;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update()
    {

    }



    public override void ResetControlComponents()
    {
    }

    public override void SetControlComponents()
    {
    }

    // <summary>
    /// 基地データから見た目を調整
    /// </summary>
    /// <param name="d"></param>
    public void SetData(DataSet.FieldMapSaveSet d) {
        // The field map save set is passed this index and this handler. The data set it returns is
        // kept and later read by SetLinesColor for the ownership of both ends.
        data = d.SetMapBaseCashe(id, this);

        _Neutral.SetActive(false);
        _Enemy.SetActive(false);
        _Army.SetActive(false);
        // Dominion 0 lights the neutral lamp, 1 the player lamp, and any other value the enemy
        // lamp. All three are switched off first, so exactly one stays on.
        if (data.dominion == 0) _Neutral.SetActive(true);
        else if (data.dominion == 1) _Army.SetActive(true);
        else _Enemy.SetActive(true);
        flashEnable = data.IsDominionPlayerToEnamy();
    }

    /// <summary>
    /// ラインの色を決定
    /// </summary>
    public void SetLinesColor(List<int> atk)
    {
        // Target and line lists are indexed together. A null target or a null line slot is skipped
        // and keeps its current colours.
        for (int i=0;i<target.Count;i++) {
            MapBaseHandler d = target[i];
            if (d != null && lines[i]!=null) {
                AutoLiner l = lines[i].GetComponent<AutoLiner>();
                int[] cs = new int[] { 2, 2 };
                // Each pair of codes is the colour at this base's end and at the target's end. atk
                // is tested only for the player-owned end. With this base owned by the player (1),
                // the target owned by 2 and this base's id in atk, the pair becomes {1, 3}.
                if (data.dominion == 1 && d.data.dominion == 1) { cs[0] = 1; cs[1] = 1; } //青→青
                else if (data.dominion == 1 && d.data.dominion != 1 && atk.Contains(data.id)) { cs[0] = 1; cs[1] = 3; } //青→赤
                else if (data.dominion == 1 && d.data.dominion != 1) { cs[0] = 3; cs[1] = 3; } //青→黄
                else if (data.dominion != 1 && d.data.dominion == 1 && atk.Contains(d.data.id)) { cs[0] = 3; cs[1] = 1; } //赤→青
                else if (data.dominion != 1 && d.data.dominion == 1 ) { cs[0] = 3; cs[1] = 3; } //黄→青
                else if (data.dominion != 1 && d.data.dominion != 1) { cs[0] = 3; cs[1] = 3; } //黄→黄
                l.SetColors(cs);
            }
        }

    }


    /// <summary>
    /// ターゲットのオブジェクトのリストを作成
    /// </summary>
    public void AddLines()
    {

        // Both branches destroy any existing line object and null its slot, so every slot of lines
        // is null once this loop ends.
        for (int i = 0; i < lines.Count; i++)
        {
            if ((target.Count <= i || target[i] == null) && lines[i] != null) {
                DestroyImmediate(lines[i]);
                lines[i] = null;
            }
            
                else if (target.Count >= i && lines[i] != null) { DestroyImmediate(lines[i]); lines[i] = null; } //元に戻す
            
        }

        // The copy is taken before clearing because lines is rebuilt from the start in target
        // order.
        List<GameObject> old = new List<GameObject>(lines);  //現状のコピー
        lines.Clear();
        for (int i = 0; i < target.Count; i++)
        {
            GameObject line = null;

            if (target != null && target[i] != null)
            {
                if (i < old.Count) line = old[i];
                if (line == null)
                {
                    // A new line is parented to this base and named by its index, e.g. line_3 for
                    // target[3].
                    line = Instantiate<GameObject>(m_linePrefab);
                    line.transform.SetParent(transform);
                    line.name = "line_" + i.ToString();
                }
                // target[i] is checked above, so a null entry in target gets no line and leaves
                // a null slot.
                line.GetComponent<AutoLiner>().SetLineObject(transform, target[i].transform);
            }
     
			// A slot is added for every target index, null or not, so lines.Count ends equal to
			// target.Count.
			lines.Add(line);

        }


    }

}
