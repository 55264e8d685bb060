/*
 * Tweens a RectTransform's anchoredPosition in a straight line between from and to. Begin gets the
 * component from uTweener.Begin and stores the endpoints, duration and delay on it. When the
 * duration is zero or less, Begin samples factor 1 right away and disables the component. Four
 * context-menu commands copy the current anchored position into from or to, or apply from or to to
 * the object, for setting up the endpoints in the inspector.
 */
namespace uTools
{
    using UnityEngine;

    /// <summary>
    /// Tween the object's position.
    /// </summary>

    [AddComponentMenu("uTools/Tween/Tween Position Anc(uTools)")]
    public class uTweenPositionAnc : uTweener
    {
        public Vector3 from;
        public Vector3 to;

        RectTransform mRectTransform;
        /// <summary>
        /// Looks up the RectTransform on the first read and reuses it afterwards.
        /// </summary>
        public RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

        /// <summary>
        /// Tween's current value.
        /// </summary>

        public Vector3 value { get { return cachedRectTransform.anchoredPosition; } set { cachedRectTransform.anchoredPosition = value; } }

        /// <summary>
        /// Tween the value.
        /// </summary>

        protected override void OnUpdate(float factor, bool isFinished) { value = from + factor * (to - from); }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>

        static public uTweenPositionAnc Begin(GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
        {
            uTweenPositionAnc comp = uTweener.Begin<uTweenPositionAnc>(go, duration);
            comp.from = from;
            comp.to = to;
            comp.duration = duration;
            comp.delay = delay;
            // A zero or negative duration takes the end state straight away instead of animating.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;

        }


        [ContextMenu("Set 'From' to current value")]
        public override void SetStartToCurrentValue() { from = value; }

        [ContextMenu("Set 'To' to current value")]
        public override void SetEndToCurrentValue() { to = value; }

        [ContextMenu("Assume value of 'From'")]
        public override void SetCurrentValueToStart() { value = from; }

        [ContextMenu("Assume value of 'To'")]
        public override void SetCurrentValueToEnd() { value = to; }
    }
}
