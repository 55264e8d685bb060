/*
 * Animates the barrack view for the "open" and "close" cue tags. Each tag starts a coroutine that
 * tweens elements, waits, then calls EndSynchronized. Any other tag is ignored.
 */
using UnityEngine;
using System.Collections;

using DataSet;

using System.Collections.Generic;

using CoreSystem;
using DG.Tweening;

public class BarrackView : ViewStandardBase
{
    IEnumerator ShowMotion()
    {
        isShow = true;
        SetAnchoredPositionZero();
        // Element 0 starts 100 units left and elements 1 and 2 start 100 units right, then all
        // slide to x 0 over 0.3 seconds.
        _Datas[0].SetAnchoredPosition( -100, 0 );
        _Datas[1].SetAnchoredPosition( 100, 0 );
        _Datas[2].SetAnchoredPosition( 100, 0 );
        DOAnchorPosXViewObject(0.3f,0);
        _Front.DOFade( 0,0.2f).SetEase(Ease.Linear);
        // The wait matches the 0.3 second slide. The 0.2 second fade has already finished by then.
        yield return new WaitForSeconds(0.3f);
        EndSynchronized();
    }

    IEnumerator CloseMotion()
    {
        isShow = false;
        _Front.DOFade( 1,0.2f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        EndSynchronized();
    }

    public override void OnExecCue( string [] tag )
    {
        switch( tag[0]){
        case"open":
            StartCoroutine( ShowMotion() );
            break;
        case"close":
            StartCoroutine( CloseMotion() );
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
