/*
 * Shows a tweened number in a Text label on the same GameObject. uTweenValue computes the value
 * each update and passes it to ValueUpdate, which rounds it to digits decimal places and writes
 * it. Begin takes the label, uses its GameObject for uTweener.Begin, and sets from, to and delay.
 */
namespace uTools
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Tween a number shown in a UI text label.
    /// </summary>

    [AddComponentMenu("uTools/Tween/Tween Text(uTools)")]
    public class uTweenText : uTweenValue
    {
        Text mText;
        public Text cacheText
        {
            get
            {
                // Calls GetComponent on every read, so the Text is looked up each time the label
                // changes.
                mText = GetComponent<Text>();
                return mText;
            }
        }

        public int digits = 0;

        protected override void ValueUpdate(float value, bool isFinished)
        {
            // Math.Round on the value as a double: with digits 1, 2.36 shows "2.4"; with digits 0,
            // the label shows a whole number.
            cacheText.text = System.Math.Round(value, digits).ToString();
        }

        static public uTweenText Begin(Text label, float duration, float delay, float from, float to)
        {
            uTweenText comp = uTweener.Begin<uTweenText>(label.gameObject, duration);
            comp.from = from;
            comp.to = to;
            comp.delay = delay;
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
