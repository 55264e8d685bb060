/*
 * Shows a skills tooltip for the item in the info panel while a configured key is held, but only
 * in Equipment mode. InitOnce creates the tooltip under the game base controller at a fixed rect.
 * OnEnable and OnDisable add and remove the component from Updater, which calls RunUpdate. The
 * skills text is rebuilt only when the shown item's id changes.
 */
using DataSet;
using UIMod.Extensions;
using UIMod.Input;
using UIMod.Unity;
using UIMod.Unity.Components;
using UIMod.Unity.Extensions;
using UIWidgets;
using UnityEngine;

namespace UIMod.Components
{
    /// <summary>
    /// Item info controller.
    /// </summary>
    public class ItemInfoController :  ComponentDependent<EquiplistInfoHandler, EquipmentController>, IUpdatable
    {
        /// <summary>
        /// Tooltip rect.
        /// </summary>
        protected static Rect TooltipRect = new Rect(new Vector2(515, -152), new Vector2(755, 48));

        /// <inheritdoc />
        protected override void InitOnce()
        {
            base.InitOnce();

            if (Mode == ControllerMode.Equipment)
            {
                // The tooltip exists only in Equipment mode, and RunUpdate returns early in every
                // other mode, so it is never used while unset.
                tooltip = UIWidgets.Utilities.Instantiate<ItemSkillsTooltip>(ModAssets.Refs.ItemSkillsTooltip, RootController.GameBaseController.transform, false);
                tooltip.SetAnchoredRect(TooltipRect);
            }
        }

        /// <inheritdoc />
        protected void OnEnable()
        {
            // Polling only happens while the component is enabled.
            Updater.Add(this);
        }

        /// <inheritdoc />
        protected void OnDisable()
        {
            Updater.Remove(this);
        }

        private ItemSkillsTooltip tooltip;

        /// <summary>
        /// Item.
        /// </summary>
        private ItemDataSet item;

        /// <summary>
        /// Run update method.
        /// </summary>
        public void RunUpdate()
        {
            if (Mode != ControllerMode.Equipment)
            {
                return;
            }

            if (InputProvider.GetKey(Settings.Instance.Gameplay.KeysSkillsTooltip))
            {
                // Reads the item currently shown by the handler.
                var items = Target.GetFieldValue<ItemDataSet>("_datas");

                // With no item shown, the tooltip closes even while the key is held.
                if (items == null)
                {
                    tooltip.Open = false;

                    return;
                }

                // The cache avoids rebuilding text every frame. If the key is held over the same
                // item, the ids match and SkillsText is not called again.
                if (item == null || items.id != item.id)
                {
                    item = items;
                    tooltip.Skills = item.SkillsText();
                }

                if (!tooltip.Open)
                {
                    tooltip.Open = true;
                }
            }
            else
            {
                // Releasing the key closes the tooltip.
                tooltip.Open = false;
            }
        }
    }
}
