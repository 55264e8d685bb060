/*
 * Turns axis and button input into UnityEvent calls for a focused UI element. OnKeyCheck runs each
 * frame, but only when all of these hold: control mode is keyboard or there is no GameDatas
 * instance, CoreModalControl reports input lock, keys are enabled, and either the parent control
 * is the EventSystem selection or isKeyOver is set. Three groups of checks map the primary axes
 * and buttons, the second axis pair and the third axis pair to their events. The static KeyLock
 * makes a held input fire once, for every instance, until all axes return near zero and no key is
 * held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
namespace CoreSystem{
    [AddComponentMenu("Core/Expander/coreKeyExpander")]
    [DisallowMultipleComponent]
    public class coreKeyExpander : MonoBehaviour
    {
        #region key info
        /// <summary>
        /// Every instance shares this flag: once any instance fires an event, no instance fires
        /// again until the release check in OnKeyCheck clears it.
        /// </summary>
        public static bool KeyLock = false;
        public enum ClickEvent{
            Click,
            Submit,
            Enter
        }
        public bool isKeyOver;
        [SerializeField]
        protected bool ReverseLR = false;
        public bool isKeyEnable =true;
        [SerializeField]
        protected UnityEvent m_OnUpKey;
        [SerializeField]
        protected UnityEvent m_OnDownKey;
        [SerializeField]
        protected UnityEvent m_OnLeftKey;
        [SerializeField]
        protected UnityEvent m_OnRightKey;
        [SerializeField]
        protected coreButtonEvent m_OnSubmitKey;
        [SerializeField]
        protected coreButtonEvent m_OnHomeKey;
        [SerializeField]
        protected coreButtonEvent m_OnResetKey;
        [SerializeField]
        protected coreButtonEvent m_OnLKey;
        [SerializeField]
        protected coreButtonEvent m_OnRKey;
        [SerializeField]
        protected UnityEvent m_On2UpKey;
        [SerializeField]
        protected UnityEvent m_On2DownKey;
        [SerializeField]
        protected UnityEvent m_On2LeftKey;
        [SerializeField]
        protected UnityEvent m_On2RightKey;
        [SerializeField]
        protected UnityEvent m_On3UpKey;
        [SerializeField]
        protected UnityEvent m_On3DownKey;
        [SerializeField]
        protected UnityEvent m_On3LeftKey;
        [SerializeField]
        protected UnityEvent m_On3RightKey;
        [SerializeField]
        protected GameObject m_ParentControl;
        /// <summary>
        /// An axis counts as pressed beyond this magnitude, but release uses the tighter CheckZone
        /// band of 0.05, so a value such as 0.07 neither fires nor releases.
        /// </summary>
        private float KeyDeadZone=0.1f;
        void Update(){
            OnKeyCheck();
        }
        #endregion
        #region ChekcFunction
        public void OnKeyCheck(){
            // A missing GameDatas instance is treated the same as keyboard mode.
            if((GameDatas.Instance==null||GameDatas.Instance.optoinData.defaultOption.controlerMode==ControlerMode.KEYBORAD)
              &&CoreModalControl.Instance.isLockInput
              &&isKeyEnable
              &&(EventSystem.current.currentSelectedGameObject==m_ParentControl||isKeyOver)){
                // Only the first matching branch in each group fires. Vertical is tested before
                // horizontal, so a diagonal with both axes past the dead zone fires only the up or
                // down event, and a held axis also keeps the buttons below it from being checked.
                if(Input.GetAxisRaw("Vertical")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnUpKey.Invoke();
                }else if(Input.GetAxisRaw("Vertical")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnDownKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnLeftKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnRightKey.Invoke();
                }else if(Input.GetButton("Submit")){
                    if(KeyLock)return;
                    KeyLock=true;
                    // Button events receive the coreExpanderEventBase found on the parent control,
                    // wrapped in coreButtonEventData.
                    m_OnSubmitKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(Input.GetButton("HomeMode")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnHomeKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(Input.GetButton("ResetMode")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnResetKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(!ReverseLR&&Input.GetButton("LeftButton2")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnLKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(!ReverseLR&&Input.GetButton("RightButton2")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnRKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(ReverseLR&&Input.GetButton("LeftButton3")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnLKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }else if(ReverseLR&&Input.GetButton("RightButton3")){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_OnRKey.Invoke(new coreButtonEventData(m_ParentControl.GetComponent<coreExpanderEventBase>()));
                }
                // The second and third groups still run after the first group fired. KeyLock is
                // then set, so any held input in them returns early, which also skips the release
                // check for that frame.
                if(Input.GetAxisRaw("Vertical2")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On2UpKey.Invoke();
                }else if(Input.GetAxisRaw("Vertical2")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On2DownKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal2")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On2LeftKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal2")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On2RightKey.Invoke();
                }
                if(Input.GetAxisRaw("Vertical3")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On3UpKey.Invoke();
                }else if(Input.GetAxisRaw("Vertical3")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On3DownKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal3")<-KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On3LeftKey.Invoke();
                }else if(Input.GetAxisRaw("Horizontal3")>KeyDeadZone){
                    if(KeyLock)return;
                    KeyLock=true;
                    m_On3RightKey.Invoke();
                }else if(CheckZone(Input.GetAxisRaw("Vertical"))
                         &&CheckZone(Input.GetAxisRaw("Horizontal"))
                         &&CheckZone(Input.GetAxisRaw("Vertical2"))
                         &&CheckZone(Input.GetAxisRaw("Horizontal2"))
                         &&CheckZone(Input.GetAxisRaw("Vertical3"))
                         &&CheckZone(Input.GetAxisRaw("Horizontal3"))
                         &&!Input.anyKey){
                    KeyLock = false;
                }
            }
        }
        public bool CheckZone(float f){ return -0.05<f&&f< 0.05;}
        #endregion 
        #region publicFunction
        /// <summary>
        /// Replaces the whole submit event and its listeners, while ResetOnSubmit installs an empty
        /// event, so later submit presses invoke nothing.
        /// </summary>
        public void SetOnSubmit(coreButtonEvent ev){
            m_OnSubmitKey = ev;
        }
        public void ResetOnSubmit(){
            m_OnSubmitKey = new coreButtonEvent();
        }          
        public void SetOnHome(coreButtonEvent ev){
            m_OnHomeKey = ev;
        }
        public void ResetOnHome(){
            m_OnHomeKey = new coreButtonEvent();
        }        

        public void SetOnReset(coreButtonEvent ev){
            m_OnResetKey = ev;
        }
        public void ResetOnReset(){
            m_OnResetKey = new coreButtonEvent();
        }       
        /// <summary>
        /// The L and R setters affect both button pairs, because ReverseLR only changes which
        /// buttons route to these events.
        /// </summary>
        public void SetOnLKey(coreButtonEvent ev){
            m_OnLKey = ev;
        }
        public void ResetOnLKey(){
            m_OnLKey = new coreButtonEvent();
        }
        public void SetOnRKey(coreButtonEvent ev){
            m_OnRKey = ev;
        }
        public void ResetOnRKey(){
            m_OnRKey = new coreButtonEvent();
        } 
        /// <summary>
        /// Instance wrappers around the static CoreModalControl calls, usable as targets of the
        /// events above.
        /// </summary>
        public void ExecuteEventClick(GameObject o){
            CoreModalControl.ExecuteEventClick(o);
        }
        public void ExecuteEventEnter(GameObject o){
            CoreModalControl.ExecuteEventEnter(o);
        }

        #endregion
    }
}
