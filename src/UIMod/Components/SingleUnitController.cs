using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;
using UIMod.Unity.Components;
using static UIMod.Unity.ModAssets;
using UIWidgets;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// Adds a health, rank-up and highlight overlay to the portrait of a single unit block. It has no
    /// root controller, since unit blocks also sit on screens that have none; the equipment root
    /// pushes its highlight here.
    /// </summary>
    public class SingleUnitController : MonoBehaviourInitiable, IViewController
    {
        private SingleUnitBlockHandler target;
        public SingleUnitBlockHandler Target
        {
            get
            {
                if (target == null) { target = GetComponent<SingleUnitBlockHandler>(); }
                return target;
            }
        }

        public UnitData Unit { get { return Target.data; } }

        protected UnitInfo UnitInfo;

        protected override void InitOnce()
        {
            base.InitOnce();
            UnitInfo = Refs.CreateUnitInfo(Target.GetFieldValue<Image>("_Image").transform);
            UpdateView();
        }

        public void UpdateView()
        {
            if (Unit == null) { return; }
            UnitInfo.SetHealth(Unit.NormalizedHP());
            UnitInfo.SetRankUp(Settings.Instance.Gameplay.RankUpMarker && Unit.CanRankUp(), Settings.Instance.Gameplay.UnitRankUpColor);
        }

        public void Highlight(List<UnitData> units)
        {
            // An empty list clears the highlight.
            var isHighlighted = Unit != null && units.Contains(Unit);
            UnitInfo.SetHighlight(isHighlighted, Settings.Instance.Gameplay.UnitHighlightColor);
        }
    }
}
