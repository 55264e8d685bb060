/*
 * Shows a value both as "value of maximum" text and as an Image fill proportional to the maximum.
 */
using UnityEngine.UI;
using UnityEngine;

namespace CoreSystem{
    //パーセンテージ表示による値バー
    [AddComponentMenu("Core/Value/valueBarControl")]
    [DisallowMultipleComponent]
    public class valueBarControl : valueControl {

        //表示用バーイメージ
        [SerializeField]
        protected Image m_ImageTarget;

        public Image ImageTarget{
            get{ return m_ImageTarget;}
        }

        //値を表示（アニメーション付）
        public override void drawValue()
        {
            // The shown value is m_value1 minus aniCount, passed through GetClamp with m_min1 and
            // m_max1.
            double a = GetClamp((m_value1 - aniCount), m_min1, m_max1);

            //数値表示
            if (m_TextTarget != null)
            {
                m_TextTarget.text = GetString(m_fix, (double)GetInt(a), (double)GetInt(m_max1));
            };

            //バー表示
            if (m_ImageTarget != null)
            {
                // The fill is that value over m_max1, so 30 of 120 fills a quarter.
                m_ImageTarget.fillAmount = (float)(a / m_max1);
            };

        }

    }
}
