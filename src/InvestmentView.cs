using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 
/// 出撃区域所属決定時 TOPヘッダービュー
/// 
/// </summary>
public class InvestmentView : ViewStandardBase
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 命令Exec
    /// </summary>
    /// <param name="tag"></param>
    public override void OnExecCue(string[] tag)
    {
        // Only the first tag is read, and an empty array throws. "open" and "close" start the
        // slide coroutines; other tags do nothing.
        switch (tag[0])
        {
            case "open":
                StartCoroutine(this.ShowSlideMotionStandard());
                break;
            case "close":
                StartCoroutine(this.CloseSlideMotionStandard());
                break;
            default:
                break;
        }
    }

}
