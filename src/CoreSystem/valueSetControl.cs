/*
 * Formats two clamped values and their maxima into fix on the text target. When zeroNone applies,
 * it shows zeroText and hides the image instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    [AddComponentMenu("Core/Value/valueSetControl")]
    [DisallowMultipleComponent]
    public class valueSetControl : valueControl
    {
        [SerializeField]
        protected string m_mode;
        public string mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }


        public override void drawValue()
        {
            // Subtracting aniCount lets animated values count toward m_value1; the maxima
            // themselves go into the template without clamping.
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);
            double v2 = GetClamp(m_value2, m_min2, m_max2);
            bool b = (m_zeroNone && v1 == 0 && v2 == 0);

            if (m_TextTarget != null)
            {
                if (b)
                {
                    m_TextTarget.text = m_zeroText;
                    if(m_targetImage != null) { m_targetImage.enabled = false; }
                }
                else
                {
                    if (plusOne)
                    {
                        // Example: v1 2.6, max1 10 and fix "{0}/{1}" give "3/11" with plusOne and
                        // "2/10" without.
                        m_TextTarget.text = GetString(m_fix, GetInt(v1 + 1), GetInt(max1 + 1), GetInt(v2 + 1), GetInt(max2 + 1));
                    }
                    else
                    {
                        m_TextTarget.text = GetString(m_fix, GetInt(v1), GetInt(max1), GetInt(v2), GetInt(max2));
                    }
                    if(m_targetImage != null) { m_targetImage.enabled = true; }
                }
            }
        }
    }
}
