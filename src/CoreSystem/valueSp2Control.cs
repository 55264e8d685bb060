/*
 * Renders a value as a row of slots with fill bars. Slots below floor(max1) are shown, bars below
 * the value are full, and the bar at the value's integer part takes its fractional part.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    [AddComponentMenu("Core/Value/valueSp2Control")]
    [DisallowMultipleComponent]
    public class valueSp2Control : valueControl
    {
        [SerializeField]
        protected Image[] m_ImageTarget = null;
        [SerializeField]
        protected Image[] m_BarTarget = null;

        public override void drawValue()
        {
            double v1 = m_value1;
            if (m_max1 < v1) { v1 = m_max1; }
            if (m_min1 > v1) { v1 = m_min1; }


            int max = (int)Mathf.Floor((float)m_value1);  //整数部
            for (int i = 0; i < m_ImageTarget.Length; i++)
            {
                if (m_ImageTarget[i] != null)
                {
                    bool b = (i < Mathf.Floor((float)m_max1));
                    if (m_value1 > i) { m_BarTarget[i].fillAmount = 1f; }
                    else
                    {
                        m_BarTarget[i].fillAmount = 0f;
                    }
                    m_ImageTarget[i].gameObject.SetActive(b);
                }
            }
            // Example: value1 2.4 and max1 5 show five slots with bars 1, 1, 0.4, 0 and 0; a whole
            // value such as 2 leaves bar 2 at 0.
            if (max >= 0 && max < m_BarTarget.Length)
            {
                m_BarTarget[max].fillAmount = (float)(m_value1 % 1); //小数点以下
            }
        }
    }
}
