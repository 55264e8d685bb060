/*
 * Runs a timed banner cut-in that is driven by cue strings. The "open" cue sets the text and plays
 * a system sound if one is named. It then grows the panel to 100 pixels high, holds it for the
 * given time, and shrinks it back. EndSynchronized reports that the cue is done. Start sets the
 * token to "cut1" and the separator to a comma.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfoCut1View : ViewBase
{
    [SerializeField]
    [SetComponent("cut1")]
    GameObject _Panel;

    [SerializeField]
    [SetComponent("cut1/Text")]
    valueControl _Text;

    private void Start()
    {

        _Token = "cut1";
        SplitToken = ',';
    }

    public override void OnExecCue(string[] tag)
    {
        switch (tag[0])
        {
            case "open":
                //Text,tm,snd
                //InfoCut1
                //0        1    2
                StartCoroutine(ShowMotion(tag[1], float.Parse(tag[2]), tag[3]));
                break;
        }
    }

    private IEnumerator ShowMotion(string txt, float tm,string snd)
    {
        _Text.text = txt;
        if (!string.IsNullOrEmpty(snd))
        {
            SoundManager5.Instance.PlaySystem(snd);
        }
        _Panel.SetActive(true);

        _Panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, 100), 0.3f, false);
        // The wait covers the 0.3 s growth plus the hold: a hold of 2 keeps the banner fully open
        // for about 2 s.
        yield return new WaitForSeconds(0.3f + tm);

        _Panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, 0), 0.2f, false);
        yield return new WaitForSeconds(0.2f);

        _Panel.SetActive(false);

        // Runs only after the shrink tween has had its 0.2 s, so the caller resumes once the
        // banner is gone.
        EndSynchronized();
    }

    public override void SetInitialize(object obj) { }

    public override void DrawUpdate() { }

}
