/*
 * Keeps a text backlog of recent lines and shows it in a scrolling window built from a fixed pool
 * of row panels. SetLog appends entries to a static list shared by every instance and trims it to
 * lineMax from the oldest end. OnOpen shows the window and calls LogUpdate, which snaps the rows
 * to the back panel's scroll offset and then calls DrawLog to fill them. OnUpDownList moves that
 * offset in 80-unit steps within the height DrawLog sets. OnClose and HideEnd move the window off
 * to (1280, 720) and clear isShow.
 */
using System.Collections.Generic;
using UnityEngine;
using AvgSystem;
using UnityEngine.UI;

namespace AvgSystem{
    //------CanvasLogControl------
    public class AvgCanvasLogControl : ControlBase
    {
        private avgDataControlUser controlData;

        [SerializeField]
        [SetComponent("logObject")]
        GameObject m_logObject;
        
        /// <summary>
        /// Pool of row objects reused as the list scrolls. Index 0 supplies the row height and
        /// indexes 8 and 9 are read directly, so at least ten are needed. The last one is the spare
        /// row that LogUpdate and DrawLog place past either end of the others.
        /// </summary>
        [SerializeField]
        GameObject[] m_logPanels;

        [SerializeField]
        [SetComponent("logObject/logPanel/Panel")]
        RectTransform m_logBackPanel;
        [SerializeField]
        [SetComponent("logObject/logScrollbar")]
        Scrollbar m_logScrollbar;

        [SerializeField]
        int lineMax = 20;

        /// <summary>
        /// Static, so one list is shared by all instances of this class; index 0 is the oldest line
        /// and the end is the newest.
        /// </summary>
        static List<LogControlData> backLog = new List<LogControlData>();
        
        public bool logWindowEnable;

        // ------ 初回起動 ------
        
        public override void ResetControlComponents()
        {
            SetControlComponents();
        }
        
        public override void SetControlComponents()
        {
            
        }
        
        void Awake()
        {
            m_logObject.SetActive(false);
        }
        
        void Start()
        {
            // Hides every row but the last. DrawLog later turns rows 0 to Length-2 back on as far
            // as entries exist.
            for(int i = 0;i<m_logPanels.Length-1;i++) {
                m_logPanels[i].SetActive(false);
            }
        }

        
        // Update is called once per frame
        void Update()
        {

        }

        public void LogUpdate()
        {
            if(backLog.Count > 0 && isShow) {
                float h = m_logPanels[0].GetComponent<RectTransform>().sizeDelta.y;
                // ep is the scroll offset less half a row, rd is its remainder within one row (the
                // % keeps ep's sign), and l is how many rows it spans. With h = 80 and the back
                // panel at -230: ep = -270, rd = -30 and l = 3.375, so rows sit at 10, 90, 170,
                // and so on, and DrawLog(3) is called.
                float ep = m_logBackPanel.anchoredPosition.y-h/2;
                float rd = ep%h;

                float l = Mathf.Abs(ep/h);

                for(int i = 0;i<m_logPanels.Length;i++) {
                    m_logPanels[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0,h/2+rd+i*h);
                }

                RectTransform lrt = m_logPanels[9].GetComponent<RectTransform>();
                float lp = m_logPanels[0].GetComponent<RectTransform>().anchoredPosition.y;
                float sp = m_logPanels[8].GetComponent<RectTransform>().anchoredPosition.y;

                // Row 9 stays one row past row 8 when row 0 is below zero, and moves to one row
                // before row 0 when it is above zero, so the gap left at that end is covered.
                if(lp < 0) {
                    lrt.anchoredPosition = new Vector2(0,sp+h);
                } else if(lp > 0) {
                    lrt.anchoredPosition = new Vector2(0,lp-h);
                }
                DrawLog((int)l);
            }
        }

        /// <summary>
        /// Lines with null or empty text are dropped; a non-empty name is wrapped in 【】 brackets
        /// before it is stored.
        /// </summary>
        public void SetLog(string nm, string tx, string vc) {
            if(!string.IsNullOrEmpty(tx)) {
                
                if(!string.IsNullOrEmpty(nm)) {
                    nm = string.Format("【{0}】", nm);
                }
                backLog.Add(new LogControlData(nm, tx, vc));
                if(backLog.Count > lineMax) {
                    backLog.RemoveAt(0);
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

        public void DrawLog(int n) {
            float h = m_logPanels[0].GetComponent<RectTransform>().sizeDelta.y;
            
            // cnt is the newest entry to show, n rows back from the end, clamped into the list;
            // the rows then take older entries going down. With 20 entries and n = 3, cnt = 16:
            // row 0 shows entry 16, row 8 shows entry 8, and rows whose index would fall below 0
            // are hidden.
            int cnt = backLog.Count-1-n;
            cnt = cnt>=0?cnt:0;
            cnt = cnt<backLog.Count?cnt:(backLog.Count-1);
            for(int i = 0,j=cnt;i<m_logPanels.Length-1;i++,j--) {
                if(j >= 0) {
                    m_logPanels[i].GetComponent<AvgLogPanelHandler>().SetLogView(backLog[j]);
                    m_logPanels[i].SetActive(true);
                } else {
                    m_logPanels[i].SetActive(false);
                }
                
            }

            float lp = m_logPanels[0].GetComponent<RectTransform>().anchoredPosition.y;
            // The spare row continues the sequence. When row 0 is below zero it takes entry cnt-9,
            // the one after row 8; when it is above zero it takes the newer entry cnt+1, if there
            // is one.
            if(lp < 0 && cnt > 9) {
                m_logPanels[9].GetComponent<AvgLogPanelHandler>().SetLogView(backLog[cnt-9]);
            } else if(lp > 0 && cnt+1 < backLog.Count) {
                m_logPanels[9].GetComponent<AvgLogPanelHandler>().SetLogView(backLog[cnt+1]);
            }
            // Sizing the back panel to one row per entry sets the scroll range that OnUpDownList
            // clamps against.
            m_logBackPanel.sizeDelta = new Vector2(1280, backLog.Count*h);
        }

        public override void OnOpen()
        {
            if(!this.isShow) {
                this.isShow = true;
                m_logObject.SetActive(true);
                soundManager.StorVoice();
                soundManager.StopVoice();
                m_logObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
                
                // Input is locked with the first row passed in, and the rows are laid out and
                // filled for the current scroll position before the modal event ends.
                CoreModalControl.Instance.setLock(true,m_logPanels[0]);
                this.LogUpdate();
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
            // Either the Cancel or the AvgLog button goes to OnRightClick, which clicks
            // logObject/logButton.
            if(Input.GetButtonDown("Cancel") || Input.GetButtonDown("AvgLog")) {
                OnRightClick();
            }
        }

        public void OnUpDownList(bool b) {
            // Each step moves the offset by 80 and floors it to a multiple of 80. With b true it
            // moves down, to no lower than 720 minus the back panel height; with b false it moves
            // up, to no higher than 0. From -130 with b false, the offset becomes -50, which
            // floors to -80.
            var pos = m_logBackPanel.anchoredPosition;
            var size = m_logBackPanel.sizeDelta;
            if(b) {
                pos.y -= 80.0f;
                
                pos.y = Mathf.Floor(pos.y/80.0f)*80.0f;
                if(pos.y < (-size.y+720)) {
                    pos.y = (-size.y+720);
                }
                m_logBackPanel.anchoredPosition = pos;
            }else {
                pos.y += 80.0f;
                
                pos.y = Mathf.Floor(pos.y/80.0f)*80.0f;
                if(pos.y > 0) {
                    pos.y = 0;
                }
                m_logBackPanel.anchoredPosition = pos;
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
    }
}
