/*
 * Shows floor(max1) and the floored, clamped value1 as fractions of m_SpMax on two fill images.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace CoreSystem
{
    [DisallowMultipleComponent]
    public class valueSpControl : valueControl
    {
        [SerializeField]
        protected Image m_ImageTarget1 = null;

        [SerializeField]
        protected Image m_ImageTarget2 = null;

        [SerializeField]
        protected int m_SpMax;

        public override void drawValue()
        {
            double v1 = m_value1;
            if (m_max1 < v1) { v1 = m_max1; }
            if (m_min1 > v1) { v1 = m_min1; }

            if (m_ImageTarget1 != null)
            {
                // Example: m_SpMax 10, max1 7.5 and value1 4.9 give fills 0.7 and 0.4.
                m_ImageTarget1.fillAmount = (float)(Math.Floor(m_max1) / (float)m_SpMax);
            }
            if (m_ImageTarget2 != null)
            {
                m_ImageTarget2.fillAmount = (float)(Math.Floor(v1) / (float)m_SpMax);
            }
        }
    }
}
