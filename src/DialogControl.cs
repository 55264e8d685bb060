/*
 * Shows modal message boxes one at a time and reports the user's answer through a bool callback.
 * Callers add DialogQueueData entries through the QueueDialog overloads. LateUpdate waits until
 * CoreModalControl reports IsStandby, raises the backdrop, dequeues one entry and passes it to
 * ShowDialog. ShowDialog lays out buttons and text for the entry's Mode, attaches its callback to
 * the callback event and asks CoreModalControl to activate this object. OnOpen then sets focus
 * and, in Info mode, starts the timed auto-close. A button press or the timer calls Hide, and
 * OnClose clears the entry so LateUpdate can show the next one, while the static isDialog and
 * Quiting flags expose dialog and quit state to other code.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class DialogControl : ControlBase {
    /// <summary>
    /// How ShowDialog and onButtonEvent treat each entry. YesNo shows yes and no and passes on the
    /// chosen bool. Check shows only OK. Yes shows yes and no, but only a yes reaches the callback.
    /// Info shows no buttons and closes itself through infoCallback. Quit ignores the given text
    /// and callback and quits the application when yes is chosen.
    /// </summary>
    public enum Mode {
        YesNo, Check, Quit, Info,Yes
    }

    /// <summary>
    /// One pending dialog. time is only read in Info mode, where a positive value keeps the box
    /// open that many seconds after the callback fires. back is handed to
    /// CoreModalControl.activeModal when the entry is shown, and every overload that takes no
    /// GameObject leaves it null.
    /// </summary>
    public class DialogQueueData {
        public string text;
        public UnityAction<bool> callback;
        public Mode mode;
        public float time;
        public GameObject back;

        public DialogQueueData (string t, UnityAction<bool> c, Mode m, float o, GameObject b) {
            text = t;
            callback = c;
            mode = m;
            time = o;
            back = b;
        }
    }
    
    /// <summary>
    /// The message box itself; it is active only from ShowDialog until OnClose.
    /// </summary>
    [SerializeField]
    [CheckComponent("Panel")]
    private GameObject m_Panel;
    /// <summary>
    /// Backdrop behind the box. LateUpdate raises it while entries wait and the modal control is on
    /// standby, and lowers it once nothing is showing.
    /// </summary>
    [SerializeField]
    [CheckComponent("Back")]
    private GameObject m_Back;
    /// <summary>
    /// Receives the first ';'-separated part of the text; m_Text2 receives the rest.
    /// </summary>
    [SerializeField]
    [CheckComponent("Back/Panel/Text")]
    private Text m_Text;
    [SerializeField]
    [CheckComponent("Back/Panel/Text2")]
    private Text m_Text2;
    [SerializeField]
    [CheckComponent("Back/Panel/yesButton")]
    private Button m_yesButton;
    [SerializeField]
    [CheckComponent("Back/Panel/noButton")]
    private Button m_noButton;
    [SerializeField]
    [CheckComponent("Back/Panel/okButton")]
    private Button m_okButton;
    /// <summary>
    /// Carries the current entry's callback. ShowDialog and OnClose both remove all listeners, so
    /// at most one entry's callback is attached at a time.
    /// </summary>
    public UnityEventDialog callback;
    /// <summary>
    /// Every ShowDialog sets this to false, and onEndExec sets it to true just before
    /// Application.Quit, so other code can tell a confirmed quit from a cancelled one.
    /// </summary>
    public static bool Quiting = false;

    
    /// <summary>
    /// Pending entries in arrival order. Only LateUpdate dequeues, and only while nothing is
    /// showing.
    /// </summary>
    private Queue<DialogQueueData> DialogQueue = new Queue<DialogQueueData>();
    /// <summary>
    /// The entry on screen. ShowDialog sets it and OnClose sets it to null, so setFocus,
    /// onButtonEvent and infoCallback must run between those two calls.
    /// </summary>
    public DialogQueueData execQueue;
    /// <summary>
    /// Static, so every instance shares it. Each enqueue sets it to true, and OnClose clears it
    /// only when the queue is empty, so it stays true across a run of queued dialogs.
    /// </summary>
    public static bool isDialog;

	//--------------------------------------------------------------------------- 初期化
	
	//=========================================================================== 
	//	Function : Awake関数
	/// <summary>
	/// 起動時に一度だけ呼ばれます
	/// </summary>
	//=========================================================================== 
    void Awake () {
        // Both start hidden and centred; LateUpdate later re-activates the backdrop and ShowDialog
        // the panel.
        m_Back.SetActive(false);
        m_Panel.SetActive(false);
        m_Panel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        m_Back.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        isShow = false;
        isDialog = false;
    }

    public override void OnAddModal () {
    }

    //------------------------------------------------------------------------------
    //  Update Start
    //------------------------------------------------------------------------------

    //=========================================================================== 
	//	Function : OnDestroy関数
	/// <summary>
	/// 解放時に一度だけ呼ばれます
	/// </summary>
	//=========================================================================== 
	void OnDestroy()
	{
	}

	//=========================================================================== 
	//	Function : Start関数
	/// <summary>
	/// 最初のFrame Updateの前に呼ばれます
	/// </summary>
	//=========================================================================== 
	void Start () {
        //自身をモーダルスタックに登録リクエスト
        CoreModalControl.Instance.addModal(gameObject);
	}

	//--------------------------------------------------------------------------- 毎フレーム更新
    
    public bool CheckDialog () {
        // Returns true while any entry is queued or a box is showing. This includes the frames
        // between one OnClose and the next dequeue.
        if( DialogQueue.Count > 0 || isShow) {
            return true;
        }
        return false;
    }

    //=========================================================================== 
	//	Function : callback.QueueDialog関数
	/// <summary>
	/// Dialogを表示します。
	/// </summary>
	/// <param name="t">text内容。';'区切りで2行に分けます。</param>
	/// <param name="c">コールバック</param>
	//=========================================================================== 
    public void QueueDialogSwitch (string t, UnityAction<bool> c, DialogControl.Mode m, bool b, ControlBase cb) {
        // When b is false, no dialog is shown. The callback runs at once as if yes had been
        // chosen, and cb, when given, gets OnOpen directly. In that branch c must not be null.
        if (b) {
            isDialog = true;
            DialogQueue.Enqueue(new DialogQueueData(t, c, m, 0, null));
        } else {
            c(true);
            if(cb != null) {
                cb.OnOpen();
            }
        }
    }

    //=========================================================================== 
	//	Function : callback.QueueDialog関数
	/// <summary>
	/// Dialogを表示する。
	/// </summary>
	/// <param name="t">text内容。';'区切りで2行に分けます。</param>
	/// <param name="c">コールバック</param>
	/// <param name="m">モード</param>
	//=========================================================================== 
    public void QueueDialog (string t, UnityAction<bool> c, Mode m) {
        // Enqueuing alone shows nothing; LateUpdate picks the entry up once CoreModalControl is on
        // standby and no other box is showing.
        isDialog = true;
        DialogQueue.Enqueue(new DialogQueueData(t, c, m, 0, null));
    }

    //=========================================================================== 
	//	Function : callback.QueueDialog関数
	/// <summary>
	/// Dialogを表示する。
	/// ModalControlを変更。
	/// </summary>
	/// <param name="t">text内容。';'区切りで2行に分けます。</param>
	/// <param name="c">コールバック</param>
	/// <param name="m">モード</param>
	/// <param name="b">ModalControl</param>
	//=========================================================================== 
    public void QueueDialog (string t, UnityAction<bool> c, Mode m, GameObject b) {
        isDialog = true;
        DialogQueue.Enqueue(new DialogQueueData(t, c, m, 0, b));
    }

    //=========================================================================== 
	//	Function : callback.QueueDialog関数
	/// <summary>
	/// Dialogを表示する。
	/// モードはInfo
	/// </summary>
	/// <param name="t">text内容。';'区切りで2行に分けます。</param>
	/// <param name="c">コールバック</param>
	/// <param name="o">表示時間。callbackの再生/終了を管理できなくなる</param>
	//=========================================================================== 
    public void QueueDialog (string t, UnityAction<bool> c, float o = 0f) {
        // Info mode with a timer. With o = 2, the callback fires one frame after opening and the
        // box closes 2 seconds later. With o = 0, it closes right after the callback.
        isDialog = true;
        DialogQueue.Enqueue(new DialogQueueData(t, c, Mode.Info, o, null));
    }

    //=========================================================================== 
	//	Function : callback.QueueDialog関数
	/// <summary>
	/// Dialogを表示する。
	/// モードはInfo
	/// ModalControlを変更。
	/// </summary>
	/// <param name="t">text内容。';'区切りで2行に分けます。</param>
	/// <param name="c">コールバック</param>
	/// <param name="o">表示時間。callbackの再生/終了を管理できなくなる</param>
	/// <param name="b">ModalControl</param>
	//=========================================================================== 
    public void QueueDialog (string t, UnityAction<bool> c, float o, GameObject b) {
        isDialog = true;
        DialogQueue.Enqueue(new DialogQueueData(t, c, Mode.Info, o, b));
    }
    //=========================================================================== 
	//	Function : ShowDialog関数
	/// <summary>
	/// Dialogを強制表示します
	/// </summary>
	/// <param name="txt">text内容。';'区切りで2行に分けます。</param>
	/// <param name="cb">コールバック</param>
	/// <param name="m">モード</param>
	//=========================================================================== 
    public void ShowDialog (string txt, UnityAction<bool> cb, Mode m) {
        ShowDialog(new DialogQueueData(txt, cb, m, 0, null));
    }

    //=========================================================================== 
	//	Function : ShowDialog関数
	/// <summary>
	/// Dialogを強制表示します
	/// </summary>
	/// <param name="eq">DialogQueueData</param>
	//=========================================================================== 
    public void ShowDialog (DialogQueueData eq) {
        
        // Shows the entry at once, without checking the queue or IsStandby. When LateUpdate calls
        // this, isShow is already true.
        m_Panel.SetActive(true);
        execQueue = eq;
        isShow = true;

        // Drops any overrideSprite, so each button shows its own image again.
        m_yesButton.image.overrideSprite = null;
        m_noButton.image.overrideSprite = null;
        m_okButton.image.overrideSprite = null;

        Quiting = false;
        switch(execQueue.mode) {
            case Mode.YesNo:
                m_yesButton.gameObject.SetActive(true);
                m_noButton.gameObject.SetActive(true);
                m_okButton.gameObject.SetActive(false);
                showTextSetter(execQueue.text);
                break;
            case Mode.Check:
                m_yesButton.gameObject.SetActive(false);
                m_noButton.gameObject.SetActive(false);
                m_okButton.gameObject.SetActive(true);
                showTextSetter(execQueue.text);
                break;
            case Mode.Yes:
                m_yesButton.gameObject.SetActive(true);
                m_noButton.gameObject.SetActive(true);
                m_okButton.gameObject.SetActive(false);
                showTextSetter(execQueue.text);
                break;
            case Mode.Info:
                m_yesButton.gameObject.SetActive(false);
                m_noButton.gameObject.SetActive(false);
                m_okButton.gameObject.SetActive(false);
                showTextSetter(execQueue.text);
                break;
            case Mode.Quit:
                m_yesButton.gameObject.SetActive(true);
                m_noButton.gameObject.SetActive(true);
                m_okButton.gameObject.SetActive(false);
                // Quit replaces the entry's callback with onEndExec before the listener is
                // attached below, so a yes quits the application. Its text comes from the text
                // resource and needs at least one ';' to fill both lines.
                execQueue.callback = onEndExec;
                string[] s = CoreSystem.TextResource.Get("system_system", "dialog_quit", false).Split(new char[]{';'});
                m_Text.text = s[0];
                m_Text2.text = s[1];
                break;
        }
        // Listeners are removed before adding so that a previous entry's callback cannot fire for
        // this one. A null callback leaves the event empty, and a button press then just closes
        // the box.
        callback.RemoveAllListeners();
        if(execQueue.callback != null) {
        	callback.AddListener(execQueue.callback);
        }
        //自身をModalStackに積む
        CoreModalControl.Instance.activeModal(gameObject, execQueue.back);
    }
    
    /// <summary>
    /// Chooses the button that receives focus and locks the modal control onto it. YesNo and Quit
    /// follow the FocusYesByDefault setting, Check uses OK and Yes uses yes. Info has no buttons,
    /// so obj stays null.
    /// </summary>
    private void setFocus () {
        GameObject obj = null;
        switch(execQueue.mode) {
            case Mode.YesNo:
                obj = UIMod.Settings.Instance.Common.FocusYesByDefault ? m_yesButton.gameObject : m_noButton.gameObject;
                break;
            case Mode.Check:
                obj = m_okButton.gameObject;
                break;
            case Mode.Yes:
                obj = m_yesButton.gameObject;
                break;
            case Mode.Quit:
                obj = UIMod.Settings.Instance.Common.FocusYesByDefault ? m_yesButton.gameObject : m_noButton.gameObject;
                break;
        }
        CoreModalControl.Instance.setLock (true, obj);
    }

    //=========================================================================== 
	//	Function : Show関数
	/// <summary>
	/// Dialogを表示します。
	/// 利用しないでください。
	/// DialogControlで完結しています。
	/// </summary>
	//=========================================================================== 
    public void Show () {
        //自身をModalStackに積む
        CoreModalControl.Instance.activeModal (gameObject);
    }

    //=========================================================================== 
	//	Function : ShowEnd関数
	/// <summary>
	/// コールバックを実行します。
	/// </summary>
	//=========================================================================== 
    protected void ShowEnd () {
        // Only Info mode starts the auto-close here; every other mode waits for a button press.
        if( execQueue.mode == Mode.Info) {
            StartCoroutine(infoCallback());
        }
    }
    
    /// <summary>
    /// Waits one frame, invokes the callback with true, then waits execQueue.time seconds if that
    /// is positive, and finally calls Hide. The callback therefore fires when the box appears, not
    /// when it closes.
    /// </summary>
    IEnumerator infoCallback () {
        yield return null;
        callback.Invoke(true);
        if(execQueue.time > 0) {
            yield return new WaitForSeconds(execQueue.time);
        }
        Hide();
        yield return null;
    }
    public void Hide () {
        // The second argument tells restorModal whether more entries are still queued.
        CoreModalControl.Instance.restorModal(gameObject, (DialogQueue.Count > 0));
    }
    
    public void testshow () {
        // Shows the quit dialog immediately, bypassing the queue.
        ShowDialog(string.Empty, null, Mode.Quit);
    }
    
    public void quitDialog () {
        // Queues a quit prompt only while no box is showing.
        if(!isShow) {
            QueueDialog(string.Empty, null, Mode.Quit);
        }
    }
    
    //表示テキストのセット
    void showTextSetter(string txt) {
        // For example, "A;B;C" puts "A" in m_Text and "B\nC\n" in m_Text2. Text without ';' leaves
        // m_Text2 empty, and an empty string empties both.
        string[] s = txt.Split(new char[]{';'});
        m_Text.text = s[0];
        string s2 = string.Empty;
        for(int i = 1; i < s.Length; i++) {
            s2 += s[i] + "\n";
        }
        m_Text2.text = s2;
    }
    
    /// <summary>
    /// Serves as the Quit mode callback: true sets Quiting and calls Application.Quit, while false
    /// only clears Quiting.
    /// </summary>
    public void onEndExec (bool b) {
        if (b) {
            Quiting = true;
            Application.Quit ();
        } else {
            Quiting = false;
        }
    }

    public void onButtonEvent (bool b) {
        // In Yes mode, a no press closes the box without invoking the callback. Every other mode
        // passes the pressed value on. Hide runs in all cases.
        if (execQueue.mode == Mode.Yes) {
            if(b) {
                callback.Invoke(true);
            } 
        } else {
            callback.Invoke(b);
        }
        Hide();
    }

    //=========================================================================== 
	//	Function : Update関数
	/// <summary>
	/// 毎フレーム発行されます
	/// </summary>
	//=========================================================================== 
	void Update () {

	}

    //=========================================================================== 
	//	Function : LateUpdate関数
	/// <summary>
	/// 毎フレーム発行され、Updateの直後にコールされます
	/// </summary>
	//=========================================================================== 
	void LateUpdate () {
        // Dequeues only when the modal control is on standby and nothing is showing, so boxes
        // appear strictly one after another. The else branch lowers the backdrop whenever nothing
        // is showing and that condition fails.
        if( DialogQueue.Count > 0 && CoreModalControl.Instance.IsStandby ) {
            if( !m_Back.activeSelf ) {
                m_Back.SetActive(true);
            }
            if( !isShow ) {
                isShow = true;
                DialogQueueData eq = DialogQueue.Dequeue();
        		ShowDialog(eq);
            }
        } else if( !isShow && m_Back.activeSelf ) {
            m_Back.SetActive(false);
        }
    }

	//=========================================================================== 
	//	Function : FixedUpdate関数
	/// <summary>
	/// 一定時間ごとに実行されます
	/// </summary>
	//===========================================================================	
	void FixedUpdate () {
	}
    //------------------------------------------------------------------------------
    //  Update End
    //------------------------------------------------------------------------------

    //------------------------------------------------------------------------------
    //  Callback Start
    //------------------------------------------------------------------------------

    //=========================================================================== 
	//	Function : OnOpen関数
	/// <summary>
	/// CoreModalControlが、自身をAvtiveにしたときに発行されます
	/// </summary>
	//=========================================================================== 
	public override void OnOpen () {
        // Makes the canvas group fully visible and starts the Info auto-close. It then focuses a
        // button while execQueue is still set.
        isShow = true;
        GetComponent<CanvasGroup>().alpha = 1;
        if( execQueue.mode == Mode.Info) {
            StartCoroutine(infoCallback());
        }
        setFocus();
        EndModelEvent();
    }

    /// <summary>
    /// Instant counterpart of ShowMotion. It resets scale, position and alpha, waits one frame,
    /// then sets focus and starts the Info auto-close.
    /// </summary>
    IEnumerator ShowMotionNone() {
        isShow = true;
        m_Panel.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
        m_Back.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
        GetComponent<CanvasGroup>().alpha = 1;

        yield return 0;
        setFocus();
        EndModelEvent();
        if( execQueue.mode == Mode.Info) {
            StartCoroutine(infoCallback());
        }
    }

    /// <summary>
    /// Grows the panel from scale (0.8, 0.5) to 1 while fading the group from alpha 0 to 1, both
    /// over 0.1 s. The 0.2 s wait outlasts that tween before focus is set and the Info auto-close
    /// starts.
    /// </summary>
    IEnumerator ShowMotion () {
        isShow = true;
        m_Panel.GetComponent<RectTransform>().localScale = new Vector3(0.8f,0.5f,1);
        m_Back.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
        GetComponent<CanvasGroup>().alpha = 0;

        var seq = DG.Tweening.DOTween.Sequence();
        seq.Append(m_Panel.GetComponent<RectTransform>().DOScale(1, 0.1f)
            .SetEase(DG.Tweening.Ease.OutCubic));
        seq.Join(GetComponent<CanvasGroup>().DOFade(1, 0.1f)
            .SetEase(DG.Tweening.Ease.Linear));
        yield return new WaitForSeconds(0.2f);
        if( execQueue.mode == Mode.Info) {
            StartCoroutine(infoCallback());
        }
        setFocus();
        EndModelEvent();
    }
    
    //=========================================================================== 
	//	Function : OnClose関数
	/// <summary>
	/// CoreModalControlが、自身を削除にしたときに発行されます
	/// </summary>
	//=========================================================================== 
	public override void OnClose () {
        // Clearing listeners, execQueue and isShow here is what lets LateUpdate show the next
        // entry. isDialog drops only when nothing else is queued.
        callback.RemoveAllListeners();
        execQueue = null;
        m_Panel.SetActive(false);
        if(DialogQueue.Count == 0) {
            isDialog = false;
        }
        isShow = false;
        
        EndModelEvent();
    }
	//=========================================================================== 
	//	Function : OnKeyUpdate関数
	/// <summary>
	/// CoreModalControlがActiveのときにUpdateでコールバックされるAPI。
	/// </summary>
	//=========================================================================== 
	public override void OnKeyUpdate () {
	}
	//=========================================================================== 
	//	Function : OnRightClick関数
	/// <summary>
	/// CoreModalControlがActiveのとき右クリック。
	/// </summary>
	//=========================================================================== 
	public override void OnRightClick () {
        // Presses both no and OK. ShowDialog never leaves both active in the same mode, so a right
        // click presses whichever of them the current mode shows.
        ExecuteEvents.Execute<IPointerClickHandler>(m_noButton.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        ExecuteEvents.Execute<IPointerClickHandler>(m_okButton.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
	}
	//=========================================================================== 
	//	Function : OnClick関数
	/// <summary>
	/// CoreModalControlがActiveの時にUpdateでクリックされると呼ばれるAPI。
	/// </summary>
	//=========================================================================== 
	public override void OnClick () {
	}
    //------------------------------------------------------------------------------
    //  Callback End
    //------------------------------------------------------------------------------
}
