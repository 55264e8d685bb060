/*
 * Runs the investment screen. OnOpen sets the help text, redraws the list from the domestic data
 * and plays the view's open cues; OnClose plays the close cues. OnRankUp and OnLimitUp each pass a
 * check result, the target and an execute callback to DialogFunction. A check returns an empty
 * string when the action is allowed and a message otherwise. The execute callbacks spend
 * resources, raise the rank or limit, redraw the list and call CallUpdateDrawEvent.
 */
using CoreSystem;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvestmentControl : ControlBaseT<InvestmentView>
{
    [SerializeField]
    [SetComponent("Stage/List")]
    InvestmentListHandler _investmentListHandler;

    [SerializeField]
    AudioClip _soundSetClick;

    [SerializeField]
    AudioClip _soundCancel;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void OnOpen()
    {
        StatusHandler.memoText = TextResource.Get("scene_investment", "help01");
        // When the screen is already shown, opening only unlocks input and ends the modal event,
        // without redrawing or replaying the open animation.
        if (isShow)
        {
            OnUnlockInput();
            EndModelEvent();
            return;
        }

        _investmentListHandler.DataDaraw(_userData.forceData.domestic);
        isShow = true;
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("open");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(() =>
        {
            OnUnlockInputFirst();
            EndModelEvent();
        });
    }

    public override void OnClose()
    {
        isShow = false;
        OnlockInput();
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
        // Right-click takes the same path as the back button, cancel sound included.
        OnCloseClick(new coreButtonEventData());
    }

    public override void OnClick()
    {

    }

    public override void OnAddModal()
    {

    }

    //戻る
    public void OnCloseClick(coreButtonEventData ev)
    {
        SoundManager5.Instance.PlaySystem(_soundCancel);
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    public void OnRankUp(coreButtonEventData e)
    {
        // The button index picks the city entry to invest in.
        var b = _userData.forceData.domestic.city[e.buttonIndex];
        SoundManager5.Instance.PlaySystem(_soundSetClick);

        // The check runs here, before the dialog, and its text decides what DialogFunction is
        // given.
        DialogFunction(OnRankUpCheck(b), b, OnRankUpExec, "投資しますか？", false,this);
    }

    private string OnRankUpCheck(object obj)
    {
        var b = (DataSet.BaseInfo)obj;
        // With rank 5 and limit 5, rank + 1 is 6, which exceeds the limit, so the action is
        // refused.
        if(b.rankLimit < (b.rank + 1))
        {
            return TextResource.Get("scene_investment", "dialog001");
        }

        // With next 100 and the first payment resource at 80, the action is refused; categories 4
        // and up must also have 100 of the second resource.
        if(_userData.forceData.resource[b.type[0]].now < b.next)
        {
            return TextResource.Get("scene_investment", "dialog002");
        }

        if (b.category >= 4)
        {
            if (_userData.forceData.resource[b.type[1]].now < b.next)
            {
                return TextResource.Get("scene_investment", "dialog002");
            }
        }

        return string.Empty;
    }

    private void OnRankUpExec(object obj)
    {
        var b = (DataSet.BaseInfo)obj;
        // Categories 4 and up pay next from both resources, so the full cost is twice next.
        _userData.forceData.resource[b.type[0]].now -= b.next;
        if (b.category >= 4)
        {
            _userData.forceData.resource[b.type[1]].now -= b.next;
        }

        // The guard keeps rank from passing rankLimit.
        if (b.rank < b.rankLimit)
            b.rank++;

        _investmentListHandler.DataDaraw(_userData.forceData.domestic);
        CoreModalControl.Instance.CallUpdateDrawEvent();
    }

    public void OnLimitUp(coreButtonEventData e)
    {

        // The button index picks the resource whose storage limit rises.
        var b = _userData.forceData.resource[e.buttonIndex];
        SoundManager5.Instance.PlaySystem(_soundSetClick);

        DialogFunction(OnLimitUpCheck(b), b, OnLimitUpExec, TextResource.Get("scene_investment", "dialog003"), false, this);
    }

    private string OnLimitUpCheck(object obj)
    {
        var b = (DataSet.ResourceData)obj;
        if (b.isLimitMax)
        {
            return TextResource.Get("scene_investment", "dialog001");
        }

        // Limit raises are always paid from resource index 2, priced by GetResouceLimitCost on the
        // current limit.
        if (_userData.forceData.resource[2].now < HDDataSetDef.GetResouceLimitCost(b.limit))
        {
            return TextResource.Get("scene_investment", "dialog002");
        }

        return string.Empty;
    }

    private void OnLimitUpExec(object obj)
    {
        var b = (DataSet.ResourceData)obj;
        // The cost is taken before SetLimitUp, so it is priced on the old limit.
        _userData.forceData.resource[2].now -= HDDataSetDef.GetResouceLimitCost(b.limit);
        b.SetLimitUp();

        _investmentListHandler.DataDaraw(_userData.forceData.domestic);
        CoreModalControl.Instance.CallUpdateDrawEvent();

    }
}
