/*
 * Plays the open and close animations of the main view when a cue arrives. OnExecCue starts
 * ShowMotion on "open" and CloseMotion on "close". Each coroutine places the menu panel, the info
 * panel and a front image, starts DOTween tweens, waits, then calls OnSubCounter. Every duration
 * is multiplied by the shared AnimationSpeed setting, so a setting of 0.5 halves both tweens and
 * waits. The front image shows the screenshot held in MapView.shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MainView : ViewBase
{
    [SerializeField]
    private MenuHandler m_menuPanel;
    [SerializeField]
    private ViewInfoHandler m_viewInfoHandler;

    [SerializeField]
    private StatusHandler m_statusHandler;

    [SerializeField]
    private RawImage m_Front;

    public override void ResetControlComponents() {
      SetControlComponents();
    }

    public override void SetControlComponents() {
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
		
	}

    IEnumerator ShowMotion()
    {
        // isShow is set before any tween starts, so it already reads true for the whole opening
        // animation.
        isShow = true;

        float s = -5.0f;
        float e = 25.0f;

        m_menuPanel.rectTransform.anchoredPosition = new Vector2(0, s);
        m_menuPanel.rectTransform.DOAnchorPos(new Vector2(0, e), 1.0f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);

        // The info panel enters from 350 units to the right and eases to its resting anchor (0,
        // 0).
        m_viewInfoHandler.rectTransform.anchoredPosition = new Vector2(350, 0);
        m_viewInfoHandler.rectTransform.DOAnchorPos(new Vector2(0, 0), 1.0f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);


        m_Front.texture = MapView.shot;
        m_Front.color = new Color(1f, 1f, 1f, 1f);
        m_Front.DOFade(0.5f, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        // The wait equals the one-second panel slides, so OnSubCounter runs once both have
        // finished. With AnimationSpeed 2, all three durations become 2 seconds.
        yield return new WaitForSeconds(1.0f * UIMod.Settings.Instance.Common.AnimationSpeed);


        OnSubCounter();

    }
    IEnumerator CloseMotion()
    {
        isShow = false;
        float e = 25.0f;
        float s = -5.0f;
        m_menuPanel.rectTransform.anchoredPosition = new Vector2(0, e);
        m_menuPanel.rectTransform.DOAnchorPos(new Vector2(0, s), 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);

        m_viewInfoHandler.rectTransform.anchoredPosition = new Vector2(0, 0);
        m_viewInfoHandler.rectTransform.DOAnchorPos(new Vector2(350, 0), 1.0f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);
        m_Front.texture = MapView.shot;
        m_Front.color = new Color(1f, 1f, 1f, 0.5f);
        m_Front.DOFade(1f, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetDelay(0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);


        // This wait covers the menu slide and the fade (0.2 delay plus 0.3). The info panel's
        // slide takes twice as long and is still moving when OnSubCounter runs.
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);

        OnSubCounter();

    }


    public override void OnExecCue(string[] tag)
    {

        // Only the first element is read, so tag must hold at least one entry. Any other cue name
        // is ignored.
        switch(tag[0])
        {
            case "open":
                StartCoroutine(ShowMotion());
                break;
            case "close":
                StartCoroutine(CloseMotion());
                break;
            default :
                break;
        }
    }

    public override void SetInitialize(object obj)
    {
    }

    public override void DrawUpdate()
    {
    }
}
