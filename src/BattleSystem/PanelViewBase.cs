/*
 * Base for HUD panels. A subclass attaches to a HUD with SetCamera, places itself with OnConvert
 * or FixedCoordinate, and calls OnClose when done. Update then destroys the panel's GameObject on
 * its next run. Awake looks up BV once from the object named CanvasUi, which must exist and carry
 * a BattleView.
 */
using UnityEngine;

namespace BattleSystem
{
    public abstract class PanelViewBase : MonoBehaviour
    {
        Camera _viweCamera;
        GameObject _HUD;

        protected BattleView BV;

        protected bool isDestroy
        {
            get { return _isDestroy; }
            private set { _isDestroy = value; }
        }
        protected bool isShow
        {
            get { return _isShow; }
            private set { _isShow = value; }
        }

        private bool _isShow;
        private bool _isDestroy;

        private void Awake()
        {
            isDestroy = false;
            isShow = false;

            BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();
        }

        protected void SetCamera(Camera c, GameObject obj)
        {
            _viweCamera = c;
            _HUD = obj;
            // Reparents the panel under the HUD, whose RectTransform OnConvert uses to size the
            // mapping.
            transform.SetParent(_HUD.transform);
        }

        /// <summary>
        /// SetCamera must run first. The target's viewport point is mapped into the HUD's
        /// centre-origin space: x 0.75 on a HUD 1920 wide gives 0.75*1920 - 960 = 480, plus
        /// offset.x.
        /// </summary>
        protected void OnConvert(Transform target, Vector2 offset)
        {
            Vector2 reticlePos = _viweCamera.WorldToViewportPoint(target.position);
            RectTransform rect = _HUD.GetComponent<RectTransform>();

            Vector2 moveto = new Vector2((reticlePos.x * rect.sizeDelta.x) - (rect.sizeDelta.x * 0.5f) + offset.x,
                                         (reticlePos.y * rect.sizeDelta.y) - (rect.sizeDelta.y * 0.5f) + offset.y);
            GetComponent<RectTransform>().anchoredPosition = moveto;
        }

        protected void FixedCoordinate(int side)
        {
            // side 0 puts the panel at x 160 and any other side at x -160, always at y -85.
            int offset = side != 0 ? -160 : 160;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(offset, -85f);
        }

        protected void OnView()
        {
            isShow = true;
        }

        protected void OnDelete(int count)
        {
        }

        protected void OnClose()
        {
            isShow = false;
            isDestroy = true;
        }

        /// <summary>
        /// Called from Update every frame. Once OnClose has set isDestroy, this clears the flag and
        /// destroys the GameObject.
        /// </summary>
        private void OnDestroy()
        {
            if (isDestroy)
            {
                isDestroy = false;
                Destroy(gameObject);
            }
        }

        private void Update()
        {
            OnDestroy();
        }
    }
}
