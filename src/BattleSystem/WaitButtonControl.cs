/*
 * A wait-button control that shows its panel when opened and hides it when closed. Pressing next
 * locks input and releases the battle view's wait, and a right-click fires the panel's WaitButton
 * click.
 */
using UnityEngine;
using UnityEngine.Events;

namespace BattleSystem {
    public class WaitButtonControl : ControlBase {

        [SerializeField]
        private BattleView m_ViewBase;

        [SerializeField, CheckComponent("Panel")]
        private GameObject m_Panel;

        private bool _type;
        private float _wait;
        private UnityEngine.Events.UnityAction _callBack;
        bool rclick;

        //------------------------------------------------------------------------------------
        // アップデート
        //------------------------------------------------------------------------------------
        private void Start () {
            // The panel starts hidden until OnOpen is called.
            m_Panel.SetActive ( false );
            rclick = false;
        }

        private void Update () {
        }

        public void OnNext () {

            // Input is locked before the wait is released, so the same press cannot be handled
            // again while the view moves on.
            OnlockInput ();
            m_ViewBase.WaitReleaser ();
        }

        public override void OnOpen () {
            isShow = true;
            m_Panel.SetActive ( true );
            OnUnlockInputFirst ();
            EndModelEvent ();
        }

        public override void OnClose () {
            isShow = false;
            m_Panel.SetActive ( false );
            EndModelEvent ();
        }

        public override void OnKeyUpdate () {
        }

        public override void OnRightClick () {
            // A right-click is routed through the same click event as the on-screen WaitButton
            // under Panel.
            CoreModalControl.ExecuteEventClick ( "Panel/WaitButton" );
        }
    }
}
