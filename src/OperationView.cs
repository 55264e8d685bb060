/*
 * View of the operation screen: the first tag of each cue queued by OperationControl chooses a
 * motion, with "open" starting the standard show slide and "close" the standard close slide. Any
 * other tag, including "wait", does nothing here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using DataSet;

public class OperationView : ViewStandardBase
{
    [SerializeField]
    [SetComponent("Panel")]
    ViewObjectDatas _Panel = null;

    public override void OnExecCue(string[] tag)
    {
        switch (tag[0])
        {
            case "open":
                {
                    StartCoroutine(ShowSlideMotionStandard());
                    break;
                }
            case "close":
                {
                    StartCoroutine(CloseSlideMotionStandard());
                    break;
                }
            default: break;
        }
    }

    public override void SetInitialize(object obj)
    {
    }

    public override void DrawUpdate()
    {
    }
}
