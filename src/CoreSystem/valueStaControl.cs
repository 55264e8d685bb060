/*
 * Formats a base value and a modifier into fix as sign, value, sign and magnitude. It can prefix a
 * colored arrow showing the modifier's direction.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    [DisallowMultipleComponent]
    public class valueStaControl : valueControl
    {
        [SerializeField]
        private string m_mode;
        public string mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        [SerializeField]
        private bool m_upd = false;

        public override void drawValue()
        {

            double v1 = (m_value1 - aniCount);
            // A max of zero means no upper limit for that value; the min always applies.
            if (m_max1 < v1 && m_max1 != 0) { v1 = m_max1; }
            if (m_min1 > v1) { v1 = m_min1; }
            

            double v2 = m_value2;
            if (m_max2 < v2 && m_max2 != 0) { v2 = m_max2; }
            if (m_min2 > v2) { v2 = m_min2; }
            

            // Example: v1 5 and v2 -3 with fix "{0}{1} ({2}{3})" give "+5 (-3)", and v1 -5 prints
            // as "-5" through its own sign.
            string sfix1 = "+";
            if (v1 < 0)
            {
                sfix1 = string.Empty;
            }
            string sfix2 = "+";
            if (v2 < 0)
            {
                sfix2 = "-";
            }

            // v1 keeps its own minus sign, so sfix1 is empty for it; only v2 is made positive,
            // because its sign is passed separately.
            v2 = Mathf.Abs((int)v2);

            if (m_TextTarget != null)
            {
                string str = string.Empty;
                str = string.Format(m_fix, sfix1, (int)v1, sfix2, (int)v2);
                string update = string.Empty;
                // The arrow follows the raw m_value2 before clamping, and a zero modifier gets no
                // arrow.
                if (m_upd)
                {
                    if (m_value2 > 0)
                    {
                        update = "<color=cyan>↑</color>";
                    }
                    else if (m_value2 < 0)
                    {
                        update = "<color=red>↓</color>";
                    }
                }
                m_TextTarget.text = update + str;

            }
        }
    }
}
