/*
 * Plays the open and close transitions of a setup screen when the cue system sends "open" or
 * "close". Every tween and wait is scaled by the shared AnimationSpeed setting. Opening starts
 * background music and fades the _Front overlay out, then waits for another component to set
 * isStart before sliding the main panel into place. Closing slides the panel away, fades the
 * overlay back in and stops the music. Both coroutines raise isShow while they run and call
 * EndSynchronized at the end.
 */
using UnityEngine;
using UIMod;
using DG.Tweening;
using System.Collections;

public class SetupView : ViewStandardBase
{
    [HideInInspector]
    public bool isStart = false;

    [SerializeField]
    private GameObject _mainPanel;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    private IEnumerator ShowMotion()
    {
        isShow = true;
        CoreSystem.SoundManager5.Instance.PlayBgm("bgm/td13_bgm02");
        _Front.DOFade(0f, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        // Polls once per frame, so the panel does not slide in and EndSynchronized is not reached
        // until isStart becomes true.
        while (!isStart)
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
        _mainPanel.GetComponent<RectTransform>().DOAnchorPosY(0f, 1.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutExpo);
        // This wait is shorter than the 1.5 tween above, so isShow drops and EndSynchronized runs
        // while the OutExpo slide is still finishing.
        yield return new WaitForSeconds(1f * UIMod.Settings.Instance.Common.AnimationSpeed);
        isShow = false;
        EndSynchronized();
    }

    private IEnumerator CloseMotion()
    {
        isShow = true;
        _mainPanel.GetComponent<RectTransform>().DOAnchorPosY(720f, 1f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.InExpo);
        yield return new WaitForSeconds(1f * UIMod.Settings.Instance.Common.AnimationSpeed);
        _Front.DOFade(1f, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
        CoreSystem.SoundManager5.Instance.StopBgm();
        isShow = false;
        EndSynchronized();
    }

    public override void OnExecCue(string[] tag)
    {
        // Only the first tag is read; any value other than "open" or "close" is ignored.
        switch (tag[0])
        {
            case "open":
                StartCoroutine(ShowMotion());
                break;
            case "close":
                StartCoroutine(CloseMotion());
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
