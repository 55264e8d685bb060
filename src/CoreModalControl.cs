/*
 * Keeps a stack of modal UI panels (GameObjects with a ControlBase) and routes input to the one on
 * top. Awake instantiates the dialog and help prefabs, collects every ControlBase and switches
 * their GraphicRaycasters off. Start then loads addSceneList additively, waiting per scene, and
 * opens startGameObject if it is set. Open, close and switch requests are queued as iterator cues,
 * and LateUpdate starts one cue per frame, only while the state is Standby, so after each
 * transition the queue waits for SetStandby. Update restores focus each frame and, while
 * m_LockInput is set, passes at most one input call per frame to the active control.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[AddComponentMenu("Core/CoreModalControl")]
public class CoreModalControl : MonoBehaviour
{
    /// <summary>
    /// Of these, the class itself assigns only Start, Setting, Standby, Open and Close.
    /// ModalUpdater runs queued cues only in Standby, and only SetStandby and the end of
    /// LoadSceneTimeOut set that state.
    /// </summary>
    public enum State { Start, Setting, Standby, modeling, Open, Close, OpenClose }

    private State m_State;

    public State ModalState { get { return m_State; } }

    [SerializeField] private EventSystem m_EventSystemTarget;
    public EventSystem EventSystemTarget { get { return m_EventSystemTarget; } }

    /// <summary>
    /// The control that receives input calls and that GetAvtiveControl returns. Open and reopen
    /// cues set it to the modal being shown, a close cue sets it to the one closing, and resetModal
    /// clears it.
    /// </summary>
    public GameObject avtiveGameObject;
    public string startGameObject;

    /// <summary>
    /// Scene names that LoadSceneTimeOut loads additively, in order; names already loaded are
    /// skipped.
    /// </summary>
    public string[] addSceneList;

    //  コントロールリスト
    private HashSet<GameObject> m_controlList = new HashSet<GameObject>();

    public GameObject[] controlList { get { return m_controlList.ToArray(); } }

    //  モーダルスタック
    private Stack<GameObject> m_modalStack = new Stack<GameObject>();

    /// <summary>
    /// Snapshot of the open modals; as with any Stack, the array lists the top (current) modal
    /// first.
    /// </summary>
    public GameObject[] modalStack { get { return m_modalStack.ToArray(); } }

    /// <summary>
    /// Runs parallel to m_modalStack. Each open pushes the object to select in the modal underneath
    /// once this one closes, and restorModal and switchModal pop it when they queue that
    /// reactivation.
    /// </summary>
    private Stack<GameObject> m_modalButton = new Stack<GameObject>();

    public GameObject[] modalButton { get { return m_modalButton.ToArray(); } }

    /// <summary>
    /// A queued transition. obj is the modal it concerns, which activeModal uses to drop duplicate
    /// requests, and action is an iterator whose body runs only when ModalUpdater starts it. Every
    /// enqueue in this class passes an empty id, so each cue gets a fresh GUID.
    /// </summary>
    public class CueModals
    {
        public string id;
        public GameObject obj;
        public IEnumerator action;
        public CueModals(GameObject o, IEnumerator a, string i)
        {
            obj = o;
            action = a;
            if (string.IsNullOrEmpty(i))
            {
                id = System.Guid.NewGuid().ToString();
            }
            else
            {
                id = i;
            }
        }
    }

    /// <summary>
    /// FIFO of pending transitions; ModalUpdater starts at most one per LateUpdate.
    /// </summary>
    private Queue<CueModals> m_modalCue = new Queue<CueModals>();

    public CueModals[] modalCue { get { return m_modalCue.ToArray(); } }


    [System.NonSerialized]
    public List<GameObject> destroyPrefab = new List<GameObject>();

    private UnityEngine.UI.GraphicRaycaster m_graphicRaycaster;

    public static CoreModalControl Instance { get { return m_instance; } }

    private static CoreModalControl m_instance;

    private bool _masterLockInput;

    public bool startLockInput = true;
    public bool focusActive = true;

    /// <summary>
    /// When true, input is live: setLock enables the tracked GraphicRaycaster and EventSystem
    /// navigation, and Update dispatches input. False shuts all three off. It starts from
    /// startLockInput.
    /// </summary>
    private bool m_LockInput;
    public bool isLockInput { get { return m_LockInput; } }

    public static GameObject prevSelectTarget { get; set; }

    public GameObject backupSelectTarget
    {
        get { return CoreSystem.coreExpanderEventBase.backupSelectTarget; }
    }

    /// <summary>
    /// One-shot guard set by SetUnLockInputCancel. The next setLock(true) call is swallowed and
    /// clears it, while setLock(false) passes through and leaves it set.
    /// </summary>
    private bool _UnLockInputCancel;

    /// <summary>
    /// Seconds left to wait for the current additive scene. addModal zeroes it, so a scene that
    /// registers a control ends its wait early.
    /// </summary>
    private float m_sceneLoadWait;

    /// <summary>
    /// Pending selection handed in by SetfocusActiveSelect(GameObject). SetFocusActive moves it
    /// into backupSelectTarget and raises focusActiveSelect so that a later call selects it.
    /// </summary>
    public static GameObject StackSelectTarget;
    private static bool focusActiveSelect;

    [SerializeField] private Vector2 m_ScreenSize = new Vector2(1280f, 720f);

    public static bool IsTouch
    {
        get { return Input.touchCount > 0; }
    }

    public static int touchCount;
    public static int touchCountStack = 1;

    public GameObject SelectedGameObject
    {
        get
        {
            return m_EventSystemTarget.currentSelectedGameObject;
        }
    }

    public bool IsStandby
    {
        get { return (m_State == State.Standby); }
    }

    /// <summary>
    /// Forces the next SetFocusActive call to reselect backupSelectTarget even when something else
    /// is selected, provided focusActive is on and a backup exists.
    /// </summary>
    public static void SetfocusActiveSelect()
    {
        focusActiveSelect = true;
    }

    public static void SetfocusActiveSelect(string g)
    {
        GameObject go = GameObject.Find(g);
        if (go != null)
        {
            SetfocusActiveSelect(go);
        }
    }

    public static void SetfocusActiveSelect(GameObject g)
    {
        StackSelectTarget = g;
    }

    /// <summary>
    /// True when the EventSystem.current selection is one of b's GameObjects; an empty array gives
    /// false.
    /// </summary>
    public static bool IsCheckSelect(UnityEngine.UI.Selectable[] b)
    {
        GameObject seletGameObject = EventSystem.current.currentSelectedGameObject;
        foreach (UnityEngine.UI.Selectable k in b)
        {
            if (seletGameObject == k.gameObject)
            {
                return true;
            }
        }
        return false;
    }

    public static void SetTouch()
    {
    }

    /// <summary>
    /// Sets every CanvasScaler found to scale against m_ScreenSize in Expand mode, so the whole
    /// reference area stays visible at any aspect ratio.
    /// </summary>
    private void SetCanvasScaler()
    {
        CanvasScaler[] scalers = FindObjectsOfType<CanvasScaler>();
        foreach (CanvasScaler scaler in scalers)
        {
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = m_ScreenSize;
            scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
        }
    }

    /// <summary>
    /// Instance is set here, before any Start runs, so other components in the loaded scene can
    /// reach it from their Start.
    /// </summary>
    void Awake()
    {
        m_State = State.Start;
        CoreSystem.TextResource.Initialize("us");
        m_instance = this;
        GameDatas.GetInstance();
        m_graphicRaycaster = null;
        m_LockInput = startLockInput;

        m_modalStack.Clear();

        // The instances are renamed because GetModal looks controls up by name; OnApplicationQuit
        // finds the dialog as "Dialog".
        GameObject obj = (GameObject)Instantiate(Resources.Load("DefaultDialogPrefab"));
        obj.name = "Dialog";

        GameObject obj2 = (GameObject)Instantiate(Resources.Load("DefaultHelpPrefab"));
        obj2.name = "HelpScene";

        // The search runs after the prefabs are instantiated, so any ControlBase inside them is
        // registered too.
        ControlBase[] contorls = FindObjectsOfType<ControlBase>();

        m_controlList.Clear();
        foreach (ControlBase control in contorls)
        {
            control.findSelectable();
            m_controlList.Add(control.gameObject);
            // Each control needs a GraphicRaycaster. It starts disabled so that no panel takes
            // pointer input until an open cue tracks it and setLock(true) turns it on.
            GraphicRaycaster graphicRaycaster = control.GetComponent<GraphicRaycaster>();
            graphicRaycaster.enabled = false;
        }

        if (Debug.isDebugBuild)
        {
            Instantiate(Resources.Load("DebugCanvasScenePrefab"));
        }
        // Keyboard and gamepad navigation stays off until setLock(true), whatever startLockInput
        // says.
        EventSystemTarget.sendNavigationEvents = false;
    }

    bool ContainsScene(string sceneName)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == sceneName)
            {
                return true;
            }
        }


        return false;
    }

    void Start()
    {
        StartCoroutine(LoadSceneTimeOut(5.0f));
    }

    /// <summary>
    /// Per scene, the wait is to seconds after a fresh load and zero for a scene already present.
    /// Example with to = 5 and three new scenes whose controls never call addModal: roughly 15
    /// seconds pass before the controls get OnAddModal and the start modal is queued.
    /// </summary>
    IEnumerator LoadSceneTimeOut(float to)
    {
        m_State = State.Setting;
        foreach (string str in addSceneList)
        {
            m_sceneLoadWait = to;
            if(!ContainsScene(str))
            {
                SceneManager.LoadScene(str, LoadSceneMode.Additive);
            }
            else
            {
                m_sceneLoadWait = 0.0f;
            }
            // SceneManager.LoadScene finishes on the following frame, so one frame is yielded
            // before the countdown starts.
            yield return 0;
            while(m_sceneLoadWait > 0.0f)
            {
                m_sceneLoadWait -= Time.deltaTime;
                yield return 0;
            }
        }
        // This covers controls from Awake and any added by addModal during the loads.
        foreach (GameObject go in m_controlList)
        {
            go.GetComponent<ControlBase>().OnAddModal();
        }

        if (!string.IsNullOrEmpty(startGameObject))
        {
            // This only queues the open, which runs once the state below becomes Standby. A name
            // not in the control list resolves to null and is ignored.
            activeModal(startGameObject);
        }

        m_State = State.Standby;
    }

    /// <summary>
    /// Called from LateUpdate. Open and close cues set the state to Open or Close, so after each of
    /// them the next cue waits until SetStandby is called.
    /// </summary>
    public void ModalUpdater()
    {
        if (m_modalCue.Count > 0 && m_State == State.Standby)
        {
            // StartCoroutine runs the iterator up to its first yield at once. Every cue body here
            // ends in yield break, so the whole transition completes inside this call.
            StartCoroutine(m_modalCue.Dequeue().action);
        }
    }

    // アタッチされた全てのGameObjectコンポーネントを取得し、
    // ジェネリック型で指定したインターフェースの実装者を配列で返す。
    // （リストじゃなくて配列なのに注意）
    public T[] FindObjectOfInterfaces<T>() where T : class
    {
        var ifs = new List<T>();
        // FindObjectsOfType skips inactive objects, so implementers on inactive ones are not
        // returned.
        foreach (var go in FindObjectsOfType<Component>())
        {
            var t = go as T;
            if (t != null) ifs.Add(t);
        }

        var ts = new T[ifs.Count];
        var i = 0;
        foreach (T t in ifs) ts[i++] = t;
        return ts;
    }

    public static PointerEventData GetPointerEventData()
    {
        return GetPointerEventData(-1);
    }
    public static PointerEventData GetPointerEventData(int n)
    {

        UnityEngine.EventSystems.PointerEventData eventData
          = new UnityEngine.EventSystems.PointerEventData(EventSystem.current);

        // 0, 1 and 2 map to left, right and middle. Any other n, such as the -1 of the
        // parameterless overload, keeps the button the constructor gave.
        switch (n)
        {
            case 0:
                eventData.button = PointerEventData.InputButton.Left;
                break;
            case 1:
                eventData.button = PointerEventData.InputButton.Right;
                break;
            case 2:
                eventData.button = PointerEventData.InputButton.Middle;
                break;
        }

        return eventData;
    }

    //	クリック外部起動用
    public static PointerEventData GetPointerEventDataLeft()
    {
        PointerEventData eventData
          = new UnityEngine.EventSystems.PointerEventData(EventSystem.current);

        eventData.button = PointerEventData.InputButton.Left;

        return eventData;
    }

    public void ExecuteClick(GameObject o)
    {
        ExecuteEventClick(o);
    }

    public void ExecuteEnter(GameObject o)
    {
        ExecuteEventEnter(o);
    }

    public void EventSubmit(GameObject o)
    {
        ExecuteEventSubmit(o);
    }

    public static bool ExecuteEventClick(string s)
    {
        return ExecuteEventClick(GameObject.Find(s), 0);
    }
    public static bool ExecuteEventClick(string s,int n)
    {
        return ExecuteEventClick(GameObject.Find(s), n);
    }
    /// <summary>
    /// Returns what ExecuteEvents.Execute reports. It gives false when g is null, which includes a
    /// name GameObject.Find could not resolve.
    /// </summary>
    public static bool ExecuteEventClick(GameObject g, int n)
    {
        bool b = false;
        if (g != null)
        {
            b = ExecuteEvents.Execute(g, GetPointerEventData(n), ExecuteEvents.pointerClickHandler);
        }
        return b;
    }

    public static bool ExecuteEventClick(GameObject s)
    {
        return ExecuteEventClick(s, 0);
    }

    public static bool ExecuteEventEnter(GameObject g)
    {
        bool b = false;
        if (g != null)
        {
            b = ExecuteEvents.Execute(g, GetPointerEventData(0), ExecuteEvents.pointerEnterHandler);
        }

        return b;
    }

    public static bool ExecuteEventSubmit(GameObject g)
    {
        bool b = false;
        if (g != null)
        {
            // Submit handlers get null as their event data.
            b = ExecuteEvents.Execute(g, null, ExecuteEvents.submitHandler);
        }

        return b;
    }

    public void SetSelectFind(string s)
    {
        GameObject o = GameObject.Find(s);
        if (o)
        {
            SetSelect(o);
        }
    }

    /// <summary>
    /// Passing null straight to the EventSystem is the way to deselect, since SetSelect ignores
    /// null.
    /// </summary>
    public void ClearSelect()
    {
        m_EventSystemTarget.SetSelectedGameObject(null, null);
    }

    public void SetSelect(GameObject obj)
    {
        if (obj)
        {
            m_EventSystemTarget.SetSelectedGameObject(obj);
        }
    }

    public GameObject GetSelect()
    {
        return m_EventSystemTarget.currentSelectedGameObject;
    }

    public bool GetSelect(GameObject g)
    {
        return (m_EventSystemTarget.currentSelectedGameObject == g);
    }

    //選択状態の保持
    public void SetFocusActive(bool b)
    {
        focusActive = b;
        if (focusActive)
        {
            // Reselects backupSelectTarget when nothing is selected, when the selection was
            // deactivated, or when a reselect was requested. The request flag is cleared only if a
            // backup exists, so otherwise it stays pending.
            if (!SelectedGameObject || !SelectedGameObject.activeSelf || focusActiveSelect)
            {
                if (CoreSystem.coreExpanderEventBase.backupSelectTarget)
                {
                    focusActiveSelect  = false;
                    SetSelect(CoreSystem.coreExpanderEventBase.backupSelectTarget);
                }
            }
        }

        // This runs after the block above, so a target stacked this frame is selected on the next
        // call. Example: SetfocusActiveSelect(go) in frame N makes go the backup here; in frame
        // N+1, with focusActive on, the flag forces SetSelect(go).
        if (StackSelectTarget != null)
        {
            focusActiveSelect = true;
            CoreSystem.coreExpanderEventBase.backupSelectTarget = StackSelectTarget;
            StackSelectTarget = null;
        }
    }

    public void TestFocusActive()
    {
    }

    public void ResetFocus()
    {
        SetSelect(null);
    }

    /// <summary>
    /// When DialogControl.Quiting is set, system data is saved and quitting proceeds. Otherwise the
    /// quit is cancelled and, if the Dialog control exists, its quitDialog is called.
    /// </summary>
    void OnApplicationQuit()
    {
        if (DialogControl.Quiting)
        {
            GameDatas.Instance.saveSystemDatas();
            Application.Quit();
        }
        else
        {
            GameObject d = GetModal("Dialog");
            if (d != null)
            {
                DialogControl dc = d.GetComponent<DialogControl>();
                // Quit停止
                dc.quitDialog();          
            }
            Application.CancelQuit();
        }
    }

    void Update()
    {
        GameDatas.FullScreenCheck();

        // Called every frame so that pending and lost selections are restored.
        SetFocusActive(focusActive);
        if (Input.GetButtonDown("Quit"))
        {
            Application.Quit();
        }

        // Input reaches the active control only while m_LockInput is set, the state is Standby and
        // the app has focus. Each branch returns, so at most one call is made per frame, in the
        // order right click, Cancel, click, key update.
        if (isLockInput && m_State == State.Standby && _paused)
        {
            if (!(Input.GetMouseButton(0)) && Input.GetMouseButtonDown(1) && !(Input.GetMouseButton(2)))
            {
                callRightClick();
                return;
            }
            if (Input.GetButtonDown("Cancel") && !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2))
            {
                // Cancel while an InputField is selected is left to the field and falls through to
                // the click and key checks.
                if (EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject.GetComponent<InputField>() == null))
                {
                    callRightClick();
                    return;
                }
            }
            // IsTouch stays true while any finger is down, so a held touch calls OnClick every
            // frame.
            if (Input.GetMouseButtonDown(0) || IsTouch)
            {
                if (!Input.GetMouseButton(1) && !Input.GetMouseButton(2))
                {
                    SetTouch();
                    callClick();
                    return;
                }
            }
            callKeyUpdate();
        }
    }

    void LateUpdate()
    {
        ModalUpdater();
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// Holds the last OnApplicationFocus value: true while the app has focus.
    /// </summary>
    private bool _paused = true;

    void OnApplicationFocus(bool focusStatus)
    {
        _paused = focusStatus;
    }

    /// <summary>
    /// The tracked raycaster is replaced only when obj has one, so a control without one leaves the
    /// previous modal's raycaster under setLock's control.
    /// </summary>
    public void setGraphicRaycaster(GameObject obj)
    {
        if (obj)
        {
            UnityEngine.UI.GraphicRaycaster gr = obj.GetComponent<GraphicRaycaster>();
            if (gr)
            {
                m_graphicRaycaster = gr;
            }
        }
    }

    public void setLock(bool b)
    {
        if (_UnLockInputCancel & b)
        {
            _UnLockInputCancel = false;
            return;
        }
        m_LockInput = b;
        if (m_graphicRaycaster)
        {
            m_graphicRaycaster.enabled = m_LockInput;
        }

        EventSystemTarget.sendNavigationEvents = m_LockInput;
    }

    /// <summary>
    /// Selects obj before applying the lock; a swallowed unlock also skips the selection.
    /// </summary>
    public void setLock(bool b, GameObject obj)
    {
        if (_UnLockInputCancel & b)
        {
            _UnLockInputCancel = false;
            return;
        }

        if (obj != null)
        {
            SetSelect(obj);
        }
        setLock(b);
    }

    /// <summary>
    /// Unlike the GameObject overload, this applies the lock before the lookup and selection.
    /// </summary>
    public void setLock(bool b, string str)
    {
        if (_UnLockInputCancel & b)
        {
            _UnLockInputCancel = false;
            return;
        }
        setLock(b);
        if (!string.IsNullOrEmpty(str))
        {
            SetSelectFind(str);
        }
    }

    public bool getLock()
    {
        return m_LockInput;
    }

    public void setMasterLock(bool b)
    {
        _masterLockInput = b;
    }

    public bool getMasterLock()
    {
        return _masterLockInput;
    }

    public void SetUnLockInputCancel()
    {
        _UnLockInputCancel = true;
    }

    public void activeModal(GameObject obj)
    {
        activeModal(obj, null);
    }

    public void activeModal(string s)
    {
        activeModal(GetModal(s), null);
    }

    public void activeModal(string s, GameObject o)
    {
        activeModal(GetModal(s), o);
    }
    public void activeModal(string s, string o)
    {
        activeModal(GetModal(s), GetModal(o));
    }

    public void activeModal(GameObject obj, GameObject robj)
    {
        // A modal already waiting in the queue is not queued twice.
        if (m_modalCue.Any(a => a.obj == obj) == true) return;

        if (m_controlList.Contains(obj) == true)
        {
            // Input is cut off as soon as the request is accepted, before the cue runs. Objects
            // not registered as controls are ignored without touching the lock.
            setLock(false);
            m_modalCue.Enqueue(new CueModals(obj, activeModalExec(obj, robj), string.Empty));
        }
    }

    /// <summary>
    /// Body of an open cue: it puts obj on top of the stack and makes it the input target, and the
    /// state stays Open until SetStandby.
    /// </summary>
    IEnumerator activeModalExec(GameObject obj, GameObject robj)
    {
        m_State = State.Open;
        if (robj != null)
        {
            m_modalButton.Push(robj);
        }
        else
        {
            // Without an explicit return target, the current backup selection is remembered for
            // when this modal closes.
            m_modalButton.Push(CoreSystem.coreExpanderEventBase.backupSelectTarget);
        }
        m_modalStack.Push(avtiveGameObject = obj);

        setGraphicRaycaster(avtiveGameObject);

        // Each control's own focusActive decides whether SetFocusActive keeps restoring the
        // selection while that control is on top.
        focusActive = avtiveGameObject.GetComponent<ControlBase>().focusActive;

        obj.GetComponent<ControlBase>().OnOpen();

        yield break;
    }

    /// <summary>
    /// With a null target, restorModal closes every modal and then queues ac to run after the close
    /// cues.
    /// </summary>
    public void restorModalEvent(System.Action ac)
    {
        restorModal(null, ac);
    }

    /// <summary>
    /// Closes the current active modal and anything above it.
    /// </summary>
    public void restorModal()
    {
        restorModal(avtiveGameObject);
    }
    public void restorModal(string s)
    {
        GameObject obj = GameObject.Find(s);

        restorModal(obj);
    }

    public void restorModal(GameObject obj)
    {
        restorModal(obj, null);
    }

    public void restorModal(GameObject obj, bool b)
    {
        if (b)
        {
            SetUnLockInputCancel();
        }
        restorModal(obj, null);
    }

    public void restorModal(GameObject obj, System.Action ac)
    {
        // Returns unless obj is both a registered control and on the stack; a null obj passes and
        // unwinds the whole stack.
        if (!(m_controlList.Contains(obj) && m_modalStack.Contains(obj)) && obj != null) return;

        // Trace with stack A, B, C (C on top) and obj B: this queues close C, reopen B, close B,
        // reopen A, then stops at B. Each reopen pops the return target that was pushed when the
        // modal above it opened.
        while (m_modalStack.Count > 0)
        {
            GameObject _go = m_modalStack.Pop();
            m_modalCue.Enqueue(new CueModals(_go, restorModalExec(_go), string.Empty));

            if (m_modalStack.Count > 0)
            {
                // The iterator arguments are evaluated now, so Peek and Pop act on the stack at
                // enqueue time, not when the cue runs.
                m_modalCue.Enqueue(new CueModals(m_modalStack.Peek(), reactiveModalExec(m_modalStack.Peek(), m_modalButton.Pop()), string.Empty));
            }

            if (_go == obj) break;
        }

        // Only when the stack was emptied: resetModal clears the active object now, the queued
        // close cues still run later, and ac runs after them.
        if (m_modalStack.Count == 0)
        {
            resetModal();
            if (ac != null)
            {
                m_modalCue.Enqueue(new CueModals(null, NodeActionExec(ac), string.Empty));
            }
        }
    }

    /// <summary>
    /// A single-mode load, which unloads every open scene including the additive ones.
    /// </summary>
    IEnumerator LoadSceneExec(string scene)
    {
        SceneManager.LoadScene(scene);
        yield break;
    }

    /// <summary>
    /// Wraps a callback as a cue so it runs in queue order; it leaves the state unchanged.
    /// </summary>
    IEnumerator NodeActionExec(System.Action ac)
    {
        ac();
        yield break;
    }

    /// <summary>
    /// Body of a close cue: it makes obj the active object, cuts input and calls OnClose. A null or
    /// destroyed obj only changes the state and the lock.
    /// </summary>
    IEnumerator restorModalExec(GameObject obj)
    {
        m_State = State.Close;
        avtiveGameObject = obj;

        setLock(false);

        if (avtiveGameObject)
            avtiveGameObject.GetComponent<ControlBase>().OnClose();

        yield break;
    }

    /// <summary>
    /// Body of a reopen cue: it brings the new top modal back as the input target and selects robj,
    /// the object saved when the closed modal was opened.
    /// </summary>
    IEnumerator reactiveModalExec(GameObject obj, GameObject robj)
    {
        m_State = State.Open;

        avtiveGameObject = obj;
        setGraphicRaycaster(avtiveGameObject);

        focusActive = avtiveGameObject.GetComponent<ControlBase>().focusActive;

        avtiveGameObject.GetComponent<ControlBase>().OnOpen();
        SetSelect(robj);
        yield break;
    }

    public void switchModal(string s)
    {
        GameObject obj = GameObject.Find(s);
        switchModal(obj, null);
    }

    /// <summary>
    /// Needs at least two modals on the stack, since it pops the top and peeks the next. It queues
    /// close top, reopen the one beneath, then open obj over it.
    /// </summary>
    public void switchModal(GameObject obj, GameObject robj)
    {
        if (m_controlList.Contains(obj) == true)
        {
            GameObject _go = m_modalStack.Pop();
            m_modalCue.Enqueue(new CueModals(_go, restorModalExec(_go), string.Empty));
            m_modalCue.Enqueue(new CueModals(m_modalStack.Peek(), reactiveModalExec(m_modalStack.Peek(), m_modalButton.Pop()), string.Empty));
            m_modalCue.Enqueue(new CueModals(obj, activeModalExec(obj, robj), string.Empty));
        }
    }

    /// <summary>
    /// Lets ModalUpdater start the next cue; nothing in this class calls it after an open or close
    /// cue.
    /// </summary>
    public void SetStandby()
    {
        m_State = State.Standby;
    }

    /// <summary>
    /// Clears only the stack and the active object; queued cues and m_modalButton are left as they
    /// are.
    /// </summary>
    public void resetModal()
    {
        m_modalStack.Clear();
        avtiveGameObject = null;
    }

    /// <summary>
    /// Registers a control at run time with its raycaster disabled and calls OnAddModal; duplicates
    /// are ignored.
    /// </summary>
    public void addModal(GameObject obj)
    {
        if (m_controlList.Contains(obj) == false)
        {
            m_controlList.Add(obj);
            GraphicRaycaster graphicRaycaster = obj.GetComponent<GraphicRaycaster>();
            graphicRaycaster.enabled = false;
            obj.GetComponent<ControlBase>().OnAddModal();

            // Ends LoadSceneTimeOut's wait for the scene being loaded.
            m_sceneLoadWait = 0.0f;
        }
    }

    /// <summary>
    /// Only unregisters; a control still on the stack stays there.
    /// </summary>
    public void delModal(GameObject obj)
    {
        if (m_controlList.Contains(obj) == true)
        {
            m_controlList.Remove(obj);
        }
    }

    /// <summary>
    /// Returns the first registered control with this exact name, or null. With duplicate names,
    /// which one wins depends on HashSet order.
    /// </summary>
    public GameObject GetModal(string str)
    {
        return m_controlList.FirstOrDefault(a => a.name.Equals(str));
    }

    public void callOpen(string str)
    {
        GameObject contorl = m_controlList.FirstOrDefault(a => a.name.Equals(str));
        if (contorl != null)
        {
            activeModal(contorl);
        }
    }

    /// <summary>
    /// Calls OnOpen on the active control directly, without a cue or a state change.
    /// </summary>
    public void OnCallOpen()
    {
        avtiveGameObject.GetComponent<ControlBase>().OnOpen();
    }

    public void callClose(string str)
    {
        GameObject contorl = m_controlList.FirstOrDefault(a => a.name.Equals(str));
        if (contorl != null)
        {
            restorModal(contorl);
        }
    }

    /// <summary>
    /// These forward Update's input to the active control and do nothing when there is none.
    /// </summary>
    private void callKeyUpdate()
    {
        if (avtiveGameObject)
            avtiveGameObject.GetComponent<ControlBase>().OnKeyUpdate();
    }

    private void callRightClick()
    {
        if (avtiveGameObject)
            avtiveGameObject.GetComponent<ControlBase>().OnRightClick();
    }

    private void callClick()
    {
        if (avtiveGameObject)
            avtiveGameObject.GetComponent<ControlBase>().OnClick();
    }

    /// <summary>
    /// Returns null when no modal is active.
    /// </summary>
    public ControlBase GetAvtiveControl()
    {
        if (avtiveGameObject == null) return null;
        return avtiveGameObject.GetComponent<ControlBase>();
    }

    public void CallUpdateDrawEvent()
    {
        ControlBase control = GetAvtiveControl();
        if (control != null)
        {
            control.CallUpdateDrawEvent();
        }
    }

    public static void CheckPause()
    {
        CheckPause(string.Empty);
    }
    public static void CheckPause(string s)
    {
    }
}
