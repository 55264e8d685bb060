/*
 * Registers this object's Selectable with the assigned coreSelectedEventExpander on Awake, then
 * passes it to that expander's SetSelect whenever the EventSystem selects this object; with no
 * expander assigned, it does nothing.
 */
namespace CoreSystem
{
    using CoreSystem;

    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    [DisallowMultipleComponent]
    [AddComponentMenu("Core/Expander/coreSelectedEventReciever")]
    public class coreSelectedEventReciever : MonoBehaviour, UnityEngine.EventSystems.ISelectHandler
    {

        [SerializeField]
        private coreSelectedEventExpander _reciever = null;

        private void Awake()
        {
            if (_reciever != null)
            {
                // AddSelect is called only here, so an expander given later through SetReciever
                // receives SetSelect calls without this registration.
                this._reciever.AddSelect(GetComponent<Selectable>());
            }
        }


        public void OnSelect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            if (_reciever != null)
            {
                this._reciever.SetSelect(GetComponent<Selectable>());
            }
        }

        public void SetReciever(coreSelectedEventExpander rc)
        {
            _reciever = rc;
        }
    }
}
