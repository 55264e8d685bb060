/*
 * Animates the lab screen for the controller's cues. On open, two elements slide in from 100 units
 * either side over 0.3 seconds while the front overlay fades out, then the view is synchronized.
 * On close, the overlay fades in over 0.2 seconds, the view is synchronized and then hidden.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 研究所のview担当
/// </summary>
public class ResearchView : ViewStandardBase {

  #region 継承メソッド

  public override void OnExecCue(string[] tag) {
    // Only the first tag is checked, and tags other than open and close do nothing here.
    switch (tag[0]) {
      case "open": base.StartCoroutine(this.ShowMotion()); return;		// オープンキュー
      case "close": base.StartCoroutine(this.CloseMotion()); return;		// クローズキュー
    }
  }

  /// <summary>
  /// 開くイベント
  /// </summary>
  /// <returns></returns>
  IEnumerator ShowMotion() {
    this.isShow = true;
    this.SetTargetPositionZero();														//  トランスフォームをすべて初期化

    this._Datas[0].SetAnchoredPosition(-100f, 0f);
    this._Datas[1].SetAnchoredPosition(100f, 0f);
    this.DOAnchorPosXViewObject(0.3f, 0f);
    _Front.DOFade(0f, 0.2f).SetEase(Ease.Linear);

    yield return new WaitForSeconds(0.3f);
    this.EndSynchronized();																//   同期（必須）
  }

  /// <summary>
  /// 閉じるイベント
  /// </summary>
  /// <returns></returns>
  IEnumerator CloseMotion() {
    this.isShow = false;

    _Front.DOFade(1f, 0.2f).SetEase(Ease.Linear);
    yield return new WaitForSeconds(0.2f);

    this.EndSynchronized();																//   同期（必須）
    // The view is hidden only after synchronization, once the fade has had its 0.2 seconds.
    this.SetActive(false);																		//  非表示にする
  }
  #endregion

  #region　メソッド
  public override void SetInitialize(object obj) {
  }
  #endregion

  public override void DrawUpdate() {
  }
}
