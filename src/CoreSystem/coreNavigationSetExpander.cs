/*
 * On Awake, it wires Unity UI navigation between the listed selectables. Only those whose own
 * active flag is set are passed to the NavigationSetters helper that matches the chosen layout.
 * SetNavigation is public, so it can be run again after items are shown or hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

namespace CoreSystem
{
	[DisallowMultipleComponent]
	[AddComponentMenu ("Core/Expander/coreNavigationSetExpander")]
	public class coreNavigationSetExpander : MonoBehaviour
	{
		public enum PositionSides
		{
			Vertical,
			Horizontal,
			Matrix,
		}

		[SerializeField]
		private Selectable[] _select;
		[SerializeField]
		private PositionSides _selectSide = PositionSides.Horizontal;
		[SerializeField]
		private bool _loop = false;
		[SerializeField]
		private int _row = 0;
		[SerializeField]
		private Navigation _navigation;

		// Use this for initialization
		void Awake ()
		{
			SetNavigation ();
		}

		// 親(セレクタブル基準)で必要成分を親設定する
		public void SetNavigation ()
		{
			// With one entry or none, there is nothing to link.
			if (_select.Length <= 1) {
				return;
			}

			List<Selectable> efflist = new List<Selectable> ();				
			foreach (Selectable s in _select) {
				if (s.gameObject.activeSelf) {
					efflist.Add (s);
				}
			}
			// With _loop on, the last and first active items are passed as the two ends. With
			// _loop off, or with no active items, both ends are null.
			Selectable _st = _loop == false || efflist.Count == 0 ? null : efflist [efflist.Count - 1];
			Selectable _en = _loop == false || efflist.Count == 0 ? null : efflist [0];
			switch (_selectSide) {
			case PositionSides.Horizontal:
				NavigationSetters.HorizontalSetter (efflist.ToArray (), _st, _en);
				break;
			case PositionSides.Vertical:
				NavigationSetters.VerticalSetter (efflist.ToArray (), _st, _en);
				break;
			case PositionSides.Matrix:
				NavigationSetters.SetterSelectable (efflist.ToArray (), _row);
				NavigationSetters.SideSetterSelectable (efflist.ToArray (), _navigation, false);
				break;
			default:
				break;
			}
		}
	}
}
