/*
 * Parent controller of the division panels; on first init it instantiates as its children the four
 * shared tooltips (player skills, enemy skills, assist skill, heal) that every DivisionController
 * beneath it registers its targets on.
 */
using UIMod.Unity.Components;
using UIWidgets;
using static UIMod.Unity.ModAssets;

namespace UIMod.Components
{
    public class DivisionsController : RootController
    {
        public TooltipString PlayerDivisionTooltip { get; private set; }
        public TooltipString EnemyDivisionTooltip { get; private set; }
        public TooltipString AssistSkillTooltip { get; private set; }
        public TooltipHeal HealTooltip { get; private set; }

        protected override void InitOnce()
        {
            base.InitOnce();
            PlayerDivisionTooltip = UIWidgets.Utilities.Instantiate(Refs.PlayerDivisionSkillsTooltip, transform, false);
            EnemyDivisionTooltip = UIWidgets.Utilities.Instantiate(Refs.EnemyDivisionSkillsTooltip, transform, false);
            AssistSkillTooltip = UIWidgets.Utilities.Instantiate(Refs.AssistSkillTooltip, transform, false);
            HealTooltip = UIWidgets.Utilities.Instantiate(Refs.HealTooltip, transform, false);
        }
    }
}
