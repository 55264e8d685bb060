using DataSet;
using UIMod.Extensions;
using UIMod.Unity.Components;
using UIMod.Unity.DataObjects;
using static UIMod.Unity.ModAssets;
using UIWidgets;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// Marks the units of one research cell that the research filter found, and shows the hire cost
    /// of every level not yet researched in a tooltip on that level's icon.
    /// </summary>
    public class ResearchUnitController : ComponentDependent<ResUnitHandler, ResearchController>, IViewController
    {
        protected Image[] UnitIcons;
        protected UnitInfo[] UnitInfos;
        /// <summary>
        /// One cost per icon, since the tooltip keeps the object registered with each target.
        /// </summary>
        protected HireCost[] Costs;

        public ResearchMatrixSet Research { get { return Target.data; } }
        protected HireCostTooltip HireCostTooltip { get { return RootController.HireCostTooltip; } }

        protected override void InitOnce()
        {
            base.InitOnce();
            UnitIcons = Target.GetFieldValue<Image[]>("_icon");
            // UnitInfos is built from UnitIcons, so both arrays line up by level.
            UnitInfos = Refs.CreateUnitInfo(UnitIcons);
            Costs = new HireCost[UnitIcons.Length];
            for (int i = 0; i < Costs.Length; i++) { Costs[i] = new HireCost(default(BaseCost)); }

            // Removed in OnDestroy, so the shared root does not keep calling a destroyed cell.
            RootController.UnitsChanged.AddListener(UpdateView);
            UpdateView();
        }

        protected void OnDestroy()
        {
            if (RootController != null)
            {
                RootController.UnitsChanged.RemoveListener(UpdateView);
            }
        }

        public void UpdateView()
        {
            if (Research == null) { return; }
            for (int i = 0; i < UnitIcons.Length; i++)
            {
                var unit = i < Research.levelmax ? Research.GetUnit(i) : null;
                UnitInfos[i].SetHighlight(RootController.IsHighlighted(unit), Settings.Instance.Gameplay.UnitHighlightColor);
                UpdateCostTooltip(i);
            }
        }

        private void UpdateCostTooltip(int level)
        {
            var icon = UnitIcons[level].gameObject;
            // Only the levels still to research in an open cell have a cost.
            if (Research.open && level >= Research.level && level < Research.levelmax)
            {
                Research.CalculateCost(level, Costs[level]);
                var settings = new TooltipSettings(TooltipPosition.TopRight, Settings.Instance.Gameplay.ResearchCostTooltipDelay);
                HireCostTooltip.Register(icon, Costs[level], settings);
            }
            else
            {
                HireCostTooltip.Unregister(icon);
            }
        }
    }
}
