/*
 * Fills the base information panel from one base's data set. SetData writes the name, headquarters
 * mark, attack marker, owner text and flag, and scales four resource values by the current
 * difficulty. It then lists up to ten nonzero geography effects with tribe icons and puts the wall
 * value in the fifth resource slot. SetResource and GetResource read and write those resource
 * slots by index and ignore indices past the array.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 基地情報UI
/// </summary>
public class MapBaseInfoHandler : ComponentsBase
{

    public DataSet.MapBaseDataSet view = null;

    public int id;

    /// <summary>
    /// 名前
    /// </summary>
    [SerializeField, SetComponent("BaseName")]
    private Text _baseName;

    public string baseName {
        get { return _bName; }
        // The setter shows an id prefix, as in 7:Name for id 7. SetData writes the label directly
        // and leaves _bName untouched.
        set { _bName = value; _baseName.text = id.ToString()+":" + _bName; }
    }

    private string _bName;

    /// <summary>
    /// 勢力
    /// </summary>
    [SerializeField, SetComponent("Dominion")]
    private Text _Dominion;
    public string Dominion {
        get { return _Dominion.text; }
        set { _Dominion.text = value; }
    }

    [SerializeField, SetComponent("Type")]
    private Text _Type;
    public string Type {
        get { return _Type.text; }
        set { _Type.text = value; }
    }

    [SerializeField,SetComponent("Flag")]
    private Image _Flag;

    /// <summary>
    /// 資源数
    /// </summary>
    [SerializeField, SetComponent("Resource/Value{0}",5)]
    private CoreSystem.valueControl[] _Resource;

    /// <summary>
    /// 資源値を入れる
    /// </summary>
    /// <param name="i"></param>
    /// <param name="n"></param>
    public void SetResource(int i,int n)
    {
        if ( _Resource.Length>i&&_Resource[i] != null) _Resource[i].Set(n);
    }

    /// <summary>
    /// 資源情報の取得
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public int GetResource(int i) {
        int r= 0;
        // value1 is cast to int, dropping any fraction. An index past the array or an empty slot
        // returns 0.
        if (_Resource.Length > i && _Resource[i] != null) r =(int) _Resource[i].value1 ;
        return r;
    }

    /// <summary>
    /// 特産
    /// </summary>
    [SerializeField, SetComponent("Effect/Value{0}",10)]
    private CoreSystem.valueControl[] _Effect;

    /// <summary>
    /// 本拠地かどうか
    /// </summary>
    [SerializeField,SetComponent("Head")]
    private GameObject _Head;

    /// <summary>
    /// 連続攻撃できるかどうか
    /// </summary>
    [SerializeField, SetComponent("Attack")]
    private CanvasGroup _Attack;

    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {
    }

    // Use this for initialization
    void Start () {
  }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetData(DataSet.MapBaseDataSet v) {
        
        view = v;
        id = view.id;
        _baseName.text = view.name;
        _Head.SetActive(view.head);
        // The attack marker is shown only when the player can attack this base from the current
        // field map.
        _Attack.gameObject.SetActive(_userData.fieldMap.IsPlayerAttack(view));

        // An active marker on a base that passes IsDominionPlayerToEnamy fades to transparent over
        // one second and restarts forever. Otherwise its alpha is restored to 1 and running tweens
        // on it are killed.
        if (view.IsDominionPlayerToEnamy() && _Attack.gameObject.activeSelf)
            _Attack.DOFade(0, 1).SetEase(Ease.Linear).SetLoops(-1);
        else
        {
            _Attack.alpha = 1.0f;
            _Attack.DOKill();
        }

        _Dominion.text = CoreSystem.TextResource.Get("exvalues", "partyValue_" + view.dominion);

        // view.dominion indexes both the owner text key and the flag sprite table, so it must be a
        // valid index into ExValue.flagImage.
        _Flag.sprite = BinaryLoad.LoadSpriteMultiple("ui_icon_flags", ExValue.flagImage[view.dominion]);

        _Type.text = CoreSystem.TextResource.Get("exvalues", "strbaseinfo_" + view.admin);
        for (int i = 0; i < 4	; i++)

        {
            // The coefficient table holds six entries per difficulty, and the first four are used
            // here. Difficulty 2 and resource 3 read index 2*6+3 = 15, and a material of 100 with
            // coefficient 1.5 shows 150 after truncation.
            int diff = GameDatas.Instance.userData.gameData.difficulty;
            diff *= 6;
            diff += i;
            double kofiCo = HDDataSetDef.DIFFICULTYCOEFF[diff];
            SetResource(i, (int)(((double)view.material[i])* kofiCo));
        }
        List<string[]> lst = new List<string[]>();
        if (view.geographDataSet != null)
            for (var i = 0; i < view.geographDataSet.effect.Length; i++)
            {
                // Collection stops at ten entries to match the ten effect slots. Zero effects are
                // skipped, but the tribe name still comes from STRTRIBE at the effect's own index.
                if (lst.Count == 10) break;
                int k = view.geographDataSet.effect[i];
                if (k != 0)
                    lst.Add(new string[] { k.ToString(), HDDataSetDef.STRTRIBE [i] });
            }

        // Slots past the collected entries are hidden and cleared, so a base with fewer effects
        // leaves no icons from a previously shown base.
        for (int i = 0; i < 10; i++)
        {
            if (i < lst.Count)
            {
                _Effect[i].text = lst[i][0];
                (_Effect[i].targetImage as Image).gameObject.SetActive(true);
                // The icon sheet name depends on the current text mode.
                string fp = "race_icon_48x5_white_" + CoreSystem.TextResource.mode;
                _Effect[i].targetImage.sprite = BinaryLoad.LoadSpriteMultiple(fp, lst[i][1] );
            }
            else
            {
                (_Effect[i].targetImage as Image).gameObject.SetActive(false);
                _Effect[i].text = string.Empty;
            }
        }
        // Slot 4 holds the wall value, which the difficulty loop above does not touch.
        _Resource[4].Set(view.GetWalls(GameDatas.Instance.userData));


    }
}
