/*
 * Base component for value displays that stores two numeric values with their own min and max, a
 * free text, a format template in fix, and an optional Image. Setters that change shown data call
 * the virtual drawValue, which subclasses override to render. Int and float overloads of Set, Set2
 * and Check convert to double and funnel into one version, and the Check forms redraw only when
 * something changed. SetAnimeted stores the new value at once, then a coroutine shrinks aniCount
 * from the full difference to zero, so subclasses that subtract aniCount show a count-up or
 * count-down. Image helpers load sprites through BinaryLoad and skip reloads when the names are
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

namespace CoreSystem
{
    public class valueControl : MonoBehaviour
    {
        /// <summary>
        /// valueSetControl adds 1 to each value and max before formatting when this is set.
        /// </summary>
        public bool plusOne;

        [SerializeField]
        protected Text m_TextTarget;
        public Text TextTarget
        {
            get { return m_TextTarget; }
            set { m_TextTarget = value; }
        }

        [SerializeField]
        protected Text m_TextTarget2;
        public Text TextTarget2
        {
            get { return m_TextTarget2; }
            set { m_TextTarget2 = value; }
        }

        /// <summary>
        /// In valueSetControl, when this is on and both clamped values are 0, zeroText replaces the
        /// formatted string.
        /// </summary>
        [SerializeField]
        protected bool m_zeroNone;
        public bool zeroNone
        {
            get { return m_zeroNone; }
            set { m_zeroNone = value; drawValue(); }
        }
        [SerializeField]
        protected string m_zeroText;
        public string zeroText
        {
            get { return m_zeroText; }
            set { m_zeroText = value; drawValue(); }
        }

        [SerializeField]
        protected double m_value1;
        /// <summary>
        /// Each numeric setter redraws on its own, so setting value1 and then max1 draws twice; Set
        /// and Set2 write both fields first and draw once.
        /// </summary>
        public double value1
        {
            get { return m_value1; }
            set { m_value1 = value; drawValue(); }
        }

        [SerializeField]
        protected double m_max1;
        public double max1
        {
            get { return m_max1; }
            set { m_max1 = value; drawValue(); }
        }

        [SerializeField]
        protected double m_min1;
        public double min1
        {
            get { return m_min1; }
            set { m_min1 = value; drawValue(); }
        }

        [SerializeField]
        protected double m_value2;
        public double value2
        {
            get { return m_value2; }
            set { m_value2 = value; drawValue(); }
        }

        [SerializeField]
        protected double m_max2;
        public double max2
        {
            get { return m_max2; }
            set { m_max2 = value; drawValue(); }
        }

        [SerializeField]
        protected double m_min2;
        public double min2
        {
            get { return m_min2; }
            set { m_min2 = value; drawValue(); }
        }
        [SerializeField]
        protected string m_text;
        public string text
        {
            get { return m_text; }
            set { m_text = value; drawValue(); }
        }

        /// <summary>
        /// Reads and writes the second label directly and never calls drawValue; without
        /// m_TextTarget2 it reads as empty and ignores writes.
        /// </summary>
        public string text2
        {
            get { if (m_TextTarget2 != null) { return m_TextTarget2.text; } return String.Empty; }
            set { if (m_TextTarget2 != null) { m_TextTarget2.text = value; } }
        }

        [SerializeField]
        public Color color
        {
            get { return m_TextTarget.color; }
            set { m_TextTarget.color = value; }
        }

        [SerializeField]
        public Color color2
        {
            get { if (m_TextTarget2 != null) { return m_TextTarget2.color; } return Color.clear; }
            set { if (m_TextTarget2 != null) { m_TextTarget2.color = value; } }
        }

        /// <summary>
        /// Subclasses use this as a string.Format pattern; its setter does not redraw, so a change
        /// appears at the next drawValue.
        /// </summary>
        [SerializeField]
        protected string m_fix;
        public string fix
        {
            get { return m_fix; }
            set { m_fix = value; }
        }

        /// <summary>
        /// Names of the sprite last shown, compared by TestImage to skip reloads; a non-empty
        /// m_Image2 selects a sprite inside the m_Image1 asset.
        /// </summary>
        protected string m_Image1;
        protected string m_Image2;

        [SerializeField]
        protected Image m_targetImage;
        /// <summary>
        /// When on, sprites go to Image.overrideSprite and Image.sprite is left as authored;
        /// otherwise Image.sprite is replaced.
        /// </summary>
        [SerializeField]
        protected bool m_toOverride;
        public Image targetImage
        {
            get { return m_targetImage; }
        }
        /// <summary>
        /// aniCount is how far the shown value still lags behind m_value1 during an animation, and
        /// maxCount is the total difference when it started; both are zero when idle.
        /// </summary>
        protected double aniCount;
        protected double maxCount;
        protected IEnumerator countupCoroutine;

        /// <summary>
        /// Animation length in seconds, replaced by each SetAnimeted call's tm argument.
        /// </summary>
        protected float times = 0.5f;

        /// <summary>
        /// Empty here; each subclass decides how the stored values appear on screen.
        /// </summary>
        public virtual void drawValue()
        {
        }

        public void SetTextImaage( string v1, string v2 )
        {
            SetTextImaage(v1, v2, String.Empty);
        }

        /// <summary>
        /// Stores the names directly without going through TestImage or loading a sprite, then
        /// redraws.
        /// </summary>
        public void SetTextImaage(string v1, string v2, string v3)
        {
            m_text = v1;
            m_Image1 = v2;
            m_Image2 = v3;
            drawValue();
        }

        public void Set(string v1)
        {
            m_text = v1;
            drawValue();
        }

        public void Set(double v1)
        {
            m_value1 = v1;
            drawValue();
        }

        public void Set(int v1)
        {
            Set((double)v1);
        }

        public void Set(float v1)
        {
            Set((double)v1);
        }

        /// <summary>
        /// The max is written before the value so the single redraw sees both.
        /// </summary>
        public void Set(double v1, double m1)
        {
            m_max1 = m1;
            m_value1 = v1;
            drawValue();
        }

        public void Set(int v1, int m1)
        {
            Set((double)v1, (double)m1);
        }

        public void Set(float v1, float m1)
        {
            Set((double)v1, (double)m1);
        }

        public void Set2(double v1, double v2)
        {
            m_value1 = v1;
            m_value2 = v2;
            drawValue();
        }

        public void Set2(int v1, int v2)
        {
            Set2((double)v1, (double)v2);
        }

        public void Set2(float v1, float v2)
        {
            Set2((double)v1, (double)v2);
        }

        public void Set2(double v1, double m1, double v2, double m2)
        {
            m_max1 = m1;
            m_value1 = v1;
            m_max2 = m2;
            m_value2 = v2;
            drawValue();
        }

        public void Set2(int v1, int m1, int v2, int m2)
        {
            Set2((double)v1, (double)m1, (double)v2, (double)m2);
        }

        public void Set2(float v1, float m1, float v2, float m2)
        {
            Set2((double)v1, (double)m1, (double)v2, (double)m2);
        }

        /// <summary>
        /// SetMin and SetMax move only value1 to its bound.
        /// </summary>
        public void SetMin()
        {
            m_value1 = m_min1;
            drawValue();
        }

        public void SetMax()
        {
            m_value1 = m_max1;
            drawValue();
        }



        public void SetActive(bool fl)
        {
            gameObject.SetActive(fl);
        }

        public bool Check(double v1)
        {
            // Exact double comparison: any difference stores the value, redraws and returns true,
            // so callers learn whether the display changed.
            if (m_value1 != v1)
            {
                m_value1 = v1;
                drawValue();
                return true;
            }
            return false;
        }

        public bool Check(int v1)
        {
            return Check((double)v1);
        }
        public bool Check(float v1)
        {
            return Check((double)v1);
        }

        public bool Check2(double v1)
        {
            if (m_value2 != v1)
            {
                m_value2 = v1;
                drawValue();
                return true;
            }
            return false;
        }

        public bool Check2(int v1)
        {
            return Check2((double)v1);
        }
        public bool Check2(float v1)
        {
            return Check2((double)v1);
        }

        public bool Check(double v1, double m1)
        {
            // A change in either the value or the max is enough to store both and redraw.
            if (m_value1 != v1 || m_max1 != m1)
            {
                m_max1 = m1;
                m_value1 = v1;
                drawValue();
                return true;
            }
            return false;
        }

        public bool Check(int v1, int m1)
        {
            return Check((double)v1, (double)m1);
        }
        public bool Check(float v1, float m1)
        {
            return Check((double)v1, (double)m1);
        }

        public static bool CheckText(Text txt, string str)
        {
            return CheckText(txt, true, str);
        }

        public static bool CheckText(Text txt, bool b, string str)
        {
            // Returns true whenever str differs from the current text; with b false the label is
            // cleared instead of set to str.
            if (txt.text != str)
            {
                if (b) { txt.text = str; }
                else
                {
                    txt.text = string.Empty;
                }
                return true;
            }
            return false;
        }

        public void StopAnimeted()
        {
            // Stopping resets the lag to zero, so the display jumps to the final m_value1 that
            // SetAnimeted already stored.
            if (countupCoroutine != null)
            {
                StopCoroutine(countupCoroutine);
                aniCount = 0d;
                maxCount = 0d;
                drawValue();
            }
        }

        public void SetAnimeted(double num, float tm)
        {
            // Stopping a running animation here abandons its lag: the new difference is measured
            // from the previous target in m_value1, not from what was on screen.
            if (countupCoroutine != null)
            {
                StopCoroutine(countupCoroutine);
            }

            if (m_value1 != num)
            {
                times = tm;
                // Example: with m_value1 10, SetAnimeted(30, 0.5f) sets maxCount 20 and m_value1
                // 30; halfway through, aniCount is 10, so a subclass drawing m_value1 - aniCount
                // shows 20.
                maxCount = num - m_value1;
                aniCount = 0d;
                m_value1 = num;
                countupCoroutine = execTransScene();
                StartCoroutine(countupCoroutine);
            }
        }

        protected IEnumerator execTransScene()
        {
            float time = 0;
            // The first yield waits one frame before time starts accumulating deltaTime.
            yield return 0;

            while(time <= times)
            {
                time += Time.deltaTime;
                var rate = time / times;
                // Capping rate at 1 makes the last pass in the loop draw aniCount 0 even when
                // deltaTime overshoots times.
                if(rate > 1.0f) { rate = 1.0f; }
                aniCount = maxCount * (1.0f - (float)rate);
                drawValue();
                yield return 0;
            }
            // After the loop the lag is cleared and a final redraw shows the exact target.
            aniCount = 0d;
            maxCount = 0d;
            drawValue();
        }

        public void ValueReset()
        {
            m_value1 = 0d;
            m_value2 = 0d;
            drawValue();
        }

        public void ValueResetMax()
        {
            // Unlike ValueReset, this also zeroes both maxima; the minima keep their values.
            m_value1 = 0d;
            m_value2 = 0d;
            m_max1 = 0d;
            m_max2 = 0d;
            drawValue();
        }

        public int GetInt(double v)
        {
            // Floors rather than truncates: -1.5 gives -2 and 2.9 gives 2.
            return (int)Math.Floor(v);
        }

        public double GetClamp(double v, double min, double max)
        {
            // max is applied before min, so if min exceeds max the result is min; for example,
            // GetClamp(5, 0, 3) gives 3.
            if (max < v) { v = max; }
            if (min > v) { v = min; }
            return v;
        }

        public string GetString(string fix, double v1, double v2, double v3, double v4, bool b)
        {
            if (string.IsNullOrEmpty(fix)) { return string.Empty; }
            // With b true all four placeholders are removed, so the overload below finds no "{0}"
            // and returns the template as plain text.
            if (b)
            {
                fix = fix.Replace("{0}", string.Empty);
                fix = fix.Replace("{1}", string.Empty);
                fix = fix.Replace("{2}", string.Empty);
                fix = fix.Replace("{3}", string.Empty);
            }
            return GetString(fix, v1, v2, v3, v4);
        }

        public string GetString(string fix, double v1, double v2, double v3 = 0, double v4 = 0)
        {
            if (string.IsNullOrEmpty(fix)) { return string.Empty; }
            // The argument count follows which placeholders appear, testing larger sets first, and
            // each value is floored: "{0}" with 3.7 yields "3". A template without "{0}" is
            // returned unchanged.
            if (fix.IndexOf("{0}") != -1 && fix.IndexOf("{1}") != -1 && fix.IndexOf("{2}") != -1 && fix.IndexOf("{3}") != -1)
            {
                return string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3), Math.Floor(v4));
            }
            else if (fix.IndexOf("{0}") != -1 && fix.IndexOf("{1}") != -1 && fix.IndexOf("{2}") != -1)
            {
                return string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3));
            }
            else if (fix.IndexOf("{0}") != -1 && fix.IndexOf("{2}") != -1)
            {
                // Even without "{1}", three arguments are passed so that "{2}" receives v3.
                return string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3));
            }
            else if (fix.IndexOf("{0}") != -1 && fix.IndexOf("{1}") != -1)
            {
                return string.Format(fix, Math.Floor(v1), Math.Floor(v2));
            }
            else if (fix.IndexOf("{0}") != -1)
            {
                return string.Format(fix, Math.Floor(v1));
            }
            return fix;
        }

        public bool TestImage( string v1, string v2 )
        {
            bool ret = false;
            // An empty v1 reports no change and keeps the stored names.
            if (!string.IsNullOrEmpty(v1))
            {
                // With no second name only v1 is compared; otherwise a change in either counts. A
                // true result also stores the new names.
                if (string.IsNullOrEmpty(v2)) { ret = m_Image1 != v1; }
                else
                {
                    ret = m_Image1 != v1 || m_Image2 != v2;
                }
                if (ret)
                {
                    m_Image1 = v1;
                    m_Image2 = v2;
                }
            }
            return ret;
        }

        public void SetImage(string v1)
        {
            if (m_targetImage != null)
            {
                SetImage(v1, string.Empty);
            }
        }

        public void SetImage( string v1, string v2 )
        {
            if (m_targetImage != null)
            {
                // Loads only when the names differ from those last shown; an empty v2 loads one
                // Sprite named v1, otherwise LoadSpriteMultiple picks v2 out of v1.
                if (TestImage(v1,v2))
                {
                    m_Image1 = v1;
                    m_Image2 = v2;
                    Sprite sp = null;
                    if (string.IsNullOrEmpty(m_Image2))
                    {
                        sp = BinaryLoad.Load<Sprite>(m_Image1);
                    }
                    else
                    {
                        sp = BinaryLoad.LoadSpriteMultiple(m_Image1, m_Image2);
                    }
                    if (m_toOverride)
                    {
                        m_targetImage.overrideSprite = sp;
                    }
                    else
                    {
                        m_targetImage.sprite = sp;
                    }
                }
            }
        }

        public void ResetImage()
        {
            if(m_targetImage != null)
            {
                // Clearing the names makes the next SetImage with any non-empty name load again.
                m_Image1 = string.Empty;
                m_Image2 = string.Empty;
                if (m_toOverride)
                {
                    m_targetImage.overrideSprite = null;
                }
                else
                {
                    m_targetImage.sprite = null;
                }
            }
        }


        public void enableImage(bool b)
        {
            if (m_targetImage != null)
            {
                m_targetImage.enabled = b;
            }
        }
    }
}
