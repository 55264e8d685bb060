/*
 * When this element is selected, it shifts its parent block so that the element's world rectangle
 * fits inside the grandparent's rectangle, which scrolls it into view. Start caches both
 * ancestors, and until Start has run, SetScreenFoucas does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem;

namespace CoreSystem
{
	/// <summary>
	/// リストパネルスクロール
	/// </summary>
	[RequireComponent (typeof (RectTransform))]
	[DisallowMultipleComponent]
	[AddComponentMenu ("Core/Expander/coreListInnerExpander")]
	public class coreListInnerExpander : MonoBehaviour , ISelectHandler
	{
		private RectTransform _parent;
		private RectTransform _block;
		private RectTransform _target;

		// Use this for initialization
		void Start ()
		{
			_block = this.gameObject.transform.parent.GetComponent<RectTransform>();
			_parent = _block.transform.parent.GetComponent<RectTransform>();
			_target = this.GetComponent<RectTransform>();
		}

		// Update is called once per frame
		void Update ()
		{

		}

		public void OnSelect (BaseEventData eventData)
		{
			SetScreenFoucas();
		}

		public void SetScreenFoucas()
		{
			if(_block!=null && _parent!=null)
			{
				Vector3 [] c_corner = new Vector3 [4];
				GetComponent<RectTransform> ().GetWorldCorners (c_corner);

				Vector3 [] p_corner = new Vector3 [4];
				_parent.GetWorldCorners (p_corner);

				Vector3 tp = _block.transform.position;
				// Corner 0 is bottom-left and corner 2 is top-right. For example, if the element's
				// right edge is at 120 and the viewport's right edge is at 100, the block moves
				// left by 20. The left-edge check runs second, so it wins when the element is
				// wider than the viewport.
				tp.x = c_corner [2].x > p_corner [2].x ? tp.x - ( c_corner [2].x - p_corner [2].x ) : tp.x;
				tp.x = c_corner [0].x < p_corner [0].x ? tp.x + ( p_corner [0].x - c_corner [0].x ) : tp.x;

				tp.y = c_corner [2].y > p_corner [2].y ? tp.y - ( c_corner [2].y - p_corner [2].y ) : tp.y;
				tp.y = c_corner [0].y < p_corner [0].y ? tp.y + ( p_corner [0].y - c_corner [0].y ) : tp.y;

				_block.transform.position = tp;
			}
		}
	}
}
