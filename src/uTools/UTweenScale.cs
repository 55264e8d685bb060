/*
 * Tweens a RectTransform's localScale in a straight line between from and to, driven by the factor
 * the uTweener base passes to OnUpdate. Begin gets the component from uTweener.Begin and stores
 * the endpoints, duration and delay on it. A duration of zero or less samples the end state at
 * once and disables the component.
 */
namespace uTools
{
    using UnityEngine;

    /// <summary>
    /// Tween the object's scale.
    /// </summary>

    [AddComponentMenu("uTools/Tween/Tween Scale(uTools)")]
    public class uTweenScale : uTweener
    {
        public Vector3 from = Vector3.zero;
        public Vector3 to = Vector3.one;

        private RectTransform mRectTransform;
        public RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

        public Vector3 value { get { return cachedRectTransform.localScale; } set { cachedRectTransform.localScale = value; } }

        /// <summary>
        /// Linear blend: with from (0,0,0), to (1,1,1) and factor 0.5, the scale becomes
        /// (0.5,0.5,0.5).
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished) { value = from + factor * (to - from); }

        static public uTweenScale Begin(GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
        {
            uTweenScale comp = uTweener.Begin<uTweenScale>(go, duration);
            comp.from = from;
            comp.to = to;
            comp.duration = duration;
            comp.delay = delay;
            // With no time to animate, requests the final sample at factor 1 and disables the
            // component.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
