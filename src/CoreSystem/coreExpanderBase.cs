/*
 * Wraps a Selectable of type T and turns its pointer, submit, select and deselect events into
 * coreButtonEvent callbacks that carry this object and buttonIndex. Click, enter and exit pass
 * only when the Selectable is active and interactable, their own enable flag is on and
 * enabledEvent is true. Select and submit check only enabledEvent, and deselect always fires.
 * Matching AudioClips play through m_SoundTarget, which Awake takes from SoundManager5.Instance. A
 * submit with no listeners becomes a left-button click, double-tap mode makes a first touch tap
 * only arm the object, and OnSelect keeps the shared selectTarget and backupSelectTarget current.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace CoreSystem
{
    /// <summary>
    /// オーバーライド&ライブ拡張クラス
	/// </summary>
	public class coreExpanderBase<T> : coreExpanderEventBase,
        IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler,ISubmitHandler, ISelectHandler,  IDeselectHandler ,
        ICallButtonEvent where T : Selectable {

        /// <summary>
        /// ボタン基礎イベント参照
        /// </summary>
        [SerializeField]
        protected T m_ButtonTarget;

        /// <summary>
        /// クリック時の追加イベント
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnClick = new coreButtonEvent();

        /// <summary>
        /// 参照付きポインタが上に乗った時の追加イベント
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnEnter = new coreButtonEvent();

        /// <summary>
        /// 参照付きポインタが上から離れた時の追加イベント
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnExit = new coreButtonEvent();

		/// <summary>
		/// アクティブになった時の追加イベント
		/// </summary>
		[SerializeField]
		protected coreButtonEvent m_OnSelect = new coreButtonEvent();
        
		/// <summary>
		/// 非アクティブになった時の追加イベント
		/// </summary>
		[SerializeField]
		protected coreButtonEvent m_OnDeselect = new coreButtonEvent();

        /// <summary>
		/// ボタンのSubmit
		/// </summary>
		[SerializeField]
        protected coreButtonEvent m_OnSubmit = new coreButtonEvent();

        /// <summary>
        /// 実行時に追加されたSubmitリスナー数
        /// </summary>
        private int m_RuntimeSubmitCount = 0;

        /// <summary>
		/// クリック時のサウンド
		/// </summary>
        [SerializeField]
        protected AudioClip m_OnClickSound = null;

        /// <summary>
		/// 参照付きポインタが上に乗った時のサウンド
		/// </summary>
        [SerializeField]
        protected AudioClip m_OnEnterSound = null;

        /// <summary>
		/// 参照付きポインタが上から離れた時のサウンド
		/// </summary>
        [SerializeField]
        protected AudioClip m_OnExitSound = null;

        /// <summary>
		/// アクティブになった時のサウンド
		/// </summary>
		[SerializeField]
        protected AudioClip m_OnSelectSound = null;

        /// <summary>
        /// 基礎ボタン参照
        /// </summary>
        public T ButtonTarget
        {
            get { return m_ButtonTarget; }
        }

        /// <summary>
		/// クリック時のサウンド
		/// </summary>
		public AudioClip OnClickSound
        {
            // Playback needs both a clip and m_SoundTarget, so assigning null silences clicks.
            get { return m_OnClickSound; }
            set { m_OnClickSound = value; }
        }

        /// <summary>
		/// 参照付きポインタが上に乗った時のサウンド
		/// </summary>
		public AudioClip OnEnterSound
        {
            get { return m_OnEnterSound; }
            set { m_OnEnterSound = value; }
        }

        /// <summary>
		/// 参照付きポインタが上から離れた時のサウンド
		/// </summary>
		public AudioClip OnExitSound
        {
            get { return m_OnExitSound; }
            set { m_OnExitSound = value; }
        }

        /// <summary>
		/// アクティブになった時のサウンド
		/// </summary>
		public AudioClip OnSelectSound
        {
            get { return m_OnSelectSound; }
            set { m_OnSelectSound = value; }
        }

        /// <summary>
		/// クリックは行われるかどうか
		/// </summary>
		[SerializeField]
        protected bool m_enableClick = false;

        /// <summary>
		/// クリック時の動作の有効状態
		/// </summary>
		public bool enableClick
        {
            // Gates OnPointerClick, and so also a submit that falls back to a click. It defaults
            // to false, but ResetControlComponents turns it on.
            get { return m_enableClick; }
            set { m_enableClick = value; }
        }

        /// <summary>
		/// 参照付きポインタが上に乗った時の動作の有効状態
		/// </summary>
		[SerializeField]
        protected bool m_enableEnter = false;

        /// <summary>
		/// 参照付きポインタが上に乗った時の動作の有効状態
		/// </summary>
		public bool enableEnter
        {
            // Gates the enter sound, the enter listeners and the helper display. The selection
            // change in OnPointerEnter happens regardless of this flag.
            get { return m_enableEnter; }
            set { m_enableEnter = value; }
        }

        /// <summary>
		/// 参照付きポインタが上から離れた時の動作の有効状態
		/// </summary>
		[SerializeField]
        protected bool m_enableExit = false;

        /// <summary>
		/// 参照付きポインタが上から離れた時の動作の有効状態
		/// </summary>
		public bool enableExit
        {
            // While this is off, OnPointerExit does nothing, so a helper shown on enter is not
            // hidden there.
            get { return m_enableExit; }
            set { m_enableExit = value; }
        }

        /// <summary>
        /// アクティブになった時の動作の有効状態
        /// </summary>
        [SerializeField]
        protected bool m_enableSelect = false;

        /// <summary>
        /// アクティブになった時の動作の有効状態
        /// </summary>
        public bool enableSelect
        {
            get { return m_enableSelect; }
            set { m_enableSelect = value; }
        }

        /// <summary>
        /// 決定時の動作の有効状態
        /// </summary>
        [SerializeField]
        protected bool m_enableSubmit = false;

        /// <summary>
        /// 決定時の動作の有効状態
        /// </summary>
        public bool enableSubmit
        {
            get { return m_enableSubmit; }
            set { m_enableSubmit = value; }
        }

        /// <summary>
        /// 2重連打のロック
        /// </summary>
        public bool ClickLock;

        /// <summary>
        /// ダブルタップで実行
        /// </summary>
        [SerializeField]
        protected bool m_DoubleTap = false;
        /// <summary>
        /// Static, so one value is shared by every instance of the same closed generic type, for
        /// example all coreExpanderBase&lt;Button&gt;. It holds the object that received the last
        /// first tap in double-tap mode.
        /// </summary>
        public static GameObject m_DoubleTapTarget;

        /// <summary>
        /// ポインタストック冗長
        /// </summary>
        protected int m_pointerId;

        /// <summary>
        /// ボタンのオーバーライド
        /// </summary>
        public bool ButtonEnabled
        {
            get { return enabled; }
            set
            {
                // Keeps this component and the Selectable enabled together. The getter reports
                // only this component's flag.
                enabled = value;
                m_ButtonTarget.enabled = enabled;
            }
        }

       /// <summary>
		/// 演算可能なのかどうか
		/// </summary>
		public bool interactable
        {
            // Proxies the Selectable's interactable flag, which IsButtonInactive reads for click,
            // enter and exit.
            get { return m_ButtonTarget.interactable; }
            set { m_ButtonTarget.interactable = value; }
        }

        /// <summary>
        /// ボタンが無効または反応不可能な場合にtrue
        /// </summary>
        private bool IsButtonInactive
        {
            // True when the Selectable is inactive or not interactable. Click, enter and exit skip
            // their work when it is true.
            get { return !m_ButtonTarget.IsActive() || !m_ButtonTarget.IsInteractable(); }
        }


        //その他関数軍

        /// <summary>
        /// クリックトリガー追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddClick(UnityAction<coreButtonEventData> ev) {
            m_OnClick.AddListener(ev);
        }

        /// <summary>
        /// クリックトリガー置き換え
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetClick(UnityAction<coreButtonEventData> ev)
        {
            // RemoveAllListeners clears only listeners added at runtime, so listeners set in the
            // inspector remain alongside the new one.
            m_OnClick.RemoveAllListeners();
            m_OnClick.AddListener(ev);
        }

        /// <summary>
        /// クリックトリガー上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetClick(coreButtonEvent ev) {
            // Replaces the whole event object: its persistent and runtime listeners are dropped,
            // and those of ev are used instead.
            m_OnClick = ev;
        }

        /// <summary>
        /// クリックトリガー削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveClick(UnityAction<coreButtonEventData> ev) {
            m_OnClick.RemoveListener(ev);
        }

        /// <summary>
        /// クリックトリガー現在の状態を取得
        /// </summary>
        /// <returns>The click.</returns>
        public coreButtonEvent GetClick() {
            // Returns the live event object, so listeners added to the result take effect at once.
            return m_OnClick;
        }

        /// <summary>
        /// クリックトリガーリセット
        /// </summary>
        public void ResetClick() {
            // A fresh event has no listeners of either kind, so a passing click then only plays
            // its sound.
            m_OnClick = new coreButtonEvent();
        }

        /// <summary>
        /// エンタートリガー追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddEnter(UnityAction<coreButtonEventData> ev) {
            m_OnEnter.AddListener(ev);
        }

        /// <summary>
        /// エンタートリガー削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveEnter(UnityAction<coreButtonEventData> ev) {
            m_OnEnter.RemoveListener(ev);
        }

        /// <summary>
        /// エンタートリガー上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetEnter(coreButtonEvent ev) {
            m_OnEnter = ev;
        }

        /// <summary>
        /// エンタートリガーリセット
        /// </summary>
        public void ResetEnter() {
            m_OnEnter = new coreButtonEvent();
        }
        /// <summary>
        /// エグジットトリガー追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddExit(UnityAction<coreButtonEventData> ev) {
            m_OnExit.AddListener(ev);
        }

        /// <summary>
        /// エグジットトリガー削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveExit(UnityAction<coreButtonEventData> ev) {
            m_OnExit.RemoveListener(ev);
        }

        /// <summary>
        /// エグジットトリガー上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetExit(coreButtonEvent ev) {
            m_OnExit = ev;
        }

        /// <summary>
        /// エグジットトリガーリセット
        /// </summary>
        public void ResetExit() {
            m_OnExit = new coreButtonEvent();
        }

        /// <summary>
		/// セレクトトリガー追加
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void AddOnSelect(UnityAction<coreButtonEventData> ev)
        {
            m_OnSelect.AddListener(ev);
        }

        /// <summary>
        /// セレクトトリガー置き換え
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetOnSelect(UnityAction<coreButtonEventData> ev)
        {
            // Same rule as SetClick: persistent listeners survive and only runtime ones are
            // replaced.
            m_OnSelect.RemoveAllListeners();
            m_OnSelect.AddListener(ev);
        }

        /// <summary>
		/// セレクトトリガー上書き
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void SetOnSelect(coreButtonEvent ev)
        {
            m_OnSelect = ev;
        }

        /// <summary>
		/// セレクトトリガー削除
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void RemoveOnSelect(UnityAction<coreButtonEventData> ev)
        {
            m_OnSelect.RemoveListener(ev);
        }

        /// <summary>
		/// セレクトートリガーリセット
		/// </summary>
		public void ResetSelect()
        {
            m_OnSelect = new coreButtonEvent();
        }

        /// <summary>
		/// セレクトトリガー現在の状態を取得
		/// </summary>
		/// <returns>The select.</returns>
		public coreButtonEvent GetOnSelect()
        {
            return m_OnSelect;
        }

        /// <summary>
		/// サブミットトリガー追加
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void AddOnSubmit(UnityAction<coreButtonEventData> ev) {
            m_OnSubmit.AddListener(ev);
            // Counted because GetPersistentEventCount, used in OnSubmit, sees only inspector-set
            // listeners and not ones added with AddListener.
            m_RuntimeSubmitCount++;
        }

        /// <summary>
        /// サブミットトリガー置き換え
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetOnSubmit(UnityAction<coreButtonEventData> ev)
        {
            m_OnSubmit.RemoveAllListeners();
            m_OnSubmit.AddListener(ev);
            // RemoveAllListeners left only persistent listeners, so exactly one runtime listener
            // remains.
            m_RuntimeSubmitCount = 1;
        }

        /// <summary>
		/// サブミットトリガー上書き
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void SetOnSubmit(coreButtonEvent ev) {
            m_OnSubmit = ev;
            // Runtime listeners already on ev are not counted. OnSubmit invokes ev only if it has
            // persistent listeners or gets later AddOnSubmit calls; otherwise a submit falls back
            // to a click.
            m_RuntimeSubmitCount = 0;
        }

        /// <summary>
		/// サブミットトリガー削除
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void RemoveOnSubmit(UnityAction<coreButtonEventData> ev)
        {
            m_OnSubmit.RemoveListener(ev);
            // Decrements even when ev was not registered, but never below zero. Example: after one
            // AddOnSubmit and two RemoveOnSubmit calls, the count is 0.
            if (m_RuntimeSubmitCount > 0) m_RuntimeSubmitCount--;
        }

        
        /// <summary>
		/// サブミットトリガー現在の状態を取得
		/// </summary>
		/// <returns>The submit.</returns>
		public coreButtonEvent GetOnSubmit()
        {
            return m_OnSubmit;
        }

        /// <summary>
		/// コンポーネントコントロールリセット
		/// </summary>
		public virtual void ResetControlComponents()
        {
            //初期化
            m_enableClick = true;
            // Click is turned on while enter and exit are turned off. The select and submit flags
            // are left unchanged.
            m_enableEnter = false;
            m_enableExit = false;
        }

        /// <summary>
        /// コンポーネントコントロール
        /// </summary>
        public virtual void SetControlComponents()
        {
            // Uses the T on this same GameObject only when none was assigned in the inspector.
            // Many members here dereference m_ButtonTarget without a null check.
            if (m_ButtonTarget == null) m_ButtonTarget = this.GetComponent<T>();
        }

        protected override void Awake()
        {
            base.Awake();
            // Runs after base.Awake. Each sound call checks m_SoundTarget for null before playing.
            m_SoundTarget = SoundManager5.Instance;
        }

        void Update() {
        }

        /// <summary>
        /// 押した時の反応
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerClick(PointerEventData eventData) {

            // Double-tap mode applies only when CoreModalControl reports touch input. Example: a
            // tap on A stores A and returns; a second tap on A goes on to the click; a tap on B
            // then stores B and returns. The stored target is not cleared after a successful
            // click, so a third tap on A also clicks.
            if (m_DoubleTap && CoreModalControl.IsTouch)
            {
                CoreModalControl.SetTouch();

                if(m_DoubleTapTarget == null || m_DoubleTapTarget != this.gameObject)
                {
                    m_DoubleTapTarget = this.gameObject;
                    return;
                }
            }



            //カスタム反応
            if (CoreModalControl.IsTouch || eventData.button == PointerEventData.InputButton.Left)
            {

                //ボタンがアクティブの場合、かつクリックを有効化している場合
                if (!IsButtonInactive && m_enableClick && !eventData.dragging && enabledEvent)
                {
                    // The !dragging check keeps a release that ends a drag from counting as a
                    // click. With ClickLock set, setLock(false) runs before the sound and the
                    // listeners.
                    if (ClickLock) CoreModalControl.Instance.setLock(false);

                    //サウンドが設定されていれば
                    if (m_OnClickSound != null && m_SoundTarget != null)
                    {
                        m_SoundTarget.PlaySystem("bExp", m_OnClickSound);
                    }

                    //まずは基礎イベント実行
                    m_OnClick.Invoke(new coreButtonEventData(this.gameObject, null, eventData, buttonIndex));

                }
            }
        }

        /// <summary>
        /// ボタン決定したときの反応
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnSubmit(BaseEventData eventData)
        {

            if (enabledEvent)
            {
                // A new PointerEventData is not dragging. Setting the left button lets the click
                // path accept it even without touch input.
                PointerEventData pinEvent = new PointerEventData(EventSystem.current);
                pinEvent.button = PointerEventData.InputButton.Left;

                //イベント処理
                if (m_OnSubmit.GetPersistentEventCount() > 0 || m_RuntimeSubmitCount > 0)
                {
                    // Both counts are checked because GetPersistentEventCount ignores runtime
                    // listeners. When any listener exists, the submit goes only to m_OnSubmit and
                    // the click fallback is skipped.
                    m_OnSubmit.Invoke(new coreButtonEventData(this.gameObject, null, pinEvent, buttonIndex));
                    return;
                }

                // A submit with no submit listeners becomes a left-button click. That
                // click goes through the same enable, double-tap and sound checks as a real click.
                OnPointerClick(pinEvent);

            }

        }

        /// <summary>
        /// オブジェクトが参照され上から重なったときの反応
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public virtual void OnPointerEnter(PointerEventData eventData) {

            //シングルモードでない場合は選択状態にする
            if (!m_SingleMode)
            {
                // Unless m_SingleMode is set, hovering moves the modal selection to this object,
                // even when the button is inactive or the enter gate is off.
                CoreModalControl.Instance.SetSelect(this.gameObject);
            }

            // エンターが使われたならサウンド再生
            if (!IsButtonInactive && m_enableEnter && enabledEvent)
            {

                //サウンドが設定されていれば
                if (m_OnEnterSound != null && m_SoundTarget != null)
                {
                    m_SoundTarget.PlaySystem("bExp", m_OnEnterSound);
                }
                //まずは基礎イベント実行
                m_OnEnter.Invoke(new coreButtonEventData(this.gameObject, null, eventData, buttonIndex));

                // m_HelperTarget is optional. It is shown here and hidden in OnPointerExit only
                // when that call passes its own gates.
                if (m_HelperTarget != null)
                {
                    m_HelperTarget.SetActive(true);
                }
            }

        }

        /// <summary>
        /// オブジェクトが参照から上から離れたときの反応
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerExit(PointerEventData eventData) {
            // エグジットが使われたならサウンド再生
            if (!IsButtonInactive && m_enableExit && enabledEvent)
            {

                //サウンドが設定されていれば
                if (m_OnExitSound != null && m_SoundTarget != null)
                {
                    m_SoundTarget.PlaySystem("bExp", m_OnExitSound);
                }
                //まずは基礎イベント実行
                m_OnExit.Invoke(new coreButtonEventData(this.gameObject, null, eventData, buttonIndex));

                if (m_HelperTarget != null)
                {
                    m_HelperTarget.SetActive(false);
                }
            }
        }


        /// <summary>
        /// イメージのオーバーライドを外すような関数
        /// </summary>
        /// <param name="tr"></param>
        public static void buttonAllOverride(Transform tr)
        {
            //子のImageすべてのオーバーライドを外す
            foreach (Image im in tr.GetComponentsInChildren<Image>())
            {
                // GetComponentsInChildren without includeInactive also covers tr itself but skips
                // inactive children, so images under inactive objects keep their overrides.
                im.overrideSprite = null;
            }
        }

        /// <summary>
        /// ハイライトステートオーバーライドの回避
        /// </summary>
        public void SetButtonStateReset()
        {
            // Clears only the Selectable's own image; buttonAllOverride covers child images.
            m_ButtonTarget.image.overrideSprite = null;
        }

        /// <summary>
        /// ハイライトステートの差し替え無効化
        /// </summary>
        public void SetButtonDisable()
        {
            SetButtonDisable(SelectionState.Normal);
        }

        /// <summary>
        /// ハイライトステートの差し替え無効化
        /// </summary>
        /// <param name="st">St.</param>
        public void SetButtonDisable(SelectionState st)
        {
            SetButtonState(st);
            m_ButtonTarget.enabled = false;
        }

        /// <summary>
        /// ハイライトステートの差し替え有効化
        /// </summary>
        public void SetButtonEnable()
        {
            SetButtonState(SelectionState.Normal);
            m_ButtonTarget.enabled = true;
        }

        /// <summary>
        /// ハイライトステートの強制表示差し替え
        /// </summary>
        /// <param name="st">St.</param>
        public void SetButtonState(SelectionState st)
        {
            // Copies the matching sprite from the Selectable's SpriteState into the image
            // override, and Normal clears it. Any other state falls to default and leaves the
            // current override as it is. A null sprite in the SpriteState also clears the
            // override.
            switch (st)
            {
                case SelectionState.Normal:
                    m_ButtonTarget.image.overrideSprite = null;
                    break;
                case SelectionState.Highlighted:
                    m_ButtonTarget.image.overrideSprite = m_ButtonTarget.spriteState.highlightedSprite;
                    break;
                case SelectionState.Pressed:
                    m_ButtonTarget.image.overrideSprite = m_ButtonTarget.spriteState.pressedSprite;
                    break;

                case SelectionState.Disabled:
                    m_ButtonTarget.image.overrideSprite = m_ButtonTarget.spriteState.disabledSprite;
                    break;

                default:
                    break;

            }

        }

        /// <summary>
        /// Selected新しいボタンが現在選択されるときに呼び出されます。
        /// これを行うには、アクティブなカスタムモジュールが必要です。
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public virtual void OnSelect(BaseEventData eventData)
        {
            // Unlike click, select is gated only by enabledEvent, not by the Selectable's active
            // or interactable state.
            if (enabledEvent)
            {
                //サウンドが設定されていれば
                if (m_OnSelectSound != null && m_SoundTarget != null)
                {
                    m_SoundTarget.PlaySystem("bExp", m_OnSelectSound);
                }
                // Listeners get a fresh PointerEventData, not the incoming BaseEventData.
                m_OnSelect.Invoke(new coreButtonEventData(this.gameObject, null, new PointerEventData(EventSystem.current), buttonIndex));

                // Writes the same shared selectTarget that the drag expander reads to tell whether
                // a drag is under way.
                selectTarget = this.gameObject;

                //フォーカスが通常イベント＆有効になっている場合
                if (!Defocus && this.gameObject.activeSelf)
                {
                    // Example: selecting A (not Defocus) stores A. Selecting a Defocus object B
                    // afterwards calls SetSelect(A), which hands selection back to the last normal
                    // object. An inactive GameObject also takes the else branch.
                    backupSelectTarget = this.gameObject;
                }
                else {
                    CoreModalControl.Instance.SetSelect(backupSelectTarget);
                }

            }

        }

        /// <summary>
        /// Deselected選択されていた現在の選択オブジェクトが選択解除される直前に呼び出されます。
        /// これを行うには、アクティブなカスタムモジュールが必要です。
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public virtual void OnDeselect(BaseEventData eventData)
        {
            // Fires on every deselect, with no enabledEvent or state check.
            m_OnDeselect.Invoke(new coreButtonEventData(this.gameObject, null, new PointerEventData(EventSystem.current), buttonIndex));
        }


        public void OnPointerDown(PointerEventData eventData) {
        }

        /// <summary>
        /// イベント発行
        /// </summary>
        public void TriggerEvent() {
			// TriggerEvent and ExecuteClick make the same call.
			CoreModalControl.ExecuteEventClick(this.gameObject);
        }

        /// <summary>
        /// イベント発行
        /// </summary>
        public void ExecuteClick() {
			CoreModalControl.ExecuteEventClick(this.gameObject);
        }

        /// <summary>
        /// イベント発行
        /// </summary>
        public void ExecuteEnter() {
			CoreModalControl.ExecuteEventEnter(this.gameObject);
        }

        /// <summary>
        /// イベント発行
        /// </summary>
        public void EventSubmit() {
			CoreModalControl.ExecuteEventSubmit(this.gameObject);
        }



        /// <summary>
        /// Master switch read by click, submit, enter, exit and select. Deselect ignores it.
        /// </summary>
        public bool enabledEvent = true;

        /// <summary>
        /// このオブジェクト自体の色
        /// </summary>
        public void SetBaseColor(Color c)
        {
            m_ButtonTarget.targetGraphic.color = c;
        }

    }
}
