/*
 * Scrolls a RawImage's texture horizontally by moving its uvRect each frame while playing, in a
 * direction chosen by Play.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LitJson;
using DG.Tweening;

namespace BattleSystem {
    public class UVScroll : MonoBehaviour {

        private bool isPlay;
        float sx, sy;

        public void Play ( int divi ) {
            GetComponent<RawImage> ().uvRect = new Rect ( 0, 0, 1, 1 );
            if ( divi == 0 ) {
                // divi 0 scrolls one way and 1 the other. Any other value keeps the previous
                // speed.
                sx = -1.5f;
            }

            if ( divi == 1 ) {
                sx = 1.5f;
            }
            isPlay = true;
        }

        public void Stop () {
            isPlay = false;
        }

        private void Update () {
            if ( isPlay ) {
                // Repeat wraps the offset into 0 to 1. For example, with sx -1.5 at 2.2 seconds
                // the product -3.3 becomes 0.7.
                float x = Mathf.Repeat ( Time.time * sx, 1 );
                float y = Mathf.Repeat ( Time.time * sy, 1 );
                Rect r = new Rect ( x, y, 1, 1 );
                GetComponent<RawImage> ().uvRect = r;
            }

        }
    }
}
