/*
 * Lets the player buy medals in batches, and works out automatic purchases for the medal-setting
 * screen. Each manual purchase takes CountPer medals from the pool in medals[0] and price times
 * CountPer from resource[2], but only after CheckOnCreateMedal approves it. CheckOnCreateAutoMedal
 * and OnCreateAutoMedalExec price any shortfall in a medal request and return the part that must
 * come from stock. The batch size is static, so MedallionBuyInfoHandler reads the same value and
 * it persists between openings. Open and close play the view's cue sequence and end the modal
 * event only after the animation finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DataSet;
using CoreSystem;

public class MedallionBuyControl : ControlBaseT<MedallionBuyView>, IShowInfo
{
    #region インスペクタ変数

    [SerializeField, SetComponent("Stage/MedallionList")]
    MedallionListHandler _MedallionListHandler;
    [SerializeField, SetComponent("Stage/MedallionList/bottum/count")]
    SideSelectorButton _count;

    [SerializeField]
    MedallionBuyInfoHandler _medallionBuyInfoHandler;

    [SerializeField]
    TitleListHandler _titleListHandler;

    [SerializeField, SetComponent("Stage/MedallionList/medalac")]
    SideSelectorButton _sideSelectorButton;

    [SerializeField]
    AudioClip _soundBuy;
    [SerializeField]
    AudioClip _soundSetCheck;
    [SerializeField]
    AudioClip _soundSetClick;
    [SerializeField]
    AudioClip _soundCancel;

    /// <summary>
    /// Index into the batch sizes used by CountPer. It is shared by all instances and kept between
    /// openings.
    /// </summary>
    static int _CountPer = 0;

    public static int CountPer
    {
        // Maps the index to a batch size: 0 gives 1, 1 gives 4 and 2 gives 10. Any other index
        // throws.
        get { return new int[] { 1, 4, 10 } [_CountPer]; }
    }

    #endregion

    #region　パブリック関数

    // Use this for initialization
    void Start ()
    {
        CoreModalControl.Instance.addModal(gameObject);
        // Syncs both selectors with the stored settings, so they show the current auto-buy flag
        // and batch size.
        _sideSelectorButton.SetSelect(_userData.defaultScreenSet.toAutoMedalBuy);
        _count.SetSelect(_CountPer);
    }

    // Update is called once per frame
    void Update () {

	}

    public override void OnOpen()
    {
        StatusHandler.memoText = TextResource.Get("scene_medallion", "help02");
        // Already on screen, so only input is restored and the open animation is not replayed.
        if (isShow)
        {
            OnUnlockInput();
            EndModelEvent();
        }
        else
        {
            // Passing null as the unit marks every medal as settable, since there is no rank or
            // type to check.
            _MedallionListHandler.DrawData(null);
            isShow = true;
            m_ViewBase.ResetCue();
            m_ViewBase.AddCue("open");
            m_ViewBase.AddCue("wait");

            // Input is unlocked only in this callback, after the open and wait cues finish.
            m_ViewBase.ExecCue(() =>
            {

                OnUnlockInputFirst();
                EndModelEvent();
            });
        }

    }

    public override void OnClose()
    {
        OnlockInput();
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
        // Right click acts like the close button, using empty event data.
        OnCloseClick(new coreButtonEventData());
    }

    public override void OnClick()
    {
    }

    public override void OnAddModal()
    {
    }

    #endregion

    #region UI関数

    public void OnCloseClick(coreButtonEventData ev)
    {
        OnlockInput();


        SoundManager5.Instance.PlaySystem(_soundCancel);
        CoreModalControl.Instance.restorModal(gameObject);
    }

    public void OnCreateMedal(coreButtonEventData ev)
    {
        // Button indexes start at 0 but the first buyable medal is 1, because slot 0 of medals is
        // the pool. A count of -1 marks a medal that cannot be bought, and the click is then
        // ignored.
        if(_userData.forceData.medals[ev.buttonIndex + 1]!=-1)
        {
            string result= CheckOnCreateMedal(ev.buttonIndex + 1);
            // An empty string means every check passed. Any other string is the message shown in a
            // check dialog.
            if(result==string.Empty)
            {
                OnCreateMedalExec(ev.buttonIndex + 1);
            }
            else
            {
                dialogcontrol.QueueDialog(result, null, DialogControl.Mode.Check);
            }
        }
       
    }

    private void OnCreateMedalExec(int n)
    {
       
        // Example: with CountPer 4 and a price of 25, the medal gains 4, the pool loses 4 and
        // resource[2] loses 100.
        _userData.forceData.medals[n]   += CountPer;
        _userData.forceData.medals[0]   -= CountPer;
        _userData.forceData.resource[2].now -= _userData.medalData[n].price*CountPer;
        
        SoundManager5.Instance.PlaySystem(_soundBuy);
        // Triggers a redraw so list counts and cost panels show the new totals.
        CoreModalControl.Instance.CallUpdateDrawEvent();
    }

    private string CheckOnCreateMedal(int n)
    {
        var pair = _userData.medalData[n];
        // Checks run in order and the first failure wins: stock already at 999, then too few in
        // the pool for the batch, then too little of resource[2].
        if (_userData.forceData.medals[n]>=999)
        {
            return TextResource.Get("scene_medallion", "dialog013");
        }
        if(_userData.forceData.medals[0]  < CountPer)
        {
            return TextResource.Get("scene_medallion", "dialog014");
        }

        if(_userData.forceData.resource[2].now  < (pair.price* CountPer))
        {
            return TextResource.Get("scene_medallion", "dialog015");
        }

        return string.Empty;
    }

    public void OnMedallionShow(coreButtonEventData ev)
    {
        CoreModalControl.Instance.activeModal("MedallionBuy");
    }

    public void InfomationDrawData(object u)
    {
        var pair = (MedalDataSet)u;
        _medallionBuyInfoHandler.DrawData(pair);
        _titleListHandler.DrawData(new MedalDataSet[2] { pair, null }, true);
    }

    public void InfomationDrawData()
    {
    }

    public void SetToAutoMedalBuy(string s, float n)
    {
        // Only exactly 1 turns auto-buy on; every other value turns it off.
        _userData.defaultScreenSet.toAutoMedalBuy = (n == 1f) ? true : false;
        SoundManager5.Instance.PlaySystem(_soundSetCheck);
    }

    /// <summary>
    /// md is a flat list of (medal index, count) pairs. If the check fails, the list comes back
    /// unchanged and nothing is charged. Otherwise the shortfall cost is deducted, and the returned
    /// list holds only what the caller should still subtract from stock.
    /// </summary>
    public List<int> OnCreateAutoMedalExec(List<int> md)
    {
        var result = CheckOnCreateAutoMedal(md);
        if (result == null)
        {
            return md;
        }

        _userData.forceData.medals[0] -= (int)(result[1]);
        _userData.forceData.resource[2].now -= (int)(result[0]);

        return (List<int>)result[2];
    }

    public List<object> CheckOnCreateAutoMedal(List<int> md)
    {
        int costMoney = 0; int costPrima = 0;
        var resultlist = new List<int>();

        // Walks the list two entries at a time, so md must have even length.
        for (var i=0; i<md.Count; i+=2)
        {
            int data = _userData.forceData.medals[md[i]];
            // A negative stock means the medal is unavailable, and that fails the whole request.
            if (data<0)
            {
                costMoney=0;
                costPrima=0;
                return null;
            }
            else if(data<md[i+1])
            {
                // The shortfall is bought. Example: needing 2 with 1 owned at price 30 adds 30 to
                // costMoney and 1 to costPrima, and records (index, 1) so only the owned medal is
                // taken from stock.
                costMoney   += _userData.medalData[md[i]].price * (md[i+1]-data);
                costPrima   += md[i+1]- data;
                // With none owned, nothing is recorded, since the purchase covers the whole need.
                if (data>0)
                {
                    resultlist.Add(md[i]);
                    resultlist.Add(data);
                }
               
            }
            else
            {
                // Stock is enough, so the full request comes from stock.
                resultlist.Add(md[i]);
                resultlist.Add(md[i+1]);
            }
        }

        if(_userData.forceData.medals[0] < costPrima)
        {
            return null;
        }

        if(_userData.forceData.resource[2].now<costMoney)
        {
            return null;
        }

        // The result layout is fixed: [0] costMoney, [1] costPrima, [2] the pairs to take from
        // stock. OnCreateAutoMedalExec reads the entries by these positions.
        List<object> result = new List<object>();
        result.Add(costMoney);
        result.Add(costPrima);
        result.Add(resultlist);
        return result;
    }
    
    public void OnSetCountPer(string s,float f)
    {
        // The value must be 0, 1 or 2, because CountPer indexes a three-entry table.
        _CountPer = (int)f;
        SoundManager5.Instance.PlaySystem(_soundSetCheck);
        CoreModalControl.Instance.CallUpdateDrawEvent();
    }

    #endregion
}
