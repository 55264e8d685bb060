/*
 * Base for tweens of one float. OnUpdate sets value linearly between from and to by the factor,
 * then passes it to ValueUpdate, which does nothing here and is overridden by subclasses such as
 * uTweenText to use the number.
 */
namespace uTools
{
    using UnityEngine;

    /// <summary>
    /// Tween a single float value.
    /// </summary>

    public class uTweenValue : uTweener
    {
        public float from;
        public float to;

        float mValue;
        public float value
        {
            get { return mValue; }
            set
            {
                mValue = value;
            }
        }
               
        protected virtual void ValueUpdate(float value,bool isFinished) { }

        protected override void OnUpdate(float factor, bool isFinished) 
        {
            // With from 10, to 20 and factor 0.25, value becomes 12.5.
            value = from + factor * (to - from);
            ValueUpdate(value, isFinished);
        }
    }
}
