using DataSet;
using UIMod.Extensions;
using UIMod.Input;
using UIMod.Unity.Components;
using static UIMod.Unity.ModAssets;
using UIWidgets;
using UnityEngine;

namespace UIMod.Components
{
    /// <summary>
    /// Shows the descriptions of the drawn unit's skills and tactics over the unit detail panel
    /// while a skills tooltip key is held.
    /// </summary>
    public class UnitDetailsController : MonoBehaviourInitiable, IViewController, IUpdatable
    {
        private UnitInfoHandler target;
        public UnitInfoHandler Target
        {
            get
            {
                if (target == null) { target = GetComponent<UnitInfoHandler>(); }
                return target;
            }
        }

        public UnitData Unit { get { return Target.GetFieldValue<UnitData>("_data"); } }

        private UnitSkillsTooltip tooltip;

        protected override void InitOnce()
        {
            base.InitOnce();
            // Put on the first page, the one with the skill and tactic lines, so other pages hide it.
            var panel = Target.GetFieldValue<GameObject>("_Panel");
            tooltip = UIWidgets.Utilities.Instantiate(Refs.UnitSkillsTooltip, panel.transform, false);
            tooltip.Open = false;
            UpdateView();
        }

        protected void OnEnable()
        {
            // Registering only while enabled stops key polling for hidden panels.
            Updater.Add(this);
        }

        protected void OnDisable()
        {
            Updater.Remove(this);
        }

        public void UpdateView()
        {
            if (Unit == null) { return; }
            tooltip.Skills = Unit.SkillDescriptions();
            tooltip.Tactics = Unit.TacticDescriptions();
        }

        public void RunUpdate()
        {
            tooltip.Open = Unit != null && InputProvider.GetKey(Settings.Instance.Gameplay.KeysSkillsTooltip);
        }
    }
}
