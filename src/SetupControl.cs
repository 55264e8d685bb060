using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using UIMod.Unity.Extensions;
using UIMod.Components;

/// <summary>
/// New-game setup controller: the difficulty choice that comes before the story starts.
/// </summary>
public class SetupControl : ControlBaseT<SetupView>
{
    // One toggle a difficulty, in HDDataSetDef.STRDIFFICULTY's order; the add-on reads this list by name.
    [SerializeField, SetComponent("difficulty{0}", 6)]
    private List<GameObject> _difficulty;

    void Start()
    {
        this.RequireComponent<NewGameController>();
    }

    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    public override void OnOpen()
    {
        isShow = true;
        int df = GameDatas.Instance.userData.gameData.difficulty;
        for (int i = 0; i < _difficulty.Count; i++)
        {
            _difficulty[i].GetComponent<Toggle>().isOn = i == df;
        }
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue(new string[] { "open", "wait" });
        m_ViewBase.ExecCue(() =>
        {
            OnUnlockInputFirst();
            EndModelEvent();
        });
        // The view slides its panel in once the setup is ready.
        m_ViewBase.isStart = true;
    }

    public override void OnClose()
    {
        isShow = false;
        OnlockInput();
        EndModelEvent();
    }

    public override void OnKeyUpdate()
    {
    }

    /// <summary>
    /// Takes the chosen difficulty, plays the close cue and leaves to the next node.
    /// </summary>
    public void OnDecide()
    {
        int df = _difficulty.FindIndex(g => g.activeSelf && g.GetComponent<Toggle>().isOn);
        if (df < 0)
            return;
        OnlockInput();
        GameDatas.Instance.userData.gameData.difficulty = df;
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue(new string[] { "close", "wait" });
        m_ViewBase.ExecCue(() =>
        {
            CoreModalControl.Instance.restorModalEvent(() =>
            {
                RootManagers.RootManager.GoRootNode();
            });
        });
    }
}
