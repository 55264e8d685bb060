/*
 * Writes m_text to the text target, optionally turning semicolons into line breaks, and wraps it
 * in fix when fix contains "{0}".
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace CoreSystem
{
    [AddComponentMenu("Core/Value/valueTextControl")]
    [DisallowMultipleComponent]
    public class valueTextControl : valueControl
    {
        [SerializeField]
        protected bool m_split;

        public override void drawValue()
        {
            string txt = m_text;
            if (m_split)
            {
                // Example: "a;b;;" becomes "a\nb", since TrimEnd strips every trailing semicolon
                // before the rest become newlines.
                txt = txt.EndsWith(";") ? txt.TrimEnd(';') : txt;
                txt = txt.Replace(';', '\n');
            }
            if (m_TextTarget != null)
            {
                if (!String.IsNullOrEmpty(m_fix) && m_fix.IndexOf("{0}") != -1)
                {
                    m_TextTarget.text = string.Format(m_fix, txt);
                }
                else
                {
                    m_TextTarget.text = txt;
                }
            }
        }

    }
}
