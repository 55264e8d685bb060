/*
 * Lets the player attach up to two medals to a selected unit, one in slot 0 (left) and one in slot
 * 1 (right), pick a title for each, and pay for them in the unit's valor. Toggles fill _medalIndex
 * and _titleIndex. DrawMedals then recomputes the costs and previews the choice by writing the
 * titles straight onto the unit. Confirming runs CheckOnSetTiles, then OnSetTilesExec, which
 * deducts valor and medals and, with auto-buy on, uses MedallionBuyControl to buy missing medals.
 * Closing without confirming writes back the titles saved at open. The screen also renames the
 * unit and ranks it up or resets its rank.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DataSet;
using CoreSystem;

public class MedallionControl : ControlBaseT<MedallionView>, IShowInfo
{
    #region インスペクタ変数

    [SerializeField, SetComponent("Stage/MedallionList")]
    MedallionListHandler _MedallionListHandler;
    [SerializeField, SetComponent("Stage/degreeList")]
    TitleListHandler _titleListHandler;

    [SerializeField, SetComponent("Stage/MedallionList/namechenge/InputField")]
    InputField _InputFieldName;

    [SerializeField, SetComponent("Stage/MedallionList/namechenge/exButton")]
    valueControl _RankupButton;

    [SerializeField]
    valueControl[] _medal;

    [SerializeField]
    SingleTitleBlockHandler[] _block;

    [SerializeField]
    MedallionBuyInfoHandler _medallionBuyInfoHandler;

    [SerializeField,SetComponent("./InfoUnitPrefab")]
    UnitInfoHandler _UnitInfoHandler;

    [SerializeField, SetComponent("./MedallionBuy")]
    MedallionBuyControl _MedallionBuyControl;

    /// <summary>
    /// The unit being edited. SetData must supply it before the screen opens, because OnOpen reads
    /// it directly.
    /// </summary>
    UnitData _selectUnit;

    [SerializeField]
    AudioClip _soundBuy;

    [SerializeField]
    AudioClip _soundSetCheck;

    [SerializeField]
    AudioClip _soundSetClick;

    [SerializeField]
    AudioClip _soundCancel;

    /// <summary>
    /// Set once titles are applied. While this is set, the next OnOpen on a shown screen closes it,
    /// and OnClose keeps the applied titles instead of restoring the backup.
    /// </summary>
    [SerializeField]
    bool _afterSet = false;

    /// <summary>
    /// Mirrors the toggle passed to OnSetInfoSet.
    /// </summary>
    [SerializeField]
    bool _infoSet = false;

    #endregion

    #region プライベート変数

    /// <summary>
    /// The medal data index chosen for each slot, or -1 for none.
    /// </summary>
    int[] _medalIndex = new int[2] { -1, -1 };
    /// <summary>
    /// The title index chosen for each slot, or -1 for none.
    /// </summary>
    int[] _titleIndex = new int[2];
    /// <summary>
    /// [0] and [1] are the title costs of the two slots and [2] is the unit's valor, which is the
    /// layout DrawDataCost expects.
    /// </summary>
    int[] _titleCost = new int[3];
    /// <summary>
    /// The titles the unit had when the screen opened. OnCloseRestor restores them if the change is
    /// not applied.
    /// </summary>
    int[] _backupTitleIndex = new int[2] { -1, -1 };

    #endregion

    #region パブリック関数

    // Use this for initialization
    void Start ()
    {
        CoreModalControl.Instance.addModal(gameObject);
    }

    // Update is called once per frame
    void Update ()
    {

	}

    public override void OnOpen()
    {
        StatusHandler.memoText = CoreSystem.TextResource.Get("scene_medallion", "help01",false);
        // Already shown means the screen is returning to the top, for example after a confirmation
        // dialog.
        if (isShow)
        {
            // After an applied change, the screen closes itself instead of taking input again.
            if (_afterSet==true)
            {
                OnlockInput();
                CoreModalControl.Instance.restorModal(gameObject);
            }
            else
            {
                OnUnlockInput();
            }
         
            EndModelEvent();
        }
        else
        {
            // Fresh opening, so all selection state is cleared before drawing.
            _afterSet = false;

            ResetData();
            // Set after ResetData, which zeroes it, so the cost panel shows the unit's current
            // valor.
            _titleCost[2] = _selectUnit.valor;
            _medallionBuyInfoHandler.DrawDataCost(_titleCost);
            _MedallionListHandler.DrawDataReset();
            _MedallionListHandler.DrawData(_selectUnit);
            _titleListHandler.DrawDataClear();

            _InputFieldName.text = _selectUnit.unique;

            // Moves the unit info panel under this screen before drawing the unit into it.
            _UnitInfoHandler.transform.SetParent(transform);
            _UnitInfoHandler.DrawData(_selectUnit);

            // Saved before any toggle runs, because DrawMedals writes previews onto the unit.
            _backupTitleIndex[0]    = _selectUnit.title[0].index;
            _backupTitleIndex[1]    = _selectUnit.title[1].index;
            // A rank-up cost of -1 gets the dialog001 label. This matches OnRankUp, which takes
            // the reset path for the same value.
            _RankupButton.text      = (_selectUnit.GetUnitRankUpCost() != -1)?
                TextResource.Get("scene_medallion", "dialog002", false)
                :TextResource.Get("scene_medallion", "dialog001", false);

            isShow = true;
            m_ViewBase.ResetCue();
            m_ViewBase.AddCue("open");
            m_ViewBase.AddCue("wait");

            // Input unlocks only after the open and wait cues finish.
            m_ViewBase.ExecCue(() =>{
            
                OnUnlockInputFirst();
                EndModelEvent();
            });
        }

     }

    public override void OnClose()
    {
        OnlockInput();
        // No change was applied, so the preview titles DrawMedals wrote onto the unit are undone.
        if (_afterSet == false)
        {
            OnCloseRestor();
        }

        isShow = false;
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");

        m_ViewBase.ExecCue(() =>
        {
            EndModelEvent();
        });
    }

    public override void OnKeyUpdate()
    {
    }

    public override void OnRightClick()
    {
        OnlockInput();
        OnCloseClick(new coreButtonEventData());
    }

    public override void OnClick()
    {
    }

    public override void OnAddModal()
    {
    }

    #endregion

    #region その他関数

    public void OnCloseRestor()
    {
        // For each slot, reapplies the saved title, or clears the slot if it had none.
        for (var i = 0; i < 2; i++)
        {
            if (_backupTitleIndex[i] != -1)
            {
                _selectUnit.SetSkillTitleSkill(i, _backupTitleIndex[i], _userData.titelData[_backupTitleIndex[i]]);
            }
            else
            {
                _selectUnit.SetDelSkillTitleAll( 1,i);
            }
        }
    }

    public void OnCloseClick(coreButtonEventData ev)
    {
        // Clearing the flag makes the close path restore the backup titles.
        _afterSet = false;

        SoundManager5.Instance.PlaySystem(_soundCancel);
        CoreModalControl.Instance.restorModal(gameObject);
    }

    public void OnSetInfoSet(coreButtonEventData ev)
    {
       _infoSet= ev.selectTarget.GetComponent<Toggle>().isOn;
    }

    #endregion

    #region UI関数

    public void SetData(DataSet.UnitData u)
    {
        _selectUnit = u;
    }

    /// <summary>
    /// Clears both slots and all three costs, including the valor entry. Callers that need valor
    /// shown must set _titleCost[2] again.
    /// </summary>
    public void ResetData()
    {
        _medalIndex[0] = -1;
        _medalIndex[1] = -1;
        _titleIndex[0] = -1;
        _titleIndex[1] = -1;
        _titleCost[0] = 0;
        _titleCost[1] = 0;
        _titleCost[2] = 0;
    }

    public void OnSetTiles(coreButtonEventData ev)
    {

        // Nothing is selected but the unit already has titles. Confirming clears them, because
        // UpdateSkillSet empties every slot whose index is -1.
        if (_titleIndex[0] == -1 && _titleIndex[1] == -1 && _selectUnit.IsTitles() == true)
        {
            SoundManager5.Instance.PlaySystem(_soundSetClick);

            // CheckOnSetTiles runs before the dialog and its message is passed first;
            // OnSetTilesExec is the callback for the confirm.
            DialogFunction(
                CheckOnSetTiles(),
                null,
                OnSetTilesExec,
                TextResource.Get("scene_medallion", "dialog003", false),
                true,
                this
                );

        }
        else if(_titleIndex[0] != -1 || _titleIndex[1] != -1)
        {
            // At least one title is chosen, so the dialog asks to apply it. When neither branch
            // matches, the click does nothing.
            SoundManager5.Instance.PlaySystem(_soundSetClick);

            DialogFunction(
               CheckOnSetTiles(),
               null,
               OnSetTilesExec,
               TextResource.Get("scene_medallion", "dialog004", false),
               false,
               this
              );
        }
    
    }

    private void OnSetTilesExec(object o)
    {
        _afterSet = true;

        // A medal whose slot has no title is dropped here, so it is neither charged nor consumed.
        for (var i = 0; i < 2; i++)
        {
            if (_titleIndex[i] == -1)
            {
                _titleCost[i] = 0;
                _medalIndex[i] = -1;
            }
        }

        // Writes the chosen titles onto the unit and clears the empty slots.
        UpdateSkillSet();

        // Example: slot costs of 3 and 8 take 11 valor.
        _selectUnit.valor -= (_titleCost[0] + _titleCost[1]);
        var useMedals =GetMedalSetting(_medalIndex);
        // With auto-buy on, the shortfall is bought, and only the owned part comes back to be
        // subtracted below.
        if (_userData.defaultScreenSet.toAutoMedalBuy == true)
        {
            useMedals = _MedallionBuyControl.OnCreateAutoMedalExec(useMedals);
        }

        for (var i=0; i< useMedals.Count; i+=2)
        {
            // Each pair is (medal index, count), and stock is reduced by the count.
            _userData.forceData.medals[useMedals[i]]-= useMedals[i+1];
        }

        // Clears the selection and redraws every view so the screen shows the new state.
        ResetData();
        _medallionBuyInfoHandler.DrawDataCost(_titleCost);
        _MedallionListHandler.DrawDataReset();
        _MedallionListHandler.DrawData(_selectUnit);
        _titleListHandler.DrawDataClear();
        CoreModalControl.Instance.CallUpdateDrawEvent();

        _UnitInfoHandler.DrawData(_selectUnit);

        SoundManager5.Instance.PlaySystem(_soundSetClick);
    }

    //メダル設定を配列からリストに
    private List<int> GetMedalSetting(int[] m)
    {
        // Builds (medal index, count) pairs. The same medal in both slots gives one pair with
        // count 2; otherwise each filled slot gives one pair with count 1. Example: {5,5} gives
        // [5,2], {3,-1} gives [3,1] and {-1,-1} gives an empty list.
        var result = new List<int>();

        if(m[0]!=-1&&m[0]==m[1])
        {
            result.Add(m[0]);
            result.Add(2);
        }
        else
        {
            for (var i = 0; i < 2; i++)
            {
                if (m[i] != -1)
                {
                    result.Add(m[i]);
                    result.Add(1);
                }
            }
        }

        return result;

    }

    private void UpdateSkillSet()
    {
        // Only titles are written here; a slot with index -1 is cleared on the unit.
        for (var i = 0; i < 2; i++)
        {
            if (_titleIndex[i] != -1)
            {
                _selectUnit.SetSkillTitleSkill(i, _titleIndex[i], _userData.titelData[_titleIndex[i]]);
            }
            else
            {
                _selectUnit.SetDelSkillTitleAll( 1,i);
            }
        }
    }

    private string CheckOnSetTiles()
    {
        // Checks run in order and the first failing message is returned. Units of type "英雄" are
        // refused outright.
        if( _selectUnit.type == "英雄")
        {
            return TextResource.Get("scene_medallion", "dialog005", false);
        }
        // A medal whose limit is above the unit's rank cannot be set.
        if (_medalIndex[0] != -1 && _userData.medalData[_medalIndex[0]].limit > _selectUnit.rank)
        {
            return TextResource.Get("scene_medallion", "dialog006", false);
        }
        if (_medalIndex[1] != -1 && _userData.medalData[_medalIndex[1]].limit > _selectUnit.rank)
        {
            return TextResource.Get("scene_medallion", "dialog006", false);
        }

        //オートメダルの場合
        if (_userData.defaultScreenSet.toAutoMedalBuy==true)
        {
            // Auto-buy only needs the shortfall to be affordable. Null means a medal is
            // unavailable, or the pool or the resource is too low.
            if(_MedallionBuyControl.CheckOnCreateAutoMedal(GetMedalSetting(_medalIndex))==null)
            {
                return TextResource.Get("scene_medallion", "dialog007");
            }
        }
        //マニュアルメダルの場合
        else
        {
            // The same medal in both slots needs two in stock; different medals need one each.
            if (_medalIndex[0] != -1 && _medalIndex[0] == _medalIndex[1])
            {
                if (_medalIndex[0] != -1 && _userData.forceData.medals[_medalIndex[0]] < 2)
                {
                    return TextResource.Get("scene_medallion", "dialog008", false);
                }
            }
            else
            {
                if (_medalIndex[0] != -1 && _userData.forceData.medals[_medalIndex[0]] < 1)
                {
                    return TextResource.Get("scene_medallion", "dialog008", false);
                }
                if (_medalIndex[1] != -1 && _userData.forceData.medals[_medalIndex[1]] < 1)
                {
                    return TextResource.Get("scene_medallion", "dialog008", false);
                }
            }
        }
        // Valor must cover both slot costs together.
        if (_selectUnit.valor < _titleCost[0] + _titleCost[1])
        {
            return TextResource.Get("scene_medallion", "dialog009", false);
        }

       return string.Empty;
    }

    public void OnSetMedalA(coreButtonEventData ev)
    {
        // A negative stock marks an unavailable medal, and the click is ignored.
        if (_userData.forceData.medals[ev.buttonIndex + 1] >= 0)
        {
            var stogO = ev.selectTarget.transform.Find("panel/ButtonL");
            var stogT = ev.selectTarget.transform.Find("panel/ButtonR");

            // The medal goes to the first slot without a title, left before right. If both slots
            // have titles nothing is assigned, but the sound and redraw still run.
            if (_titleIndex[0] == -1)//L
            {
                stogO.GetComponent<Toggle>().isOn = true;
                OnSetMedalExec(0, ev.buttonIndex, true);
            }
            else if (_titleIndex[1] == -1)//R
            {
                stogT.GetComponent<Toggle>().isOn = true;
                OnSetMedalExec(1, ev.buttonIndex, true);
            }

            SoundManager5.Instance.PlaySystem(_soundSetCheck);
           
            DrawMedals();
        }
    }

    public void OnSetMedalL(coreButtonEventData ev)
    {
        OnSetMedalExec(0, ev.buttonIndex, ev.selectTarget.GetComponent<Toggle>().isOn);
        SoundManager5.Instance.PlaySystem(_soundSetCheck);

        DrawMedals();

    }
    public void OnSetMedalR(coreButtonEventData ev)
    {
        OnSetMedalExec(1, ev.buttonIndex, ev.selectTarget.GetComponent<Toggle>().isOn);
        SoundManager5.Instance.PlaySystem(_soundSetCheck);

        DrawMedals();

    }

    /// <summary>
    /// n=>0L,1R
    /// ev=>ボタンインデックス
    /// b=>onoff
    /// </summary>
    public void OnSetMedalExec(int n, int ev, bool b)
    {
        if (b)
        {
            // Button indexes are offset by one, since medal 0 is the pool.
            _medalIndex[n] = ev + 1;
            MedalDataSet mm = _userData.medalData[_medalIndex[n]];
            // Picks the first title whose first medal is this one and whose pos is this slot (1
            // for left, 2 for right) or 0, which fits either slot.
            var list= _userData.titelData.FindAll(
                (a)=> 
                {
                    return a.medal[0] == mm.index && (
                        a.pos== (n+ 1) || a.pos == 0);
                });

            // When no title matches, the slot is left without a title.
            if(list.Count>0)
            {
                _titleIndex[n]=list[0].index;
            }
            else
            {
                _titleIndex[n] = -1;
            }
        }
        else
        {
            // Turning the slot off clears both its medal and its title.
            _medalIndex[n] = -1;
            _titleIndex[n] = -1;
        }
    
        
    }
    public void DrawMedals()
    {
        // Nothing is computed while the screen is hidden.
        if(!isShow){return;}

        var a= new MedalDataSet[2];
        for (var i = 0; i < 2; i++)
        {
            if (_medalIndex[i] != -1)
            {
                a[i] = _userData.medalData[_medalIndex[i]];
            }

            if (_titleIndex[i]!= -1)
            {
                // Cost grows with the medal's rank as (rank+1)^2-1: rank 0 costs 0, rank 1 costs 3
                // and rank 3 costs 15.
                _titleCost[i] = (a[i].rank + 1) * (a[i].rank + 1) - 1;
            }
            else
            {
                _titleCost[i]=0;
            }

        }

        if (_selectUnit!=null)
        {
            _titleCost[2] = _selectUnit.valor;
        }

        // Writes the selection onto the unit as a preview; OnCloseRestor undoes it if the change
        // is not applied.
        UpdateSkillSet();

        _medallionBuyInfoHandler.DrawDataCost(_titleCost);
        _titleListHandler.DrawData(a, false,_titleIndex);
        _UnitInfoHandler.DrawData(_selectUnit);
    }

    public void OnSetTitleL(coreButtonEventData ev)
    {
        OnSetTitleExec(0, ev.buttonIndex, ev.selectTarget.GetComponent<Toggle>().isOn);
        SoundManager5.Instance.PlaySystem(_soundSetCheck);
    }
    public void OnSetTitleR(coreButtonEventData ev)
    {
        OnSetTitleExec(1, ev.buttonIndex, ev.selectTarget.GetComponent<Toggle>().isOn);
        SoundManager5.Instance.PlaySystem(_soundSetCheck);
    }

    public void OnSetTitleExec(int n, int ev, bool b)
    {
        if (b)
        {
            // Unlike medals, the button index is used directly as the title index, with no offset.
            _titleIndex[n] = ev;
        }
        else
        {
            _titleIndex[n] = -1;
        }

        DrawMedals();
    }


    public void OnSetUnique(coreButtonEventData ev)
    {
        // Takes the new name from the input field. Units of type "英雄" keep their name, and the
        // field is reset to it.
        if(_selectUnit.type== "英雄")
        {
            //ヒーローの場合はリセット
            _InputFieldName.text = _selectUnit.unique;
            return;
        }
        _selectUnit.unique = _InputFieldName.text;
        SoundManager5.Instance.PlaySystem(_soundSetClick);
        CoreModalControl.Instance.CallUpdateDrawEvent();
        _UnitInfoHandler.DrawData(_selectUnit);
    }

    /// <summary>
    /// Same as the other overload, but the text is passed in directly.
    /// </summary>
    public void OnSetUnique(string s)
    {
        if (_selectUnit.type == "英雄")
        {
            //ヒーローの場合はリセット
            _InputFieldName.text = _selectUnit.unique;
            return;
        }

        _selectUnit.unique = s;
        SoundManager5.Instance.PlaySystem(_soundSetClick);
        CoreModalControl.Instance.CallUpdateDrawEvent();
        _UnitInfoHandler.DrawData(_selectUnit);
    }

    public void InfomationDrawData(object u)
    {
        var a= (MedalDataSet)u;
        // Shows the medal in both slots with no title marked, and shows its details in the info
        // panel.
        _titleListHandler.DrawData(new MedalDataSet[2] { a,a },false, new int[2] { -1, -1 });
        _medallionBuyInfoHandler.DrawData(a);
    }

    public void InfomationDrawData()
    {
    }



    /// <summary>
    /// /////////ランクアップ周り
    /// </summary>
    public void OnRankUp(coreButtonEventData ev)
    {
        SoundManager5.Instance.PlaySystem(_soundSetClick);
        // A cost of -1 switches the action to a rank reset instead of a rank up.
        if (_selectUnit.GetUnitRankUpCost()==-1)
        {
            DialogFunction(
                OnRankResetCheck(),
                null,
                OnRankResetExec,
                TextResource.Get("scene_medallion", "dialog010", false),
                true,
                this
                );
        }
        else
        {
            DialogFunction(
                OnRankUpCheck(),
                null,
                OnRankUpExec,
                string.Format(TextResource.Get("scene_medallion", "dialog011", false), _selectUnit.GetUnitRankUpCost()),
                true,
                this
                );
        }
       

    }

    private void OnRankUpExec(object o)
    {
        _selectUnit.SetUnitRankUp();
        CoreModalControl.Instance.CallUpdateDrawEvent();
        _UnitInfoHandler.DrawData(_selectUnit);
    }

    private string OnRankUpCheck()
    {
        // A rank up needs the unit at exactly its rank's max level and enough valor for the cost.
        if(_selectUnit.level!= _selectUnit.GetRankMaxLevel)
        {
            return TextResource.Get("scene_medallion", "dialog012", false);
        }
        if(_selectUnit.valor<_selectUnit.GetUnitRankUpCost())
        {
            return TextResource.Get("scene_medallion", "dialog009", false);
        }
        return string.Empty;
    }

    private void OnRankResetExec(object o)
    {
        _selectUnit.SetUnitRankReset();
        CoreModalControl.Instance.CallUpdateDrawEvent();
        _UnitInfoHandler.DrawData(_selectUnit);
        // A reset changes the rank-up cost, so the button label is recomputed the same way as in
        // OnOpen.
        _RankupButton.text = (_selectUnit.GetUnitRankUpCost()!=-1)?
            TextResource.Get("scene_medallion", "dialog002", false)
            :TextResource.Get("scene_medallion", "dialog001", false);

    }

    private string OnRankResetCheck()
    {
        // A rank reset has no precondition.
        return string.Empty;
    }

    public void OnInfoUnit(coreButtonEventData ev)
    {
        var mm = CoreModalControl.Instance.GetModal("ResearchConform");
        // Does nothing if that modal is not registered.
        if(mm!=null)
        {
            SoundManager5.Instance.PlaySystem(_soundSetClick);
            mm.GetComponent<ResearchConformtControl>().SetData(0, _selectUnit,string.Empty);
            CoreModalControl.Instance.activeModal(mm);
        }
    }
    #endregion
}
