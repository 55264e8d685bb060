/*
 * Animates the mission screen for the cues MissionControl queues. The open cue slides the two
 * _Datas panels in from 100 units on either side while the _Front cover fades out. The close cue
 * fades the cover back in. Each coroutine calls EndSynchronized when its wait ends, and other tags
 * such as wait are ignored here.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using CoreSystem;

public class MissionView : ViewStandardBase
{
    /// <summary>
    /// Plain pair of image and text strings.
    /// </summary>
    public class SelectData
    {
        public string image = string.Empty;
        public string text = string.Empty;

        public SelectData( string i, string t )
        {
            this.image = i;
            this.text = t;
        }
    }

    void Aweke()
    {

    }
    // Use this for initialization
    void Start()
    {

    }
    IEnumerator ShowMotion()
    {
        isShow = true;
        // Positions are reset first so the offsets below start from the same place on every
        // opening.
        SetAnchoredPositionZero();
        _Datas[0].SetAnchoredPosition(-100, 0);
        _Datas[1].SetAnchoredPosition(100, 0);

        _Datas[0].rectTransform.DOAnchorPosX(_Datas[0].startPos.x, UIMod.Settings.Instance.Common.AnimationSpeed * 1.0f).SetEase(Ease.OutQuint);
        _Datas[1].rectTransform.DOAnchorPosX(_Datas[1].startPos.x, UIMod.Settings.Instance.Common.AnimationSpeed * 1.0f).SetEase(Ease.OutQuint);

        // The fade takes 30% of AnimationSpeed, while the slide and the wait take the full
        // AnimationSpeed.
        _Front.DOFade(0, UIMod.Settings.Instance.Common.AnimationSpeed * 0.30f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(UIMod.Settings.Instance.Common.AnimationSpeed * 1.00f);
        EndSynchronized();
    }

    IEnumerator CloseMotion()
    {
        isShow = true;

        _Front.DOFade(1, UIMod.Settings.Instance.Common.AnimationSpeed * 0.30f).SetEase(Ease.Linear);
        // Waits 50% of AnimationSpeed, longer than the 30% fade, before signalling the end.
        yield return new WaitForSeconds(UIMod.Settings.Instance.Common.AnimationSpeed * 0.50f);

        EndSynchronized();
    }

    public override void OnExecCue(string[] tag)
    {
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
