/*
 * Plays the slide-in motion for the "open" cue and the slide-out motion for "close"; this override
 * does nothing for other tags.
 */
using UnityEngine;

public class MedallionView : ViewStandardBase
{
    // Use this for initialization
    void Start ()
    {
    }

    #region パブリック関数

    public override void OnExecCue (string[] tag)
    {
        switch (tag[0])
        {
            case "open":
                StartCoroutine(ShowSlideMotionStandard());
                break;
            case "close":
                StartCoroutine(CloseSlideMotionStandard());
                break;
        }
    }

    #endregion
}
