using System.Collections.Generic;
using DataSet;
using UIMod.Unity;
using UIMod.Unity.Components;
using UIWidgets;
using UnityEngine;
using UnityEngine.Events;

namespace UIMod.Components
{
    /// <summary>
    /// Research controller.
    /// </summary>
    public class ResearchController : RootController
    {
        /// <summary>
        /// Units.
        /// </summary>
        private List<string> units;

        /// <summary>
        /// Units.
        /// </summary>
        public List<string> Units
        {
            get
            {
                return units;
            }

            // Every assignment raises UnitsChanged, even when the same list is set again, so
            // listeners refresh their highlight.
            set
            {
                units = value;
                UnitsChanged.Invoke();
            }
        }

        /// <summary>
        /// Empty list of units.
        /// </summary>
        protected static readonly List<UnitData> empty = new List<UnitData>();

        /// <summary>
        /// Gets the hire cost tooltip.
        /// </summary>
        /// <value>The hire cost tooltip.</value>
        public HireCostTooltip HireCostTooltip
        {
            get;
            private set;
        }

        /// <inheritdoc />
        protected override void InitOnce()
        {
            base.InitOnce();

            HireCostTooltip = UIWidgets.Utilities.Instantiate<HireCostTooltip>(ModAssets.Refs.HireCostTooltip, transform, false);
        }

        /// <summary>
        /// Determines if unit highlighted by the specified unit.
        /// </summary>
        /// <returns><c>true</c> if this instance is highlighted by the specified unit; otherwise, <c>false</c>.</returns>
        /// <param name="unit">Unit.</param>
        public bool IsHighlighted(UnitData unit)
        {
            // Units are matched by id, so a null list means nothing is highlighted.
            return unit != null && Units != null && Units.Contains(unit.id);
        }

        /// <summary>
        /// The units changed.
        /// </summary>
        public UnityEvent UnitsChanged = new UnityEvent();
    }
}
