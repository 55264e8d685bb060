/*
 * Fills a unit detail window from one DataSet.UnitData. DrawData stores the unit and copies its
 * stats, icons, equipment, skill rows, tactics and division pay totals into controls bound by
 * SetComponent paths. It then shows one of up to four pages and refreshes the
 * UnitDetailsController on the same object. Passing null hides every panel instead, which Start
 * does once so the window opens empty. The static _SkillInfoSwitch picks the page, and
 * SetSkillInfoSwitch advances it and redraws the stored unit. The static GetDrawSkill helpers turn
 * skill names, power strings and comments into rich-text lines.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class UnitInfoHandler : ComponentsBase, IShowInfo
{
    [SerializeField]
    [SetComponent("InfoImage/Panel")]
    private GameObject _Panel;
    [SerializeField]
    [SetComponent("InfoImage/Panel2")]
    private GameObject _Panel2;
    [SerializeField]
    [SetComponent("InfoImage/Panel3")]
    private GameObject _Panel3;
    [SerializeField]
    [SetComponent("InfoImage/Panel4")]
    private GameObject _Panel4;
    [SerializeField]
    [SetComponent("InfoImage/Panelname")]
    private GameObject _Panelname;
    [SerializeField]
    [SetComponent("InfoImage/Panelname/uiWindowCaption01/Text_Caption0")]
    private Text _unitTag;
    [SerializeField]
    [SetComponent("InfoImage/Panelname/uiWindowCaption01/Text_Caption1")]
    private Text _unitName;

    //じょうたい
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/Level")]
    private valueControl _level;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/Pow")]
    private valueControl _pow;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/Def")]
    private valueControl _def;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/Spd")]
    private valueControl _spd;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/Wis")]
    private valueControl _wis;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Com")]
    private valueControl _com;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Tribe")]
    private valueControl _tribe;
    /// <summary>
    /// One image per tribe slot; DrawData shows as many as the unit has tribes and hides the rest,
    /// so tribes beyond this array's length are not shown.
    /// </summary>
    [SerializeField]
    private Image[] _tribes;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Special")]
    private valueControl _special;
    /// <summary>
    /// Same rule as _tribes, applied to the unit's special values.
    /// </summary>
    [SerializeField]
    private Image[] _specials;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Type")]
    private valueControl _type;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Cost")]
    private valueControl _cost;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Pay")]
    private valueControl _pay;
    /// <summary>
    /// Array binding with a count of 2; DrawData reads exactly indices 0 and 1, one per equipment
    /// slot.
    /// </summary>
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Equip{0}", 2)]
    private valueControl[] _equip;

    /// <summary>
    /// Left column of the skill list; when _skilltext2 is not bound this one receives all 16 rows
    /// as a single column.
    /// </summary>
    [SerializeField]
    private Text _skilltext1;
    [SerializeField]
    private Text _skilltext2;

    [SerializeField]
    [SetComponent("InfoImage/Panel2/Skill1")]
    private valueControl _skill21;
    [SerializeField]
    [SetComponent("InfoImage/Panel2/Skill2")]
    private valueControl _skill22;
    [SerializeField]
    [SetComponent("InfoImage/Panel3/Skill1")]
    private valueControl _skill31;
    [SerializeField]
    [SetComponent("InfoImage/Panel3/Skill2")]
    private valueControl _skill32;
    [SerializeField]
    [SetComponent("InfoImage/Panel3/unitCom")]
    private valueControl _unitCom;
    [SerializeField]
    [SetComponent("InfoImage/Panel/TrickSkill")]
    private valueControl _trick;
    [SerializeField]
    [SetComponent("InfoImage/Panel3/TrickSkill")]
    private valueControl _trick3;

    [SerializeField]
    [SetComponent("InfoImage/Panel/TacticsSkill")]
    private valueControl _tactics;
    [SerializeField]
    private Text _tacticstext1;
    [SerializeField]
    [SetComponent("InfoImage/Panel4/TacticsSkill")]
    private valueControl _tactics4;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit")]
    private GameObject _units;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/Image/Unit")]
    private Image _unitImage;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/Image/BackImage")]
    private Image _unitBackImage;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/divine{0}", 2)]
    private Image[] _divine;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/Rank")]
    private valueControl _rankText;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/Life")]
    private valueControl _life;

    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Status/gauge")]
    private valueControl _gauge;
    [SerializeField]
    [SetComponent("InfoImage/Panel/UnitInfo/Unit/Life/Job")]
    private Image _job;
    /// <summary>
    /// Six icon slots filled by SetIcons, which indexes 0 through 5 directly.
    /// </summary>
    [SerializeField]
    [SetComponent("InfoImage/Panel/icon_unit{0}", 6)]
    private GameObject[] _Icons;
    [SerializeField]
    private valueControl _exps;

    [SerializeField]
    private valueControl _loyalty;
    [SerializeField]
    private valueControl _valor;
    [SerializeField]
    private valueControl _attack;
    [SerializeField]
    private valueControl _winner;
    [SerializeField]
    private valueControl _kill;
    [SerializeField]
    [SetComponent("InfoImage/Panel/TCost")]
    private valueControl _TCost;
    [SerializeField] 
    [SetComponent("InfoImage/divpays")]
    private GameObject _divpaysPanel;
    [SerializeField]
    [SetComponent("InfoImage/divpays/divname")]
    private valueControl _divname;
    [SerializeField]
    [SetComponent("InfoImage/divpays/divpays{0}", 3)]
    private valueControl[] _divpays;
    /// <summary>
    /// Unit last passed to DrawData; the parameterless redraw methods and SetSkillInfoSwitch draw
    /// it again, and null means the window is empty.
    /// </summary>
    private DataSet.UnitData _data;
    /// <summary>
    /// When true, the treatment cost replaces the comment line: SetControlComponents swaps which of
    /// the two is visible, and DrawData fills _TCost instead of _com.
    /// </summary>
    [SerializeField]
    private bool lifeMode = false;

    void Start()
    {
        // Drawing null hides every panel, so nothing is shown until a unit is drawn.
        DrawData(null, null);
        // DrawData ends by calling SafeUpdateView on a UnitDetailsController fetched from this
        // object.
        this.DelayedRequireComponent<UnitDetailsController>();
    }

    void Update() {}
    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    /// <summary>
    /// Only _TCost is null-checked here; _com must be bound.
    /// </summary>
    public override void SetControlComponents()
    {
        if (lifeMode)
        {
            if (_TCost != null)_TCost.gameObject.SetActive(true);
            _com.gameObject.SetActive(false);
        }
        else
        {
            if (_TCost != null)_TCost.gameObject.SetActive(false);
            _com.gameObject.SetActive(true);        
        }
    }

    /// <summary>
    /// Reads u[0] through u[5], so the array needs at least six entries. A null entry clears that
    /// icon's sprite override, and a filled one shows the unit's image1[4] and becomes the button's
    /// drag payload.
    /// </summary>
    public void SetIcons(DataSet.UnitData[] u)
    {
        for (int j = 0; j < 6; j++)
        {
            Image image = _Icons[j].GetComponent<Image>();
            if (u[j] != null)
            {
                image.overrideSprite = BinaryLoad.Load<Sprite>(u[j].image1[4], BinaryLoad.LoadType.Resources);
                _Icons[j].GetComponent<coreButtonExpander>().DragData = u[j];
            }
            else
            {
                image.overrideSprite = null;
            }
        }
    }

    /// <summary>
    /// Casts the untyped argument to DataSet.UnitData; null passes through and hides the window,
    /// any other type throws InvalidCastException.
    /// </summary>
    public void InfomationDrawData(object u)
    {
        DrawData((DataSet.UnitData)u, null);
    }

    public void InfomationDrawData()
    {
        DrawData(_data, null);
    }
    public void DrawData()
    {
        DrawData(_data, null);
    }


    /// <summary>
    /// _data is assigned first because the rest of this method and every later parameterless redraw
    /// read it.
    /// </summary>
    public void DrawData(DataSet.UnitData u, DataSet.UnitData[] ua = null)
    {
        _data = u;
        // Null hides the caption, all pages and the pay panel, and returns before anything reads
        // the unit.
        if (u == null)
        {
            _Panelname.SetActive(false);
            _Panel.SetActive(false);
            if (_Panel2 != null && _Panel3 != null)
            {
                _Panel2.SetActive(false);
                _Panel3.SetActive(false);
                _Panel4.SetActive(false);
            }
            if (_divpaysPanel != null)_divpaysPanel.SetActive(false);

            return;
        }
        // The pay panel starts hidden and is shown again near the end only for a player unit that
        // belongs to a division.
        if (_divpaysPanel != null)_divpaysPanel.SetActive(false);
        // Indices 0 to 3 feed _pow, _def, _spd and _wis; 4 and 5 give the life maximum and current
        // value.
        List<int> status = _data.GetStatus();
        // Joins the first two title names with no separator, so title needs at least two entries.
        _unitTag.text = this._data.title[0].name + this._data.title[1].name;
        _unitName.text = this._data.unique;
        _level.value1 = this._data.level;

        this._pow.value1 = status[0];
        this._def.value1 = status[1];
        this._spd.value1 = status[2];
        this._wis.value1 = status[3];
        // In life mode the treatment cost is filled and the comment is left as it was. Otherwise,
        // and also when _TCost is unbound, loyalty picks one of five script lines by the bands
        // below 150, 350, 550, 750 and above. For example, loyalty 400 fails the first two tests
        // and passes the < 550 test, giving band 2.
        if (_TCost != null && lifeMode)this._TCost.value1 = _data.GetHealthCost(TreatmentControl.HealthPer);
        else if (this._data.loyalty < 150)
        {
            this._com.text = this._data.script[TextResource.iMode(0, 5)];
        }
        else if (this._data.loyalty < 350)
        {
            this._com.text = this._data.script[TextResource.iMode(1, 5)];
        }
        else if (this._data.loyalty < 550)
        {
            this._com.text = this._data.script[TextResource.iMode(2, 5)];
        }
        else if (this._data.loyalty < 750)
        {
            this._com.text = this._data.script[TextResource.iMode(3, 5)];
        }
        else
        {
            this._com.text = this._data.script[TextResource.iMode(4, 5)];
        }

        // Tribe text is cleared and shown as icons instead; each tribe value's string form names a
        // sprite in a sheet whose name ends with TextResource.mode.
        _tribe.text = string.Empty;
        for (int j = 0; j < _tribes.Length; j++)
        {
            if (j < this._data.tribe.Length)
            {
                _tribes[j].gameObject.SetActive(true);
                string tmr = "race_icon_48x5_" + TextResource.mode;
                _tribes[j].sprite = BinaryLoad.LoadSpriteMultiple(tmr, this._data.tribe[j].ToString());
            }
            else
            {
                _tribes[j].gameObject.SetActive(false);
            }
        }

        // Specials use the same sprite sheet as tribes, keyed by each special value.
        _special.text = string.Empty;
        for (int j = 0; j < _specials.Length; j++)
        {
            if (j < this._data.special.Length)
            {
                _specials[j].gameObject.SetActive(true);
                string tmr = "race_icon_48x5_" + TextResource.mode;
                _specials[j].sprite = BinaryLoad.LoadSpriteMultiple(tmr, this._data.special[j].ToString());
            }
            else
            {
                _specials[j].gameObject.SetActive(false);
            }
        }

        this._type.text = CoreSystem.TextResource.Get("exvalues", _data.type);
        this._cost.value1 = this._data.cost;
        // Payment(0) gives the shown amount; a pay of -1 means no resource icon, and any other
        // value indexes ExValue.resourceImage.
        this._pay.value1 = _data.Payment(0);
        if (_data.pay > -1)this._pay.SetImage(ExValue.resourceImage[_data.pay]);
        else this._pay.ResetImage();
        // An equipID of -1 hides the slot; any other value indexes ExValue.itemImage.
        for (int j = 0; j < 2; j++)
        {
            if (_data.equip[j].equipID != -1)
            {
                this._equip[j].SetImage(ExValue.itemImage[_data.equip[j].equipID]);
                this._equip[j].text = this._data.equip[j].name;
                this._equip[j].gameObject.SetActive(true);
            }
            else
            {
                this._equip[j].gameObject.SetActive(false);
            }
        }

        // Rows are read by position: 0-7 black, 8-9 leader rows in red or grey, 10-11 purple,
        // 12-15 dark blue, 16 the trick skill, and 17-21 tactics, so the list must hold at least
        // 22 rows. Skill rows carry name [0], power [1] and comment [2]. Tactics rows carry level
        // [0], name [1], power [2] and comment [4].
        List<string[]> list = _data.GetSkillAll3();
        bool red = false;
        // red means this unit leads its division: the division is found by index in the player or
        // enemy list, and red is set when its leader equals the unit's location. A division that
        // is not found leaves red false.
        if(_data.division != -1)
        {
            DataSet.DivisionData tmrdiv = null;
            if (!_data.isEnemy) tmrdiv = _userData.Divisions.player.Find((DataSet.DivisionData a) => { return a.index == _data.division; });
            else tmrdiv = _userData.Divisions.enemy.Find((DataSet.DivisionData a) => { return a.index == _data.division; });
            if (tmrdiv != null && tmrdiv.leader == _data.location) red = true;
        }


        string tmp = string.Empty;
        // With a second column, rows go in pairs: even rows to the left and odd rows to the right,
        // so i = 8 puts rows 8 and 9 side by side in the leader color. Empty rows still add a
        // newline, so both columns stay line-aligned.
        if (_skilltext2 != null)
        {
            _skilltext1.text = string.Empty;
            _skilltext2.text = string.Empty;
            for (int i = 0; i < 16; i = i + 2)
            {
                if (i >= 8 && i < 10)
                {
                    string col = red ? "red" : "grey";
                    _skilltext1.text += GetDrawSkill13(list[i], col, "\n");
                    _skilltext2.text += GetDrawSkill13(list[i+1], col, "\n");
                }
                else if (i >= 10 && i < 12) 
                {
                    _skilltext1.text += GetDrawSkill13(list[i],"purple", "\n");
                    _skilltext2.text += GetDrawSkill13(list[i+1],"purple", "\n");
                }
                else if (i >= 12)
                {
                    _skilltext1.text += GetDrawSkill13(list[i], "darkblue", "\n");
                    _skilltext2.text += GetDrawSkill13(list[i+1], "darkblue", "\n");
                }
                else 
                {
                    _skilltext1.text += GetDrawSkill13(list[i],"black", "\n");
                    _skilltext2.text += GetDrawSkill13(list[i+1],"black", "\n");
                }
            }
        }
        else
        {
            _skilltext1.text = string.Empty;
            // Single column: all 16 rows in order, with the same color bands.
            for (int i = 0; i < 16; i = i + 1)
            {
                if (i >= 8 && i < 10)
                {
                    string col = red ? "red" : "grey";
                    _skilltext1.text += GetDrawSkill13(list[i], col,"\n");
                }
                else if (i >= 10 && i < 12) 
                {
                    _skilltext1.text += GetDrawSkill13(list[i],"purple", "\n");
                }
                else if (i >= 12)
                {
                    _skilltext1.text += GetDrawSkill13(list[i],"darkblue", "\n");
                }
                else 
                {
                    _skilltext1.text += GetDrawSkill13(list[i],"black", "\n");
                }
            }
        }

        // Trick row 16 is colored red or grey by the same leader check as rows 8-9.
        tmp = GetDrawSkill(list[16][0], list[16][1], 5);
        if (red)
        {
            _trick.text = string.Format("<color=red>{0}</color>\n",tmp);
        }
        else
        {
            _trick.text = string.Format("<color=grey>{0}</color>\n",tmp);
        }

        tmp = string.Empty;
        // An empty level or name yields an empty entry, but the newline is still added, so there
        // are always five lines.
        for (int i = 17; i < 22; i++)
        {
            tmp += string.Format("{0}\n", GetDrawSkillTactics(list[i][0], list[i][1], list[i][2]));
        }
        _tacticstext1.text = tmp;

        // The background cycles through three images by rank modulo 3 (rank 4 uses
        // rankBackImage[1]), while the rank text uses the full rank.
        int sel = _data.rank % 3;
        this._unitBackImage.sprite = BinaryLoad.Load<Sprite>(ExValue.rankBackImage[sel]);
        this._unitImage.sprite = BinaryLoad.Load<Sprite>(this._data.image1[2]);
        // Enemy portraits are flipped horizontally by a negative x scale; the else branch restores
        // the scale because the same image is reused between units.
        if (this._data.isEnemy)
            this._unitImage.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
        else
            this._unitImage.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // A divine value of -1 hides the slot; any other value indexes ExValue.divineImage.
        for (int j = 0; j < 2; j++)
        {
            if (this._data.divine[j] != -1)
            {
                this._divine[j].sprite = BinaryLoad.Load<Sprite>(ExValue.divineImage[this._data.divine[j]]);
                this._divine[j].gameObject.SetActive(true);
            }
            else
            {
                this._divine[j].gameObject.SetActive(false);
            }
        }
        this._rankText.text = ExValue.rankValue[this._data.rank];
        _life.max1 = status[4];
        _life.value1 = status[5];
        this._job.sprite = BinaryLoad.Load<Sprite>(ExValue.jobImage[this._data.job]);
        this._gauge.value1 = this._data.EXPLEVE;
        // These optional controls are filled only when bound.
        if (_loyalty != null) this._loyalty.value1 = this._data.loyalty;
        if (_valor != null) this._valor.value1 = this._data.valor;
        if (_attack != null) 
        {
            // Shows the larger of ranking.strike and ranking.attack with its label key; on a tie,
            // attack is shown.
            if(this._data.ranking.attack < this._data.ranking.strike)
            {
                this._attack.text = string.Format("{0}:{1}", CoreSystem.TextResource.Get("scene_equipment", "最大R"), this._data.ranking.strike);
            }
            else
            {
                this._attack.text = string.Format("{0}:{1}", CoreSystem.TextResource.Get("scene_equipment", "最大D"), this._data.ranking.attack);
            }
        }
        if (_exps != null) this._exps.value1 = this._data.exp;
        if (_winner != null) this._winner.value1 = this._data.ranking.winner;
        if (_kill != null) this._kill.value1 = this._data.ranking.kill;

        // Page texts are built only for the current page. Other pages keep their old text until
        // they become current and DrawData runs again, which SetSkillInfoSwitch does.
        if (_SkillInfoSwitch == 1)
        {
            if (_skill21 != null)
            {
                tmp = string.Empty;
                // Page 1 lists rows 0-7 with their comments from row index 2.
                for (int i = 0; i < 8; i++)
                {
                    tmp += GetDrawSkill23(list[i],"blue", _data);
                }
                _skill21.text = tmp;
            }
            if (_skill22 != null)
            {
                tmp = string.Empty;
                for (int i = 8; i < 10; i++)
                {
                    string col = red ? "red" : "grey";
                    tmp += GetDrawSkill2Leader3(list[i],col, _data);
                }
                _skill22.text = tmp;
            }
        }
        // Page 2 shows rows 10-15, the trick row in the leader color, and the unit's comment.
        if (_SkillInfoSwitch == 2)
        {
            if (_skill31 != null)
            {
                tmp = string.Empty;
                for (int i = 10; i < 12; i++)
                {
                    tmp += GetDrawSkill23(list[i],"purple", _data);
                }
                _skill31.text = tmp;
            }
            if (_skill32 != null)
            {
                tmp = string.Empty;
                for (int i = 12; i < 16; i++)
                {
                    tmp += GetDrawSkill23(list[i],"darkblue", _data);
                }
                _skill32.text = tmp;
            }
            if (_trick3 != null)
            {
                string col = red ? "red" : "grey";
                _trick3.text = GetDrawSkill23(list[16],col, _data);
            }
            if (_unitCom != null)
            {
                _unitCom.text = _data.comment;
            }
        }
        // Page 3 repeats the five tactics rows, followed by their comments.
        if (_SkillInfoSwitch == 3)
        {
            if (_tactics4 != null)
            {
                tmp = string.Empty;
                for (int i = 17; i < 22; i++)
                {
                    tmp += string.Format("{0}\n", GetDrawSkillTactics3(list[i], true));
                }
                _tactics4.text = tmp;
            }
        }
        // Divisions.player is indexed directly by the division number here, and the first three
        // totals fill _divpays.
        if (_divpaysPanel != null)
        {
            bool paysOn = false;
            if(!_data.isEnemy)
            {
                int divi = _data.division;
                if (divi != -1)
                {
                    _divname.text = _userData.Divisions.player[divi].unique;
                    int[] tmpm = _userData.Divisions.GeePlayerPaysTotal(divi);
                    for(int i=0;i < 3;i++)_divpays[i].value1 = tmpm[i];
                    paysOn = true;
                }
            }
            _divpaysPanel.SetActive(paysOn);
        }
        _Panelname.SetActive(true);
        // With the extra pages bound, exactly one of the four panels is active, chosen by
        // _SkillInfoSwitch; otherwise only the main panel is shown.
        if (_Panel2 != null && _Panel3 != null)
        {
            _Panel.SetActive(_SkillInfoSwitch == 0);
            _Panel2.SetActive(_SkillInfoSwitch == 1);
            _Panel3.SetActive(_SkillInfoSwitch == 2);
            _Panel4.SetActive(_SkillInfoSwitch == 3);
        }
        else
        {
            _Panel.SetActive(true);
        }
        // Called last, after every control has been filled.
        GetComponent<UnitDetailsController>().SafeUpdateView();
    }

    /// <summary>
    /// Resolves the display name from the skill id through ExValue.GetPassiveDataSet; a null skill
    /// or an empty id gives an empty string.
    /// </summary>
    public static string GetDrawSkill(DataSet.SkillData sk, int x)
    {
        if (sk == null) return string.Empty;
        if (string.IsNullOrEmpty(sk.id)) return string.Empty;
        return GetDrawSkill(ExValue.GetPassiveDataSet(sk.id).name, sk.power, x);
    }

    /// <summary>
    /// An empty power counts as 0; a non-numeric power makes int.Parse throw a FormatException.
    /// </summary>
    public static string GetDrawSkill(string n, string p, int x)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        int i = 0;
        if (!string.IsNullOrEmpty(p)) i = int.Parse(p);
        return GetDrawSkill(n, i, x);
    }

    /// <summary>
    /// The power bracket appears only when p &gt; 0 and is left-aligned in five characters: name
    /// "Slash" with p 3 gives "Slash[3]  ", and with p 0 it gives "Slash" plus five spaces.
    /// </summary>
    public static string GetDrawSkill(string n, int p, int x)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        string str1 = string.Empty;
        if (p > 0) str1 = string.Format("[{0}]",p);
        return string.Format("{0}{1,-5}", n ,str1);
    }

    /// <summary>
    /// Same bracket rule as GetDrawSkill, but wrapped in a rich-text color tag and ended by a
    /// newline, with no padding.
    /// </summary>
    public static string GetDrawSkill1(string n, string p, string co)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        int i = 0;
        string str1 = string.Empty;
        if (!string.IsNullOrEmpty(p)) i = int.Parse(p);
        if (i > 0) str1 = string.Format("[{0}]",i);
        return string.Format("<color={0}>{1}{2}</color>\n",co, n ,str1);
    }
    /// <summary>
    /// A null or nameless row returns blk instead of an empty string, so column layouts keep one
    /// line per row.
    /// </summary>
    public static string GetDrawSkill13(string[] n, string co, string blk = "\n")
    {
        if (n == null || string.IsNullOrEmpty(n[0])) return blk;
        int i = 0;
        string str1 = string.Empty;
        if (!string.IsNullOrEmpty(n[1])) i = int.Parse(n[1]);
        if (i > 0) str1 = string.Format("[{0}]",i);
        return string.Format("<color={0}>{1}{2}</color>\n",co, n[0] ,str1);
    }

    /// <summary>
    /// The comment is looked up by name in the unit's own skills. With a comment, a blank line
    /// follows; without one, only a single extra newline is added.
    /// </summary>
    public static string GetDrawSkill2(string n, string p, string co, DataSet.UnitData u)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        int per = 0;
        string per2 = string.Empty;
        if (!string.IsNullOrEmpty(p)) per = int.Parse(p);
        if (per > 0) per2 = string.Format("[{0}]",per);
        string str = string.Format("<color={0}>{1}{2}</color>\n",co, n ,per2);
        SkillConfig.SkillBase sk = u.skills.skills.GetSkillNameSingle(n);
        if(sk != null)
        {
            return str + "" + sk.comment + "\n\n";
        }
        else
        {
            return str + "\n";
        }
    }
    /// <summary>
    /// Same layout as GetDrawSkill2, but the comment comes from the row itself at index 2.
    /// </summary>
    public static string GetDrawSkill23(string[] n, string co, DataSet.UnitData u)
    {
        if (n == null || string.IsNullOrEmpty(n[0])) return string.Empty;
        int per = 0;
        string per2 = string.Empty;
        if (!string.IsNullOrEmpty(n[1])) per = int.Parse(n[1]);
        if (per > 0) per2 = string.Format("[{0}]",per);
        string str = string.Format("<color={0}>{1}{2}</color>\n",co, n[0] ,per2);
        if (!string.IsNullOrEmpty(n[2]))
        {
            return str + n[2] + "\n\n";
        }
        else
        {
            return str + "\n";
        }
    }

    /// <summary>
    /// The comment is looked up by name in the user's skill list from GameDatas rather than in the
    /// unit's skills.
    /// </summary>
    public static string GetDrawSkill2Leader(string n, string p, string co, DataSet.UnitData u)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        int per = 0;
        string per2 = string.Empty;
        if (!string.IsNullOrEmpty(p)) per = int.Parse(p);
        if (per > 0) per2 = string.Format("[{0}]",per);
        string str = string.Format("<color={0}>{1}{2}</color>\n",co, n ,per2);
        SkillConfig.SkillBase sk = GameDatas.Instance.userData.skillList.getClassFindName(n);
        if(sk != null)
        {
            return str + "" + sk.comment + "\n\n";
        }
        else
        {
            return str + "\n";
        }
    }

    /// <summary>
    /// Formats a row exactly as GetDrawSkill23 does; leader rows 8-9 go through here.
    /// </summary>
    public static string GetDrawSkill2Leader3(string[] n, string co, DataSet.UnitData u)
    {
        if (n == null || string.IsNullOrEmpty(n[0])) return string.Empty;
        int per = 0;
        string per2 = string.Empty;
        if (!string.IsNullOrEmpty(n[1])) per = int.Parse(n[1]);
        if (per > 0) per2 = string.Format("[{0}]",per);
        string str = string.Format("<color={0}>{1}{2}</color>\n",co, n[0] ,per2);
        if (!string.IsNullOrEmpty(n[2]))
        {
            return str + n[2] + "\n\n";
        }
        else
        {
            return str + "\n";
        }
    }

    public static string GetDrawSkillTactics(int lv, DataSet.SkillData sk)
    {
        if (sk == null) return string.Empty;
        if (string.IsNullOrEmpty(sk.name)) return string.Empty;
        return GetDrawSkillTactics(lv, sk.name, sk.power);
    }

    /// <summary>
    /// Both level and name must be non-empty; the level is then parsed, so a non-numeric level
    /// throws.
    /// </summary>
    public static string GetDrawSkillTactics(string lv, string n, string p)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        if (string.IsNullOrEmpty(lv)) return string.Empty;
        int i = 0;
        if (!string.IsNullOrEmpty(p)) i = int.Parse(p);
        return GetDrawSkillTactics(int.Parse(lv), n,i);
    }

    /// <summary>
    /// The level is left-aligned to two places after "Lv.", and that prefix is right-aligned to
    /// five characters. Level 5, "Guard", power 2 gives "Lv.5  Guard[2]  ", and level 12 gives
    /// "Lv.12" as the prefix.
    /// </summary>
    public static string GetDrawSkillTactics(int lv, string n, int p)
    {
        if (string.IsNullOrEmpty(n)) return string.Empty;
        string str1 = string.Empty;
        string str3 = "　　　　　　　　　　";
        string str2 = string.Empty;
        str1 = string.Format("Lv.{0,-2}", lv);
        string str4 = str3 + n;
        string str5 = str4.Substring(str4.Length - 10, 10);
        if (p > 0) str2 = string.Format("[{0}]",p);
        return string.Format("{0,5} {1}{2,-5}", str1, n,str2);
    }
    /// <summary>
    /// Level and name are both required. The line matches GetDrawSkillTactics, and when com is set
    /// and n[4] is non-empty, that comment follows with a blank line.
    /// </summary>
    public static string GetDrawSkillTactics3(string[] n, bool com)
    {
        if (n == null || string.IsNullOrEmpty(n[0]) || string.IsNullOrEmpty(n[1])) return string.Empty;
        int lv = 0;
        int p = 0;
        if (!string.IsNullOrEmpty(n[0])) lv = int.Parse(n[0]);
        if (!string.IsNullOrEmpty(n[2])) p = int.Parse(n[2]);
        string str1 = string.Empty;
        string str2 = string.Empty;
        str1 = string.Format("Lv.{0,-2}", lv);
        if (p > 0) str2 = string.Format("[{0}]", p);
        string str3 = string.Format("{0,5} {1}{2,-5}", str1, n[1], str2);
        if(com && !string.IsNullOrEmpty(n[4]))
        {
            return str3 + n[4] + "\n\n";
        }
        else
        {
            return str3 + "\n";
        }
    }
    /// <summary>
    /// Static, so the chosen page is shared by every instance of this handler; values 0-3 select
    /// _Panel through _Panel4.
    /// </summary>
    static int _SkillInfoSwitch = 0;
    public void SetSkillInfoSwitch(coreButtonEventData e)
    {
        // Cycles 0, 1, 2, 3 and back to 0, then redraws the stored unit so the new page gets its
        // text.
        _SkillInfoSwitch++;
        _SkillInfoSwitch = _SkillInfoSwitch <= 3 ? _SkillInfoSwitch : 0;
        DrawData();
    }
}
