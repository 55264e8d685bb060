/*
 * Root controller of the equipment screen. It holds the per-category item IDs that match the
 * current skill filter, raises ItemsChanged whenever that map is assigned, and answers whether an
 * item is in it. It also creates the equipped-item tooltip and passes a set of units to highlight
 * down to each DivisionController and SingleUnitController beneath it.
 */
using System.Collections.Generic;
using UIMod.Extensions;
using UIMod.Game;
using static UIMod.Unity.ModAssets;
using UIWidgets;
using UIWidgets.Pool;
using UnityEngine.Events;

namespace UIMod.Components
{
    public class EquipmentController : RootController
    {
        private Dictionary<int, List<string>> items;
        public Dictionary<int, List<string>> Items
        {
            get { return items; }
            // Every assignment fires ItemsChanged, even when the same dictionary instance is set
            // again, so listeners rebuild after each filter run.
            set
            {
                items = value;
                ItemsChanged.Invoke();
            }
        }
        public TooltipString EquipedTooltip { get; private set; }

        protected static readonly List<DataSet.UnitData> empty = new List<DataSet.UnitData>();

        public UnityEvent ItemsChanged = new UnityEvent();

        protected override void InitOnce()
        {
            base.InitOnce();
            EquipedTooltip = UIWidgets.Utilities.Instantiate(Refs.EquipedTooltip, transform, false);
        }

        public bool IsHighlighted(DataSet.ItemDataSet item)
        {
            // True only for a valid item whose id is in the list for its equipType.id category;
            // false while Items is still null.
            return item.IsValid() && Items != null && Items[item.equipType.id].Contains(item.id);
        }

        public void HighlightUnits(List<DataSet.UnitData> units)
        {
            // Children get an empty list instead of null.
            if (units == null) { units = empty; }
            // Both pooled lists go back to their pools when their using blocks end.
            using (ListPool<DivisionController>.Get(out var divisions))
            {
                GetComponentsInChildren<DivisionController>(divisions);
                foreach (var div in divisions) { div.HighlightUnits(units); }
                using (ListPool<SingleUnitController>.Get(out var singleUnits))
                {
                    GetComponentsInChildren<SingleUnitController>(singleUnits);
                    foreach (var unit in singleUnits) { unit.Highlight(units); }
                }
            }
        }
    }
}
