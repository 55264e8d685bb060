/*
 * Animates the equipment screen in response to cue tags. "open" offsets five panels sideways,
 * slides them back and fades the front overlay out, while "close" fades the overlay in. Both call
 * EndSynchronized after their wait ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class EquipmentView : ViewStandardBase {
	private IEnumerator ShowMotion() {
		isShow = true;
		SetAnchoredPositionZero();
		_Datas[ 0 ].SetAnchoredPosition( 100, 0 );
		_Datas[ 1 ].SetAnchoredPosition( 100, 0 );
		_Datas[ 2 ].SetAnchoredPosition( 100, 0 );
		_Datas[ 3 ].SetAnchoredPosition( -100, 0 );
		_Datas[ 4 ].SetAnchoredPosition( 100, 0 );
		DOAnchorPosXViewObject( 0.3f, 0 );
		_Front.DOFade( 0.0f, 0.2f ).SetEase( Ease.Linear );
		yield return new WaitForSeconds( 0.3f );
		EndSynchronized();
	}
	private IEnumerator CloseMotion() {
		isShow = false;
		_Front.DOFade( 1.0f, 0.2f ).SetEase( Ease.Linear );
		yield return new WaitForSeconds( 0.2f );
		EndSynchronized();
	}

	public override void OnExecCue( string[] tag ) {
		// Only the first tag is read, and unknown tags are ignored.
		switch( tag[0] ) {
		case "open": StartCoroutine( ShowMotion() ); break;
		case "close": StartCoroutine( CloseMotion() ); break;
		}
	}

	// 初期値セット.
	override public void SetInitialize( object obj ) {}

	// 更新描画.
	public override void DrawUpdate() {
	}
}
