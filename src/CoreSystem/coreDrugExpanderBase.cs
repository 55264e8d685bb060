/*
 * Lets a UI element be dragged with the left pointer button and dropped, moving a separate target
 * object after the pointer. OnBeginDrag first checks the wrapped Selectable and the enable flag.
 * It then records the target's start anchored position and the press offset, stops the target from
 * blocking raycasts, and reparents the target under the object named by the static DrugPlane.
 * OnDrag moves the target each frame within fixed bounds. OnEndDrag records the object under the
 * pointer, calls the end listeners, and then puts back the parent (when DrugPlane is set), the
 * position and raycast blocking. The phases share the static coreExpanderEventBase.selectTarget:
 * begin sets it, OnDrag requires it non-null, and end reads and clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CoreSystem
{
    /// <summary>
    /// ドラッグ＆ドロップ機能追加拡張クラス.
	/// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class coreDrugExpanderBase<T, X> : UIBehaviour,
        IBeginDragHandler, IDragHandler, IEndDragHandler where T : coreExpanderBase<X> where X : Selectable
    {

        /// <summary>
        /// 基礎ボタン(IPointerClickHandler)派生型参照
        /// </summary>
        [SerializeField]
        protected T m_ButtonTarget;

        /// <summary>
        /// ボタンインデックス
        /// </summary>
        public int ButtonIndex;

        /// <summary>
        /// 基礎ボタン参照
        /// </summary>
        public T ButtonTarget
        {
            // The coreExpanderBase component this drag wraps. Its own ButtonTarget, a Selectable
            // of type X, supplies the interactable check in every drag phase.
            get { return m_ButtonTarget; }
        }

        /// <summary>
        /// ドラッグ＆ドロップしたい対象のゲームオブジェクト
        /// </summary>
        [SerializeField]
        protected GameObject m_dragTarget;

        /// <summary>
        /// ドラッグ＆ドロップしたい対象のゲームオブジェクト
        /// </summary>
        public GameObject dragTarget
        {
            // The object that actually moves. It must carry a RectTransform and a CanvasGroup,
            // because the drag methods fetch both with GetComponent and use them without a null
            // check.
            get { return m_dragTarget; }
            set { m_dragTarget = value; }
        }

        /// <summary>
        /// 基準位置.
        /// </summary>
        protected Vector2 m_startPos;

        /// <summary>
        /// 基準位置.
        /// </summary>
        protected Vector2 m_ancPos;

        /// <summary>
        /// ポインター位置.
        /// </summary>
        protected Vector2 m_pointer;

        /// <summary>
        /// ロック用タイプ
        /// </summary>
        public enum LockType
        {
            /// <summary>
            /// With none, both axes follow the pointer. With vertical, OnDrag updates only the y
            /// coordinate; with horizontal, only the x coordinate. The other axis stays at the
            /// target's current position.
            /// </summary>
            none,
            vertical,
            horizontal
        }

        /// <summary>
        /// 位置制限
        /// </summary>
        [SerializeField]
        protected LockType m_dragLockType = LockType.none;

        /// <summary>
        /// 位置制限
        /// </summary>
        public LockType dragLockType
        {
            get { return m_dragLockType; }
            set { m_dragLockType = value; }
        }


        /// <summary>
        /// ドラッグ＆ドロップの有効化
        /// </summary>
        [SerializeField]
        protected bool m_enableDrag = false;

        /// <summary>
        /// ドラッグ＆ドロップの有効化
        /// </summary>
        public bool enableDrag
        {
            // Read in all three drag phases. While it is off, OnDrag and OnEndDrag skip all their
            // work, including the restore steps.
            get { return m_enableDrag; }
            set { m_enableDrag = value; }
        }

        /// <summary>
        /// 戻るかどうか
        /// </summary>
        [SerializeField]
        private bool m_retrunPos = true;

        /// <summary>
        /// 戻るかどうか
        /// </summary>
        public bool retrunPos
        {
            // When true, OnEndDrag puts the target back at the anchored position recorded in
            // OnBeginDrag. When false, it sets the anchored position to (0,0) in whatever parent
            // the target has after the end listeners ran.
            get { return m_retrunPos; }
            set { m_retrunPos = value; }
        }
        
        /// <summary>
        /// ドラッグ＆ドロップ開始時、＆対象ゲームオブジェクト
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnBeginDrag = new coreButtonEvent();

        /// <summary>
        /// ドラッグ＆ドロップ中の処理、＆対象ゲームオブジェクト
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnDrag = new coreButtonEvent();

        /// <summary>
        /// ドラッグ＆ドロップ終了時、＆対象ゲームオブジェクト
        /// </summary>
        [SerializeField]
        protected coreButtonEvent m_OnEndDrag = new coreButtonEvent();
        
        /// <summary>
        /// ドラッグ中に親とするオブジェクトの名前
        /// </summary>
        public static string DrugPlane;

        /// <summary>
        /// ドラッグ前の親オブジェクト
        /// </summary>
        protected Transform m_DrugPlaneBack;


        /// <summary>
        /// 中央配置するかどうか
        /// </summary>
        public bool centerPos
        {
            // When true, OnDrag puts the target's position exactly at the pointer and ignores the
            // press offset kept in m_pointer.
            get { return m_CenterPos; }
            set
            {
                m_CenterPos = value;
            }
        }



        /// <summary>
        /// 中央配置するかどうか
        /// </summary>
        [SerializeField]
        private bool m_CenterPos;


        /// <summary>
        /// ドラッグトリガー開始追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddBeginDrag(UnityAction<coreButtonEventData> ev)
        {
            // Adds the listener to the current event object. A later SetBeginDrag replaces that
            // object, so listeners added here before that call are no longer invoked.
            m_OnBeginDrag.AddListener(ev);
        }

        /// <summary>
        /// ドラッグトリガー開始削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveBeginDrag(UnityAction<coreButtonEventData> ev)
        {
            m_OnBeginDrag.RemoveListener(ev);
        }

        /// <summary>
        /// ドラッグトリガー開始上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetBeginDrag(coreButtonEvent ev)
        {
            // Replaces the event object itself rather than its listeners, so every listener added
            // through AddBeginDrag is dropped.
            m_OnBeginDrag = ev;
        }

        /// <summary>
        /// ドラッグ中トリガー追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddDrag(UnityAction<coreButtonEventData> ev)
        {
            m_OnDrag.AddListener(ev);
        }

        /// <summary>
        /// ドラッグ中トリガー削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveDrag(UnityAction<coreButtonEventData> ev)
        {
            m_OnDrag.RemoveListener(ev);
        }

        /// <summary>
        /// ドラッグ中トリガー上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetDrag(coreButtonEvent ev)
        {
            // Same replacement rule as SetBeginDrag: listeners added through AddDrag are dropped.
            m_OnDrag = ev;
        }

        /// <summary>
        /// ドラッグ終了トリガー追加
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void AddEndDrag(UnityAction<coreButtonEventData> ev)
        {
            m_OnEndDrag.AddListener(ev);
        }

        /// <summary>
        /// ドラッグ終了トリガー削除
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void RemoveEndDrag(UnityAction<coreButtonEventData> ev)
        {
            m_OnEndDrag.RemoveListener(ev);
        }

        /// <summary>
        /// ドラッグ終了トリガー上書き
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void SetEndDrag(coreButtonEvent ev)
        {
            // Same replacement rule as SetBeginDrag: listeners added through AddEndDrag are
            // dropped.
            m_OnEndDrag = ev;
        }


        /// <summary>
        /// ドラッグ＆ドロップ開始時に呼ばれる処理
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnBeginDrag(PointerEventData eventData)
        {

            //カスタム判定
            if (eventData.button != PointerEventData.InputButton.Left)
                return;

            //無効な場合は実行しない
            if (!m_ButtonTarget.ButtonTarget.IsActive()) return;

            //ボタンが反応可能で、ドラッグ＆ドロップが＆対象のゲームオブジェクトが有効になっている場合
            if (m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag && m_dragTarget.activeSelf)
            {

                //イベントドラッグ対象を保持
                coreExpanderEventBase.selectTarget = this.gameObject;

                // Start anchored position, restored by OnEndDrag when retrunPos is true.
                m_startPos = m_dragTarget.GetComponent<RectTransform>().anchoredPosition;
                // Offset from the target's position to the press point, which lets OnDrag keep the
                // grabbed spot under the pointer. Example: pressing at (300,200) on a target at
                // (280,190) stores (20,10).
                m_pointer.x = eventData.pressPosition.x - (m_dragTarget.transform.position.x);
                m_pointer.y = eventData.pressPosition.y - (m_dragTarget.transform.position.y);

                //＆対象のゲームオブジェクトのRaycastTargetを無効化
                m_dragTarget.GetComponent<CanvasGroup>().blocksRaycasts = false;

                //↑のオブジェクトをRectTransform(サイズやアンカーを保持するコンポーネント)として取得
                RectTransform anc = m_dragTarget.GetComponent<RectTransform>();

                //元の親オブジェクトを一時退避
                m_DrugPlaneBack = m_dragTarget.transform.parent;

                //指定した親のオブジェクトを基にしてサイズ固定
                GameObject plane = GameObject.Find(DrugPlane);

                // The previous parent is saved above even when no reparenting happens. When Find
                // returns no object, the target keeps its parent and only its sibling index is set
                // to 99.
                if(plane != null) {
                    m_dragTarget.transform.SetParent(plane.transform);
                } else {
                    //親のオブジェクトの一番下に持ってくる
                    m_dragTarget.transform.SetSiblingIndex(99);
                }

                //イベント実行
                m_OnBeginDrag.Invoke(new coreButtonEventData(this.gameObject, null, eventData, ButtonIndex));

            }
        }

        /// <summary>
        /// ドラッグ＆ドロップ終了時に呼ばれる処理
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnEndDrag(PointerEventData eventData)
        {
            
            //カスタム判定
            if (eventData.button != PointerEventData.InputButton.Left) return;
            
            //無効な場合は実行しない
            if (!m_ButtonTarget.IsActive()) return;
            
            //ボタンが反応可能で、ドラッグ＆ドロップが有効になっている場合
            if (m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag)
            {
                //イベントドラッグ対象が有効な場合
                if (coreExpanderEventBase.selectTarget != null)
                {
                    // OnBeginDrag turned off the target's raycast blocking, so this hit is the
                    // object under the pointer rather than the dragged target. It may be null when
                    // nothing is hit. It is stored in the shared selectTargetDrop and passed to
                    // the end listeners.
                    coreExpanderEventBase.selectTargetDrop = eventData.pointerCurrentRaycast.gameObject;
                    //元の親オブジェクトに戻す
                    if(!string.IsNullOrEmpty(DrugPlane))
                        m_dragTarget.transform.SetParent(m_DrugPlaneBack);

                    //終了時のイベント実行
                    m_OnEndDrag.Invoke(new coreButtonEventData(coreExpanderEventBase.selectTarget, coreExpanderEventBase.selectTargetDrop, eventData, ButtonIndex));
                  

                    //有効オブジェクトを戻す
                    if (m_retrunPos)
                    {
                        // The parent is restored before the listeners run only when DrugPlane is
                        // non-empty. The position reset comes after the listeners, so they still
                        // see the target where it was dropped and may reparent it first.
                        m_dragTarget.GetComponent<RectTransform>().anchoredPosition = m_startPos;
                    }
                    else
                    {
                        // Zero is the target's anchor point in its current parent. This matters
                        // when an end listener has moved the target to another parent.
                        m_dragTarget.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                    }

                    // Clearing the shared field ends the drag. Later OnDrag calls skip their work,
                    // and the next OnEndDrag skips the drop and restore block.
                    coreExpanderEventBase.selectTarget = null;

                }

                // This runs even when selectTarget was already null. It sets blocksRaycasts on
                // m_dragTarget's CanvasGroup, where OnBeginDrag cleared it.
                m_dragTarget.GetComponent<CanvasGroup>().blocksRaycasts = true;

                //トリガーシステム付属
                if (EventSystem.current != null)
                {
                    // Clears the EventSystem selection and the sprite override on the button
                    // image, so no forced sprite stays on the button after the drop. This is
                    // skipped when no EventSystem is current.
                    EventSystem.current.SetSelectedGameObject(null);
                    m_ButtonTarget.ButtonTarget.image.overrideSprite = null;
                }


            }
            
        }

        /// <summary>
        /// ドラッグ中に呼ばれる処理
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnDrag(PointerEventData eventData)
        {

            //カスタム判定
            if (eventData.button != PointerEventData.InputButton.Left || !m_ButtonTarget.IsActive()) return;
            

            //ボタンが反応可能で、ドラッグ＆ドロップが＆対象のゲームオブジェクトが有効になっている場合
            if (m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag && coreExpanderEventBase.selectTarget != null)
            {


                //初期値保持
                float px = m_dragTarget.transform.position.x;
                // px and py start at the target's current position, so an axis that the lock type
                // leaves alone keeps its value.
                float py = m_dragTarget.transform.position.y;

                //ドラッグ対象のロック処理
                //もしもロックされたタイプの場合は、マウスの位置を表示用のウィンドウが移動されないように補正
                switch (dragLockType)
                {
                    // Example without centerPos: the pointer at (500,400) with a stored offset of
                    // (20,10) moves the target to (480,390).
                    case LockType.none:
                        if (m_CenterPos)
                        {
                            px = eventData.position.x;
                            py = eventData.position.y;
                        }
                        else
                        {
                            //押した位置からの補正をカット
                            px = eventData.position.x - m_pointer.x;
                            py = eventData.position.y - m_pointer.y;
                        }

                        break;
                    // Only y follows the pointer here; x keeps the target's current value.
                    case LockType.vertical:

                        if (m_CenterPos)
                        {
                            py = eventData.position.y;
                        }
                        else
                        {
                            //押した位置からの補正をカット
                            py = eventData.position.y - m_pointer.y;
                        }

                        break;
                    // Only x follows the pointer here; y keeps the target's current value.
                    case LockType.horizontal:
                        if (m_CenterPos)
                        {
                            px = eventData.position.x;
                        }
                        else
                        {
                            //押した位置からの補正をカット
                            px = eventData.position.x - m_pointer.x;
                        }

                        break;


                    default:
                        break;
                }

                //制限値処理
                if (px < 0) px = 0;
                // Clamps x to 0..1280 and y to 0..720. Example: a computed (1300,-5) becomes
                // (1280,0).
                if (px > 1280) px = 1280;
                if (py < 0) py = 0;
                if (py > 720) py = 720;

                //ドラッグ対象の位置設定
                m_dragTarget.transform.position = new Vector2(px, py);

                //ドラッグ中に最前面オブジェクトを取得する
                GameObject tar = eventData.pointerCurrentRaycast.gameObject;

                //ドラッグ中イベント実行
                m_OnDrag.Invoke(new coreButtonEventData(this.gameObject, tar, eventData, ButtonIndex));

            }
        }

        //リスト処理
		public static GameObject GetDropGameObject(List<GameObject> obj, GameObject tar) {
            // Returns the first list element equal to tar, or null when no element matches.
            return obj.FirstOrDefault(a => a.Equals(tar));
        }

		/// <summary>
		/// Copies the array into a list and returns the list overload's result.
		/// </summary>
		public static GameObject GetDropGameObject(GameObject[] obj, GameObject tar) {
            return GetDropGameObject(new List<GameObject>(obj), tar);
        }

		/// <summary>
		/// Returns obj when it equals tar and null otherwise, so a single candidate is tested the
		/// same way as a list.
		/// </summary>
		public static GameObject GetDropGameObject(GameObject obj, GameObject tar) {
            if(obj.Equals(tar)) return obj;
            return null;
        }


		/// <summary>
		/// Like the list overload above, but compares each element with the event data's
		/// selectTargetDrop.
		/// </summary>
		public static GameObject GetDropGameObject(List<GameObject> obj, coreButtonEventData ev) {
			return obj.FirstOrDefault(a => a.Equals(ev.selectTargetDrop));
        }

		/// <summary>
		/// Single-object form of the overload above: returns obj when it equals ev.selectTargetDrop
		/// and null otherwise.
		/// </summary>
		public static GameObject GetDropGameObject(GameObject obj, coreButtonEventData ev) {
			if (obj.Equals(ev.selectTargetDrop)) return obj;
			return null;
		}

    }
}
