/*
 * Picks a label and colour from the threshold band that the clamped first value falls in and
 * writes both to the text target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem{
    //値に応じたクラス名表示
    [AddComponentMenu("Core/Value/valueClassControl")]
	[DisallowMultipleComponent]
	public class valueClassControl : valueControl {

        //クラス名
        [SerializeField]
        private List<string> m_ClassName;

        //クラス値
        [SerializeField]
        private List<int> m_ClassNum;

        //クラス色
        [SerializeField]
        private List<Color> m_ClassColor;

        //値を表示
        public override void drawValue()
        {
            //最大値超えの範囲外チェック
            double a = m_value1;
            // A zero maximum means no upper limit, while the minimum always applies.
            if (m_max1 < a && m_max1 != 0)
            {
                a = m_max1;
            }
            if(m_min1 > a){
                a = m_min1;
            }

            double b = m_value2;
            if (m_max2 < b && m_max2 != 0)
            {
                b = m_max2;
            }
            if (m_min2 > b)
            {
                b = m_min2;
            }

            if (m_TextTarget != null)
            {
                // White with empty text stays when no threshold exceeds the value.
                Color cls = Color.white;
                string strs = string.Empty;

                // The first entry whose threshold is above the value wins, so thresholds are
                // expected in ascending order.
                for (int i = 0; i < Math.Min(m_ClassName.Count, m_ClassNum.Count); i++)
                {
                    // Thresholds 10, 20 and 30 with value 15 pick index 1; a value of 30 or more
                    // matches none. A missing colour entry keeps white.
                    if (a < m_ClassNum[i])
                    {
                        if (i < m_ClassName.Count)
                        {
                            strs = m_ClassName[i];
                        }
                        if (i < m_ClassColor.Count)
                        {
                            cls = m_ClassColor[i];
                        }
                        break;
                    }
                }

                m_TextTarget.text = strs;
                m_TextTarget.color = cls;
            };
        }
	}
}
