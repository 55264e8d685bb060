/*
 * Keeps a newest-first backlog of recent lines and shows it through a coreListExpander, which
 * calls back into this class to fill and navigate its rows. SetLog inserts each entry at the front
 * of a static list capped at lineMax. OnOpen passes the list's count to the expander, and
 * OnSetDrawData fills a row from the entry at the index it is given. Turning the wheel down while
 * IsDownerExtend is set closes the window the same way as Cancel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AvgSystem;
using UnityEngine.UI;
using CoreSystem;

namespace AvgSystem{
    //------CanvasLogControl2------
    public class AvgCanvasLogControl2 : ControlBase, ICoreListExpander
    {
        private avgDataControlUser controlData;

        [SerializeField]
        [SetComponent("logObject")]
        GameObject m_logObject;
        
        [SerializeField]
        int lineMax = 50;
        
        [SerializeField]
        [SetComponent("ListPanel")]
        coreListExpander _coreListExpander;
        
        /// <summary>
        /// Static and separate from AvgCanvasLogControl's list; here index 0 is the newest line.
        /// </summary>
        static List<LogControlData> backLog = new List<LogControlData>();
        
        public bool logWindowEnable;

        void Awake()
        {
            m_logObject.SetActive(false);
        }

        void Start()
        {
            // Registers this object as the expander's callback target before the expander draws
            // any rows.
            _coreListExpander.SetInit(this);
        }

        
        // Update is called once per frame
        void Update()
        {

        }
        
        public void SetLog(string nm, string tx, string vc) {
            if(!string.IsNullOrEmpty(tx)) {
                
                if(!string.IsNullOrEmpty(nm)) {
                    nm = string.Format("【{0}】", nm);
                }
                // Newest entries go in at the front, so once the cap is passed the oldest is
                // removed from the end. With lineMax 50, the 51st line drops the first one
                // written.
                backLog.Insert(0,new LogControlData(nm, tx, vc));
                if(backLog.Count > lineMax) {
                    backLog.RemoveAt(backLog.Count-1);
                }
            }
        }
        
        public void Show() { // 窓ログを出現させる
            if(!isShow) {
                this.isShow = true;
                CoreModalControl.Instance.activeModal(gameObject);
            }
        }

        protected void ShowEnd() { // 窓ログを出現させるシーケンスが終了したら呼ぶ
            
        }

        public void Hide() { // 窓ログを消す
            CoreModalControl.Instance.restorModal(gameObject);
        }

        protected void HideEnd() { // 窓ログを消すシーケンスが終わったら
            this.rectTransform.anchoredPosition = new Vector2(1280,720);
            this.logWindowEnable = false;
            m_logObject.SetActive(false);
            this.isShow = false;
        }

        public override void OnOpen()
        {
            if(!this.isShow) {
                this.isShow = true;
                m_logObject.SetActive(true);
                soundManager.StorVoice();
                soundManager.StopVoice();
                m_logObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
                // The expander is given the entry count each time the window opens, so lines added
                // while the window was closed show on the next open.
                _coreListExpander.SetDataCount(backLog.Count);
                OnUnlockInput();
                EndModelEvent();
                
            }
        }

        public override void OnClose()
        {
            soundManager.StopVoice();
            m_logObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(1280,720);
            this.logWindowEnable = false;
            m_logObject.SetActive(false);
            this.isShow = false;
            EndModelEvent();
        }

        public override void OnKeyUpdate()
        {

            if(Input.GetButtonDown("Cancel") || Input.GetButtonDown("AvgLog")) {
                OnRightClick();
                return;
            }
            // A downward wheel turn while the expander reports IsDownerExtend triggers the same
            // close click as Cancel.
            if(_coreListExpander.IsDownerExtend && Input.GetAxisRaw("Mouse ScrollWheel") < 0) {
                OnRightClick();
            }
        }

        public override void OnRightClick()
        {
            CoreModalControl.ExecuteEventClick("logObject/logButton");
        }

        public override void OnClick()
        {
            
        }
        

        public override void OnAddModal()
        {
            
        }
        
        public void OnCloseClick() {
            CoreModalControl.Instance.restorModal(gameObject);
        }
        
        public void OnSetDrawData(GameObject g,int n,bool b) {
            var lph = g.GetComponent<AvgLogPanelHandler>();
            // An index of -1 marks a row with no entry and hides it; any other value indexes
            // backLog directly.
            if(n != -1) {
                lph.SetLogView(backLog[n]);
                lph.SetActive(true);
            } else {
                lph.SetActive(false);
            }
        }
        
        public void OnSetNavigation(GameObject[] g) {
            NavigationSetters.SetterSelectable(NavigationSetters.ConvertArray(g), 1);
        }
    }
}
