/*
 * Base for components that work on a sibling component of type TTarget and on a TController found
 * on the nearest parent ControlBase through RequireComponent.
 */
using UIMod.Unity.Components;
using UIMod.Unity.Extensions;
using UIWidgets;
using UnityEngine;

namespace UIMod.Components
{
    public abstract class ComponentDependent<TTarget, TController> : MonoBehaviourInitiable where TTarget : Component where TController : RootController
    {
        private TTarget target;
        public TTarget Target
        {
            get
            {
                // Cached after the first successful lookup; looked up again while still null.
                if (target == null) { target = GetComponent<TTarget>(); }
                return target;
            }
        }
        
        protected TController RootController { get; private set; }
        /// <summary>
        /// Valid only after InitOnce has set RootController.
        /// </summary>
        protected ControllerMode Mode { get { return RootController.Mode; } }
        
        protected override void InitOnce()
        {
            base.InitOnce();
            RootController = GetComponentInParent<ControlBase>().RequireComponent<TController>();
        }
    }
}
