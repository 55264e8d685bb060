/*
 * A Selectable that acts as a group entry point: when selected, it passes focus to a remembered
 * member through CoreModalControl.SetfocusActiveSelect. The member is stored by name in the static
 * _backendSelects, which every instance shares, at slot _staticCount. That name is turned back
 * into a Selectable through the names registered with AddSelect. If nothing is remembered, or the
 * remembered member is inactive, ScanNavigation picks a neighbour from this object's own
 * navigation. Moves made through SetSelect and the left/right helpers fire _OnSelect with the
 * target and its button index.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace CoreSystem
{
	/// <summary>
	/// セレクションイベント
	/// </summary>
	[DisallowMultipleComponent]
	[AddComponentMenu ("Core/Expander/coreSelectedEventExpander")]
	public class coreSelectedEventExpander : Selectable
	{
		[SerializeField]
		protected coreButtonEvent _OnSelect;
		[SerializeField]
		private int _staticCount = 0;
		[SerializeField]
		protected PositionSide _IsDefault;
		private Dictionary<string,Selectable> _selectLists = new Dictionary<string, Selectable>();

		public Selectable SelectSelectable;

		/// <summary>
		/// The array has 25 slots, so _staticCount must stay between 0 and 24, and instances that
		/// share a slot overwrite each other's remembered name.
		/// </summary>
		public static string[] _backendSelects = new string [ 25 ];

		public void AddSelect(Selectable s)
		{
			// Entries are keyed by object name, so a second selectable with the same name replaces
			// the first.
			_selectLists [s.gameObject.name] = s;
		}

		public override void OnSelect (BaseEventData eventData)
		{
			base.OnSelect (eventData);
			// Slot 0 is never read back, so an instance with _staticCount 0 keeps whatever
			// SelectSelectable already held.
			SelectSelectable = GetSelectObjectBack (SelectSelectable);
			if (SelectSelectable == null) {
				SelectSelectable = ScanNavigation ();
			} else if (SelectSelectable.gameObject.activeSelf == false) {
				SelectSelectable = ScanNavigation ();
			}
			if (SelectSelectable != null) {
				CoreModalControl.SetfocusActiveSelect (SelectSelectable.gameObject);
			}
			
		}

		public IEnumerator ThrowEventInvoke()
		{
			// It waits until the end of the frame before selecting, so it must be started as a
			// coroutine.
			yield return new WaitForEndOfFrame ();
			if (SelectSelectable != null)
			{
				SelectSelectable.Select ();
			}
			
		}
		
		public void SetSelect(GameObject s)
		{
			SetSelect (s.GetComponent<Selectable>());
		}
		public void SetSelect(Selectable s)
		{
			// The name is recorded before the event fires, so a later OnSelect can restore this
			// choice if the name was registered with AddSelect.
			_backendSelects [ _staticCount ] = s.gameObject.name;
			SelectSelectable = s;
			SelectedEvent (SelectSelectable);
		}

		public Selectable GetSelectObjectBack(Selectable s)
		{
			if (_staticCount > 0)
			{
				if (!string.IsNullOrEmpty (_backendSelects [ _staticCount ]))
				{
					// A name not registered with AddSelect falls back to the given selectable.
					Selectable sel;
					_selectLists.TryGetValue (_backendSelects [ _staticCount ], out sel);
					if (sel != null) {
						return sel;
					} else {
						return s;
					}
				}
				
			}
			return s;
		}

		public Selectable GetSelectObjectBack()
		{
			return GetSelectObjectBack (null);
		}

		public void SetSelect()
		{
			SelectedEvent (SelectSelectable);
		}
		
        public void SetSelect(PositionSide p)
        {
			// Steps along the current selectable's navigation and stays put when there is no
			// neighbour in that direction. SelectSelectable must already be set, and the new
			// choice is not written to _backendSelects.
			switch (p) {
			case PositionSide.Up:
				SelectSelectable = SelectSelectable.navigation.selectOnUp != null ? SelectSelectable.navigation.selectOnUp : SelectSelectable;
				break;
			case PositionSide.Down:
				SelectSelectable = SelectSelectable.navigation.selectOnDown != null ? SelectSelectable.navigation.selectOnDown : SelectSelectable;
				break;
			case PositionSide.Left:
				SelectSelectable = SelectSelectable.navigation.selectOnLeft != null ? SelectSelectable.navigation.selectOnLeft : SelectSelectable;
				break;
			case PositionSide.Right:
				SelectSelectable = SelectSelectable.navigation.selectOnRight != null ? SelectSelectable.navigation.selectOnRight : SelectSelectable;
				break;
			}
			SelectedEvent (SelectSelectable);
        }

        public void SetSelectFoucs(PositionSide p)
        {
            SetSelect(p);
			CoreModalControl.SetfocusActiveSelect (SelectSelectable.gameObject);
        }

		protected Selectable ScanNavigation()
		{
			Selectable s = null;
			switch (_IsDefault) {
			case PositionSide.Up:
				s = navigation.selectOnUp;
				break;
			case PositionSide.Down:
				s = navigation.selectOnDown;
				break;
			case PositionSide.Left:
				s = navigation.selectOnLeft;
				break;
			case PositionSide.Right:
				s = navigation.selectOnRight;
				break;
			}
			// Falls back to the first neighbour found in the order up, down, left, right, and
			// returns null if there is none.
			if (s == null) {
				if (navigation.selectOnUp != null) {
					s = navigation.selectOnUp;
				} else if (navigation.selectOnDown != null) {
					s = navigation.selectOnDown;
				} else if (navigation.selectOnLeft != null) {
					s = navigation.selectOnLeft;
				} else if (navigation.selectOnRight != null) {
					s = navigation.selectOnRight;
				}

			}
			return s;
		}

		protected void SelectedEvent(Selectable s)
		{
			if (_OnSelect != null && s != null) {
                coreButtonEventData e = new coreButtonEventData();
                e.selectTarget = s.gameObject;
                // The target must carry a coreExpanderEventBase, whose buttonIndex is passed on.
                e.buttonIndex = s.GetComponent<coreExpanderEventBase>().buttonIndex;

                _OnSelect.Invoke( e );
			}
		}

		/// <summary>
		/// Changes the choice without firing _OnSelect or recording its name.
		/// </summary>
		public void SetSelectSelectable(Selectable s)
		{
			SelectSelectable = s;
		}

        public void SetSelectSelectable(GameObject s)
        {
            SelectSelectable = s.GetComponent<Selectable>();
        }

        /// <summary>
        /// 左移動して そこのボタンイベント起動
        /// </summary>
		public void SetSelectSLeft()
		{
			Selectable sel = SelectSelectable.navigation.selectOnLeft;
            
			if (sel != null) {
				SelectSelectable = sel;
				SelectedEvent (SelectSelectable);
                // After moving, it clicks the new neighbour through its ICallButtonEvent, which
                // that neighbour must have.
                sel.GetComponent<ICallButtonEvent>().ExecuteClick();
            }
		}
        
		/// <summary>
        /// 右移動して そこのボタンイベント起動
        /// </summary>
        public void SetSelectSRight()
		{
			Selectable sel = SelectSelectable.navigation.selectOnRight;
			if (sel != null) {
				SelectSelectable = sel;
				SelectedEvent (SelectSelectable);
                sel.GetComponent<ICallButtonEvent>().ExecuteClick();
            }
		}
	}
}
