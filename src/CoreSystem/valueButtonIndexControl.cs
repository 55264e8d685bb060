/*
 * Holds two inspector-assigned references, a coreExpanderEventBase target and a Text, with no
 * behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    [AddComponentMenu("Core/Value/valueButtonIndexControl")]
    [DisallowMultipleComponent]
    public class valueButtonIndexControl : MonoBehaviour
    {

        //スクロールリストのボタン
        [SerializeField]
        private coreExpanderEventBase _Tartget;

        [SerializeField]
        private Text _Number;

    }
}
