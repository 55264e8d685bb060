/*
 * Tweens local rotation by interpolating Euler angles from from to to and converting the result to
 * a Quaternion each update. The rotated RectTransform is target when one is assigned, and
 * otherwise the one on this GameObject. Begin stores the endpoints and timing, and a non-positive
 * duration jumps to factor 1 and disables the component.
 */
namespace uTools
{
    using UnityEngine;

    /// <summary>
    /// Tween the object's rotation.
    /// </summary>

    [AddComponentMenu("uTools/Tween/Tween Rotation(uTools)")]
    public class uTweenRotation : uTweener
    {
        public Vector3 from;
        public Vector3 to;

        RectTransform mRectTransfrom;
        public RectTransform target;
        public RectTransform cacheRectTransfrom
        {
            get
            {
                // No caching happens: every read either returns target or calls GetComponent
                // again.
                if(target==null)
                    mRectTransfrom = GetComponent<RectTransform>();
                else
                    mRectTransfrom = target;
                return mRectTransfrom;
            }
        }

        /// <summary>
        /// Tween's current value.
        /// </summary>

        public Quaternion value
        {
            get
            {
                return cacheRectTransfrom.localRotation;
            }
            set
            {
                cacheRectTransfrom.localRotation = value;
            }
        }
        
        /// <summary>
        /// Tween the value.
        /// </summary>

        protected override void OnUpdate(float _factor, bool _isFinished) { value = Quaternion.Euler(Vector3.Lerp(from, to, _factor)); }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>

        static public uTweenRotation Begin(GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
        {
            uTweenRotation comp = uTweener.Begin<uTweenRotation>(go, duration);
            comp.from = from;
            comp.to = to;
            comp.duration = duration;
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
