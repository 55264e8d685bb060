/*
 * Adds tooltips, healing and leader selection to one division panel backed by a UnitGroupHandler.
 * InitOnce reads the handler's private fields by name to find the unit icons, the HP bar and the
 * tooltip anchors, which differ by ControllerMode, then renders once. Tooltips are registered
 * again on every pointer enter and after each scroll, so their text and heal costs follow current
 * data. On the map, left-click heals the hovered HP bar or unit of the selected player division,
 * scrolling cycles the heal fraction, and middle-click makes the clicked unit icon the leader.
 */
using DataSet;
using System;
using System.Collections.Generic;
using UIMod.Extensions;
using UIMod.Game;
using UIMod.Utilities;
using UIMod.Unity.Components;
using static UIMod.Unity.ModAssets;
using UIWidgets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using UnityEngine.EventSystems;

namespace UIMod.Components
{
    public class DivisionController : ComponentDependent<UnitGroupHandler, DivisionsController>, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IScrollHandler, IViewController
    {
        protected GameObject SkillsTooltipTarget;
        protected GameObject AssistTooltipTarget;
        /// <summary>
        /// Slot-indexed in parallel with UnitInfos and Division.divs; index i is the same unit slot
        /// in all three.
        /// </summary>
        protected GameObject[] UnitIcons;
        protected GameObject HPBar;
        protected TooltipPosition AssistTooltipPosition = TooltipPosition.TopRight;
        protected UnitInfo[] UnitInfos;

        protected static Vector2 SkillsTooltipBtnPosition = new Vector2(167f, -3f);
        /// <summary>
        /// Static, so every division controller shares one heal fraction; scrolling over one panel
        /// changes the amount shown and healed on all of them.
        /// </summary>
        protected static LoopingSelector<float> NormalizedHeal = new LoopingSelector<float>(new float[] { 0.25f, 0.5f, 0.75f, 1f }, 3);
        /// <summary>
        /// Map-mode offsets mirror each other on x (-335 for player, 335 for enemy) so player and
        /// enemy skill tooltips open on opposite sides.
        /// </summary>
        protected static Vector2 InvasionPlayerTooltipPosition = new Vector2(-335f, -10f);
        protected static Vector2 InvasionEnemyTooltipPosition = new Vector2(335f, -10f);
        protected static Vector2 InfirmaryTooltipPosition = new Vector2(-730f, -10f);
        protected static Vector2 ArmyTooltipPosition = new Vector2(-730f, -10f);
        protected static Vector2 EquipmentTooltipPosition = new Vector2(-490f, -10f);
        protected static Vector2 DefaultTooltipPosition = new Vector2(-335f, -10f);

        public DivisionData Division { get { return Target.data; } }
        protected RectTransform Background { get { return Target.GetFieldValue<RectTransform>("_Background"); } }
        protected TooltipString SkillsTooltip
        {
            get { return Division.IsPlayer() ? RootController.PlayerDivisionTooltip : RootController.EnemyDivisionTooltip; }
        }

        protected TooltipString AssistTooltip
        {
            get { return RootController.AssistSkillTooltip; }
        }

        protected TooltipHeal HealTooltip { get { return RootController.HealTooltip; } }

        protected override void InitOnce()
        {
            base.InitOnce();
            UnitIcons = Target.GetFieldValue<GameObject[]>("_Icons");
            // One UnitInfo per icon, used later to draw health, rank-up and highlight state per
            // slot.
            UnitInfos = Refs.CreateUnitInfo(UnitIcons);

            var hpControl = this.Target.GetFieldValue<valueControl>("_Life");
            if (hpControl != null) { HPBar = hpControl.gameObject; }

            if (Mode == ControllerMode.Map)
            {
                // Only map mode adds a new skills button; the other modes reuse an existing object
                // of the panel as the skills tooltip anchor.
                var skillsTooltipBtn = UIWidgets.Utilities.Instantiate(Refs.DivisionSkillsButton, Background, false);
                skillsTooltipBtn.anchoredPosition = SkillsTooltipBtnPosition;
                SkillsTooltipTarget = skillsTooltipBtn.gameObject;
                AssistTooltipPosition = TooltipPosition.TopRight;
            }
            else if (Mode == ControllerMode.Army)
            {
                SkillsTooltipTarget = this.Target.GetFieldValue<coreButtonExpander>("_Number")?.gameObject;
                AssistTooltipPosition = TooltipPosition.TopLeft;        
            }
            else if (Mode == ControllerMode.Infirmary)
            {
                SkillsTooltipTarget = this.Target.GetFieldValue<coreButtonExpander>("_Number")?.gameObject;
                AssistTooltipPosition = TooltipPosition.TopLeft;
            }
			else if (Mode == ControllerMode.Equipment)
            {
                // If Mode matches none of these branches, SkillsTooltipTarget stays null and
                // UpdateTooltip skips the skills tooltip.
                SkillsTooltipTarget = transform.Find("Background/Panel/Set").gameObject;
                AssistTooltipPosition = TooltipPosition.TopLeft;
            }
            // The assist target must be found before UpdateView, because UpdateView calls
            // UpdateTooltip, which needs it to register the assist tooltip.
            FindAssetSkillTarget();
            UpdateView();
        }

        protected void OnDestroy()
        {
            // Removes the handler added in FindAssetSkillTarget so the expander no longer calls
            // back into this destroyed controller.
            if (AssistTooltipTarget != null)
            {
                var expander = AssistTooltipTarget.GetComponent<coreToggleExpander>();
                if (expander != null)
                {
                    expander.RemoveClick(AssitClick);
                }
            }
        }

        /// <summary>
        /// Fixed screen offset for the skills tooltip; for example Map with an enemy division gives
        /// (335, -10), and any unlisted mode falls back to the default.
        /// </summary>
        private static Vector2 GetTooltipPosition(ControllerMode mode, bool isPlayer)
        {
            switch (mode)
            {
                case ControllerMode.Map: return isPlayer ? InvasionPlayerTooltipPosition : InvasionEnemyTooltipPosition;
                case ControllerMode.Infirmary: return InfirmaryTooltipPosition;
                case ControllerMode.Army: return ArmyTooltipPosition;
                case ControllerMode.Equipment: return EquipmentTooltipPosition;
                default: return DefaultTooltipPosition;
            }
        }

        /// <summary>
        /// Prefers the handler's _ToggleSkill field and falls back to the Background/Panel/Toggle
        /// child; when both are missing, no assist tooltip or click handler is set up.
        /// </summary>
        private void FindAssetSkillTarget()
        {
            var toggle = Target.GetFieldValue<Toggle>("_ToggleSkill");
            AssistTooltipTarget = toggle != null ? toggle.gameObject : null;
            if (AssistTooltipTarget == null) { AssistTooltipTarget = transform.Find("Background/Panel/Toggle")?.gameObject; }

            if (AssistTooltipTarget != null)
            {
                var selectable = AssistTooltipTarget.GetComponent<Toggle>();
                if (selectable != null && selectable.targetGraphic != null)
                {
                    // Lets the toggle's graphic be hit by UI raycasts so it can receive pointer
                    // events.
                    selectable.targetGraphic.raycastTarget = true;
                }
                var expander = AssistTooltipTarget.GetComponent<coreToggleExpander>();
                if (expander != null)
                {
                    expander.AddClick(AssitClick);
                }
            }
        }

        /// <summary>
        /// Divisions are refreshed only when EnsureUniqueCodeAssist returns true for the clicked
        /// button index.
        /// </summary>
        private void AssitClick(coreButtonEventData ev)
        {
            if (Divisions.EnsureUniqueCodeAssist(ev.buttonIndex))
            {
                RootController.UpdateDivisions();
            }
        }

        private void UpdateTooltip()
        {
            if (SkillsTooltip != null && SkillsTooltipTarget != null)
            {
                var tooltipSettings = new TooltipSettings(TooltipPosition.Fixed, 0f, null, true, GetTooltipPosition(Mode, Division.IsPlayer()));
                SkillsTooltip.Register(SkillsTooltipTarget, Division.SkillsText(), tooltipSettings);
            }

            if (AssistTooltip != null && AssistTooltipTarget != null)
            {
                // Player and enemy assist tooltips use separate delays from the gameplay settings.
                var delay = Division.IsPlayer() ? Settings.Instance.Gameplay.PlayerAssistTooltipDelay : Settings.Instance.Gameplay.EnemyAssistTooltipDelay;
                AssistTooltip.Register(AssistTooltipTarget, Division.AssistSkillText(), new TooltipSettings(AssistTooltipPosition, delay));
            }

            // Heal tooltips exist only for player divisions on the map: the HP bar stands for the
            // whole division and each icon for its unit.
            if (Division.IsPlayer() && Mode == ControllerMode.Map)
            {
                UpdateHealTooltip(HPBar, Division);
                for (int i = 0; i < Division.divs.Length; i++)
                {
                    // Empty slots pass null, which gives a cost of 0, so any heal tooltip left on
                    // that icon is removed.
                    UnitData unit = Division.CheckUnit(i) ? Division.unit[i] : null;
                    UpdateHealTooltip(UnitIcons[i], unit);
                }
            }
        }

        /// <summary>
        /// Registers or removes the heal tooltip for one target depending on the cost at the
        /// current NormalizedHeal; a null control counts as cost 0.
        /// </summary>
        private void UpdateHealTooltip(GameObject target, IHealControl healControl)
        {
            if (target == null) { return; }

            var healthCost = healControl != null ? healControl.GetHealthCost(NormalizedHeal) : 0;
            var isShowing = HealTooltip.CurrentTarget == target;
            if (healthCost > 0)
            {
                var tooltipSettings = new TooltipSettings(TooltipPosition.TopRight, Settings.Instance.Gameplay.HealTooltipDelay);
                HealTooltip.Register(target, new TooltipHeal.Info(healthCost, NormalizedHeal, Currencies.Gold), tooltipSettings);
                // If this target's tooltip is already open, it is shown again so the new cost
                // appears at once, for example after a scroll.
                if (isShowing) { HealTooltip.Show(target); }
            }
            else
            {
                if (isShowing) { HealTooltip.Hide(); }
                HealTooltip.Unregister(target);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            UpdateTooltip();
        }

        /// <summary>
        /// Left empty on purpose: Unity's event system only sends pointer-up to objects that also
        /// handle pointer-down.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            switch (eventData.button)
            {
                case PointerEventData.InputButton.Left:
                    // Healing needs map mode, a player division, and the map's selectPlayer equal
                    // to this panel's sibling index; otherwise a left click does nothing.
                    if (
                        Mode == ControllerMode.Map &&
                        Division.IsPlayer() &&
                        RootController.MapController.selectPlayer == transform.GetSiblingIndex()
                    ) { Heal(eventData); }
                    break;
                case PointerEventData.InputButton.Middle:
                    // Uses the exact GameObject under the pointer, which SetLeader must find in
                    // UnitIcons.
                    SetLeader(eventData.pointerCurrentRaycast.gameObject);  
                    break;
            }
        }

        private void SetLeader(GameObject target)
        {
            // Standby divisions keep their leader; a raycast object that is not one of the icons
            // themselves yields -1 and is ignored.
            if (Division.IsStandby() || target == null) return;
            var index = Array.IndexOf(UnitIcons, target);
            if (index == -1) return;
            Division.SetLeader(index);
            UpdateView();
            Sounds.Click();
        }

        /// <summary>
        /// Redraws the leader mark, refreshes tooltips and updates each slot's health and rank-up
        /// marker from Division.
        /// </summary>
        public void UpdateView()
        {
            if (Division == null) { return; }
            Target.SetLeader(Division.leader);
            UpdateTooltip();

            if (Mode == ControllerMode.Army || Mode == ControllerMode.Equipment || Mode == ControllerMode.Infirmary)
            {
                // The game's division info panel is redrawn only when it is showing this same
                // division.
                var handler = RootController.GameBaseController.GetFieldValue<DivisionInfoHandler>("_DivisionInfoHandler");
                if (Division.index == handler.data.index) { handler.OnCallUpdareDraw(); }
            }

            for (int i = 0; i < Division.divs.Length; i++)
            {
                var hasUnit = Division.CheckUnit(i);
                // Empty slots are drawn at full health (1) and never show a rank-up marker.
                var normalizedHP = hasUnit ? Division.unit[i].NormalizedHP() : 1f;
                // The rank-up marker also needs the RankUpMarker setting to be on.
                var canRankUp = hasUnit && Settings.Instance.Gameplay.RankUpMarker && Division.unit[i].CanRankUp();
                UnitInfos[i].SetHealth(normalizedHP);
                UnitInfos[i].SetRankUp(canRankUp, Settings.Instance.Gameplay.UnitRankUpColor);
            }
        }

        public void OnScroll(PointerEventData eventData)
        {
            // Scrolling has an effect only on the map and only while the pointer is over the HP
            // bar or a unit icon.
            if (Mode != ControllerMode.Map) { return; }
            if (GetHealTarget(eventData) == null) { return; }

            // Positive y moves to the next fraction; zero or negative moves to the previous one.
            if (eventData.scrollDelta.y > 0f) { NormalizedHeal.Next(); } 
            else { NormalizedHeal.Prev(); }

            UpdateTooltip();
        }

        /// <summary>
        /// Maps the hovered object to what would be healed: the HP bar takes priority and returns
        /// the whole division, an occupied slot's icon returns its unit, anything else returns
        /// null.
        /// </summary>
        private IHealControl GetHealTarget(PointerEventData eventData)
        {
            if (eventData.hovered.Contains(HPBar)) { return Division; }
            for (int i = 0; i < Division.divs.Length; i++)
            {
                if (Division.CheckUnit(i) && eventData.hovered.Contains(UnitIcons[i])) { return Division.unit[i]; }
            }
            return null;
        }

        private void Heal(PointerEventData eventData)
        {
            IHealControl healControl = GetHealTarget(eventData);
            if (healControl == null) { return; }

            if (TryHeal(healControl))
            {
                // The panel is redrawn and the heal sound played only when gold was actually
                // spent.
                Target.DataDaraw();
                Sounds.Heal();
            }
        }

        /// <summary>
        /// Charges gold and heals at the current fraction. With a cost of 120: 100 gold shows the
        /// cost error and heals nothing; 150 gold leaves 30 and applies the heal. A cost of 0 or
        /// less returns false with no message.
        /// </summary>
        private bool TryHeal(IHealControl target)
        {
            var cost = target.GetHealthCost(NormalizedHeal);
            if (cost <= 0) { return false; }

            if (cost > Currencies.Gold)
            {
                RootController.Notify(Textes.HealCostError, cost);
                Sounds.NotEnoughResources();
                return false;
            }

            Currencies.Gold -= cost;
            target.Heal(NormalizedHeal);
            return true;
        }

        /// <summary>
        /// Sets highlight per occupied slot from membership in units; empty slots are left as they
        /// are.
        /// </summary>
        public void HighlightUnits(List<UnitData> units)
        {
            for (int i = 0; i < Division.divs.Length; i++)
            {
                if (Division.CheckUnit(i))
                {
                    var unit = Division.unit[i];
                    var isHighlighted = units.Contains(unit);
                    UnitInfos[i].SetHighlight(isHighlighted, Settings.Instance.Gameplay.UnitHighlightColor);
                }
            }
        }
    }
}
