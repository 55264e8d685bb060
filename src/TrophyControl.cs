/*
 * Trophy screen. On open, each active TroBlock receives the next achievement level, then the front
 * fades in over 0.3 seconds before input unlocks. Closing fades it out over 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using DG.Tweening;
using System.Collections.Generic;

using Ionic.Zlib;

public class TrophyControl : ControlBase
{
	[SerializeField][SetComponent("Panel")]
	CanvasGroup _canvs;

	[SerializeField]
	TroBlock[] _blocks;

	[SerializeField][SetComponent("Front")]
	ViewObjectData _Front;


    void Awake()
    {
        _Front.SetAnchoredPositionZero();
    }

	void Start()
    {
	}
	
	void Update()
    {
	}

    public void OnReturnTitle(coreButtonEventData ev)
    {
        CoreModalControl.Instance.restorModalEvent(() => {
            RootManagers.RootManager.OnReturnTitle();
        });
    }

    public override void OnOpen()
    {
        isShow = true;

        int n = 0;
        // Only active blocks consume an index. For example, if blocks 0 and 2 are active they show
        // achievements 0 and 1, and an inactive block 1 is skipped.
        for (int i = 0; i < _blocks.Length; i++)
		{
			if (_blocks[i].gameObject.activeSelf)
			{
        		_blocks[i].SetTro(GameDatas.Instance.systemData.achievements[n]);
				++n;
			}
        }

        // Input stays locked until ShowMotion finishes its fade.
        OnlockInput();

        StartCoroutine(ShowMotion());
    }

    public override void OnClose()
    {
        isShow = false;
        OnlockInput();

        StartCoroutine(CloseMotion());
    }

    public override void OnKeyUpdate()
    {
    }

    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(gameObject);
    }

    public override void OnRightClick()
    {
        CoreModalControl.ExecuteEventClick("TrophyCanvas/Panel/Toggle4");
    }

    IEnumerator ShowMotion()
    {
        _Front.FrontFadeIn(0.3f, 0f);

        yield return new WaitForSeconds(0.3f);

        OnUnlockInputFirst();
        EndModelEvent();
    }

    IEnumerator CloseMotion()
    {
        _Front.FrontFadeOut(0.2f, 0f);

        yield return new WaitForSeconds(0.2f);

        EndModelEvent();
    }

    /// <summary>
    /// Runs the trophy recalculations directly from the screen.
    /// </summary>
    public void OnTestCheckClear()
    {
        TrophyCheck.CheckClear();
    }

    public void OnTestCheck()
    {
        TrophyCheck.Check();
    }
}
