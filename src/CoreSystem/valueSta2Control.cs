/*
 * Shows a current value beside its difference from m_value2: a cyan up-arrow when m_value2 is
 * higher, a red down-arrow when it is lower.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    [DisallowMultipleComponent]
    public class valueSta2Control : valueControl
    {
        public string mode
        {
            get {
                return m_mode;
            }
            set {
                m_mode = value;
            }
        }

        [SerializeField]
        string m_mode;

        public override void drawValue()
        {
            double displayValue = m_value1 - aniCount;
            double maxValue = m_value2;
            if (m_TextTarget != null){
                int currentValue = (int)displayValue;
                int diffValue = (int)maxValue - currentValue;
                string stringFormat = "{0,-3}";
                
                // For example, current 5 with m_value2 8 gives diff 3 and "5   ↑3". With m_value2
                // 2, Mathf.Abs prints "5   ↓3". When both values are zero, the text is empty.
                if(0 < diffValue) { stringFormat = "{0,-3} <color=cyan>↑{1}</color>"; }
                else if(diffValue < 0) { stringFormat = "{0,-3} <color=red>↓{1}</color>"; }
                else if(currentValue == 0 && diffValue == 0) { stringFormat = string.Empty; }

                m_TextTarget.text = string.Format( stringFormat, currentValue, Mathf.Abs(diffValue) );
            }
        }
    }
}
