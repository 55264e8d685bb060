/*
 * Keeps an item row's name color and its "equipped by" tooltip in step with the shared state on
 * RootController. InitOnce uses GetFieldValue with "_equips" to get the object the tooltip hangs
 * on. It then subscribes to the shared tooltip's show and hide events and to ItemsChanged, finds
 * the name text, and refreshes once. Each pointer enter rebuilds the units list and re-registers
 * the tooltip. Showing the tooltip on this row's target highlights those units, and hiding it
 * clears the highlight. OnDestroy removes the listeners.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UIMod.Extensions;
using UIMod.Game;
using UIMod.Unity;
using UIMod.Unity.Components;
using UIWidgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// Item controller.
    /// </summary>
    public class ItemController : ComponentDependent<EquipBlockHandler, EquipmentController>, IPointerEnterHandler, IViewController
    {
        /// <summary>
        /// Item.
        /// </summary>
        public ItemDataSet Item
        {
            get
            {
                // Comes from the wrapped handler's data and may be null, a case UpdateTooltip
                // checks for.
                return Target.data;
            }
        }

        /// <summary>
        /// Tooltip.
        /// </summary>
        protected TooltipPosition AssistTooltipPosition = TooltipPosition.TopRight;

        /// <summary>
        /// Default tooltip position.
        /// </summary>
        protected static Vector2 EquipmentTooltipPosition = new Vector2(10, -10);

        /// <summary>
        /// Default tooltip position.
        /// </summary>
        protected static Vector2 DefaultTooltipPosition = new Vector2(479, -10);

        /// <summary>
        /// Equiped tooltip.
        /// </summary>
        protected TooltipString EquipedTooltip
        {
            get
            {
                // One tooltip instance lives on RootController and is shared by every
                // ItemController, which is why the show and hide handlers filter by target.
                return RootController.EquipedTooltip;
            }
        }

        /// <summary>
        /// Name of the item.
        /// </summary>
        protected Text Name;

        /// <summary>
        /// Equipped tooltip target.
        /// </summary>
        protected GameObject EquipedTooltipTarget;

        /// <inheritdoc />
        protected override void InitOnce()
        {
            base.InitOnce();

            // This object is the hover target passed to Register, Unregister and the target checks
            // in the show and hide handlers.
            EquipedTooltipTarget = Target.GetFieldValue<valueControl>("_equips").gameObject;

            // The shared tooltip raises these events for every registered target, not only this
            // row's.
            EquipedTooltip.OnShow.AddListener(OnTooltipShow);
            EquipedTooltip.OnHide.AddListener(OnTooltipHide);

            // An item change only affects the name color, so the tooltip is left to be rebuilt on
            // the next hover.
            RootController.ItemsChanged.AddListener(OnItemChanged);

            Name = transform.Find("Panel/top/name").GetComponent<Text>();

            // Must run after Name and EquipedTooltipTarget are assigned, since both update steps
            // read them.
            UpdateView();
        }

        /// <summary>
        /// Tooltip list.
        /// </summary>
        private readonly List<UnitData> units = new List<UnitData>();

        /// <inheritdoc />
        protected void OnDestroy()
        {
            // The null checks let teardown go on without throwing when the tooltip or root
            // controller is null.
            if (EquipedTooltip != null)
            {
                EquipedTooltip.OnShow.RemoveListener(OnTooltipShow);
                EquipedTooltip.OnHide.RemoveListener(OnTooltipHide);
            }

            if (RootController != null)
            {
                RootController.ItemsChanged.RemoveListener(OnItemChanged);
            }
        }

        #region Highlight
        /// <summary>
        /// Tooltip show callback
        /// </summary>
        /// <param name="tooltip">Tooltip.</param>
        /// <param name="target">Target.</param>
        private void OnTooltipShow(TooltipString tooltip, GameObject target)
        {
            // Ignores show events that belong to other rows' targets on the shared tooltip.
            if (target != EquipedTooltipTarget)
            {
                return;
            }

            // Passes the list filled by the most recent UpdateTooltip, so the highlight matches
            // what the tooltip was registered with.
            RootController.HighlightUnits(units);
        }

        /// <summary>
        /// Tooltip hide callback.
        /// </summary>
        /// <param name="tooltip">Tooltip.</param>
        /// <param name="target">Target.</param>
        private void OnTooltipHide(TooltipString tooltip, GameObject target)
        {
            if (target != EquipedTooltipTarget)
            {
                return;
            }

            // Passing null clears the highlight set on show.
            RootController.HighlightUnits(null);
        }

        /// <summary>
        /// Called when item changed.
        /// </summary>
        private void OnItemChanged()
        {
            UpdateNameColor();
        }
        #endregion

        #region Interface update
        /// <summary>
        /// Update color of the Name field.
        /// </summary>
        private void UpdateNameColor()
        {
            // Highlighted items use the configured highlight color, and every other item falls
            // back to white.
            Name.color = RootController.IsHighlighted(Item) ? Settings.Instance.Gameplay.ItemHighlightColor : Color.white;
        }

        /// <summary>
        /// Update tooltip.
        /// </summary>
        private void UpdateTooltip()
        {
            if (EquipedTooltip != null && EquipedTooltipTarget != null)
            {
                // The same list is reused on every call, so it is cleared before Units.WithItem is
                // given it.
                units.Clear();
                Units.WithItem(Item, units);

                // With no item or no units, the tooltip is unregistered rather than shown empty.
                if (Item == null || units.Count == 0)
                {
                    EquipedTooltip.Unregister(EquipedTooltipTarget);

                    return;
                }

                // The position is fixed, the show delay comes from gameplay settings, and the
                // offset depends on the controller mode.
                var settings = new TooltipSettings(
                    TooltipPosition.Fixed,
                    Settings.Instance.Gameplay.EquipmentTooltipDelay,
                    null,
                    true,
                    GetTooltipPosition(Mode));

                // Registering again on each hover replaces this target's text with the current
                // units list.
                EquipedTooltip.Register(EquipedTooltipTarget, units.EquipmentOwners(Item, 30), settings);
            }
        }

        /// <summary>
        /// Gets tooltip position.
        /// </summary>
        /// <returns>Tooltip position.</returns>
        /// <param name="mode">Mode.</param>
        private static Vector2 GetTooltipPosition(ControllerMode mode)
        {
            // Equipment mode gives (10, -10), and any other mode gives (479, -10).
            return mode == ControllerMode.Equipment ? EquipmentTooltipPosition : DefaultTooltipPosition;
        }

        /// <summary>
        /// Handle mouse enter event.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerEnter(PointerEventData eventData)
        {
            // Rebuilding on every hover keeps the tooltip current without listening to unit
            // changes.
            UpdateTooltip();
        }
        #endregion

        #region IViewController
        /// <summary>
        /// Update interface.
        /// </summary>
        public void UpdateView()
        {
            UpdateTooltip();
            UpdateNameColor();
        }
        #endregion
    }
}
