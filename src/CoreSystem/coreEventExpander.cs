/*
 * Raises extra coreButtonEvent callbacks, tagged with buttonIndex, when this object is clicked,
 * hovered, left, selected or deselected. It checks no enable or interactable state first. Clicks
 * and selections are also forwarded to the m_Throw object: each one starts a coroutine that waits
 * for the end of the frame and then runs the matching ExecuteEvents handler on m_Throw. Hover,
 * exit and deselect are not forwarded.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace CoreSystem
{
    /// <summary>
    /// イベント追加拡張クラス.
	/// </summary>
    [AddComponentMenu("Core/Expander/coreEventExpander")]
    [DisallowMultipleComponent]
    public class coreEventExpander : MonoBehaviour,
        IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler ,ISelectHandler,  IDeselectHandler 
    {

        /// <summary>
        /// Passed as the index in every coreButtonEventData this component raises.
        /// </summary>
        public int buttonIndex = 0;
        
        /// <summary>
        /// クリック時の追加イベント
        /// </summary>
        [SerializeField]
        coreButtonEvent m_OnClick = new coreButtonEvent();

        /// <summary>
        /// 参照付きポインタが上に乗った時の追加イベント
        /// </summary>
        [SerializeField]
        coreButtonEvent m_OnEnter = new coreButtonEvent();

        /// <summary>
        /// 参照付きポインタが上から離れた時の追加イベント
        /// </summary>
        [SerializeField]
        coreButtonEvent m_OnExit = new coreButtonEvent();

		/// <summary>
		/// アクティブになった時の追加イベント
		/// </summary>
		[SerializeField]
		coreButtonEvent m_OnSelect = new coreButtonEvent();
        
		/// <summary>
		/// 非アクティブになった時の追加イベント
		/// </summary>
		[SerializeField]
		coreButtonEvent m_OnDeselect = new coreButtonEvent();

        /// <summary>
        /// イベント転送先
        /// </summary>
        [SerializeField]
        private GameObject m_Throw = null;

        void Update() {

        }

        /// <summary>
        /// 参照付きのポインタクリック
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerClick(PointerEventData eventData) {
            m_OnClick.Invoke(new coreButtonEventData(this.gameObject, null, eventData, buttonIndex));
            // The forwarded click runs at the end of the current frame, after this component's own
            // listeners, and reuses the same PointerEventData. StartCoroutine needs this
            // component's GameObject to be active.
            StartCoroutine(ThrowEventInvoke(m_Throw, eventData, ExecuteEvents.pointerClickHandler));
        }

        /// <summary>
        /// 参照付きポインタが要素の上に乗った時
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerEnter(PointerEventData eventData) {
            m_OnEnter.Invoke(new coreButtonEventData(this.gameObject,null, eventData, buttonIndex));
        }

        /// <summary>
        /// 参照付きポインタが要素から離れたとき
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerExit(PointerEventData eventData) {
            m_OnExit.Invoke(new coreButtonEventData(this.gameObject,null, eventData, buttonIndex));
        }

        /// <summary>
        /// ボタンがアクティブになった時
        /// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnSelect(BaseEventData eventData) {
			m_OnSelect.Invoke(new coreButtonEventData(this.gameObject,null, null, buttonIndex));
            // Select events carry no PointerEventData, so both the local listeners and the
            // forwarded select handler receive null event data.
            StartCoroutine(ThrowEventInvoke(m_Throw, null, ExecuteEvents.selectHandler));

        }

        /// <summary>
        /// ボタンが非アクティブになった時
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnDeselect(BaseEventData eventData) {
			m_OnDeselect.Invoke(new coreButtonEventData(this.gameObject,null, null, buttonIndex));
        }


        /// <summary>
        /// IEventSystemHandlerインターフェースの疑似オーバーライド
        /// </summary>
        /// <returns>The event invoke.</returns>
        /// <param name="g">イベント転送先</param>
        /// <param name="p">ポインタイベントデータ</param>
        /// <param name="f">EventFunction.</param>
        /// <typeparam name="T">ハンドラの型</typeparam>
        public IEnumerator ThrowEventInvoke<T>(GameObject g,  PointerEventData p, ExecuteEvents.EventFunction<T> f)
         where T : IEventSystemHandler {
            // Resumes once the frame has finished rendering, so m_Throw's handler runs after the
            // event dispatch that triggered it rather than inside it.
            yield return new WaitForEndOfFrame();
            ExecuteEvents.Execute(g, p, f);
        }

    }
}
