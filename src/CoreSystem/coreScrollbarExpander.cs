/*
 * Applies the shared coreExpanderBase behaviour to a Scrollbar and adds nothing, one per object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
    [AddComponentMenu("Core/Expander/coreScrollbarExpander")]
    [RequireComponent(typeof(Scrollbar))]
    [DisallowMultipleComponent]
    public class coreScrollbarExpander : coreExpanderBase<Scrollbar>
    {
    }
}
