/*
 * Keeps this object spinning two full turns clockwise per second and shrinking to zero over two
 * seconds, with both tweens looping forever.
 */
using UnityEngine;
using CoreSystem;
using DG.Tweening;

namespace BattleSystem {
    public class TargetText : MonoBehaviour {

        void Start() {
            gameObject.transform.DORotate(new Vector3(0, 0, -720), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart);
            gameObject.transform.DOScale(new Vector3(0, 0, 1), 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        }
    }
}
