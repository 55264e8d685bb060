/*
 * Search text and toggle states live in the shared UIState.Research, not in this component.
 * InitOnce builds the autocomplete box and two toggles, and their handlers only write into that
 * state. The state's OnChange then runs UpdateView. UpdateView copies the state back into the
 * widgets, refreshes the researchable units and the per-skill counts the autocomplete shows, finds
 * the matching units, and hands them to the root. OnDestroy unhooks from the state, which outlives
 * this component.
 */
using System.Collections.Generic;
using UIMod.Game;
using UIMod.Unity.Components;
using UIMod.Unity.DataObjects;
using UIMod.Unity.Extensions;
using static UIMod.Unity.ModAssets;
using UIMod.Unity.Widgets;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// Adds a skill search box and two filter toggles to the research page, and hands the ids of the
    /// researchable units that match to the root, which the cells highlight.
    /// </summary>
    public class ResearchListController : ComponentDependent<ResearchListHandler, ResearchController>
    {
        /// <summary>
        /// Filled by FindUnits, and the same instance is handed to RootController.Units on each
        /// update.
        /// </summary>
        private readonly List<string> units = new List<string>();
        private readonly ResearchableUnits researchableUnits = new ResearchableUnits();
        /// <summary>
        /// The autocomplete's display list reads its quantities from this, since InitOnce assigns
        /// it there, so it is cleared and refilled in place rather than replaced.
        /// </summary>
        private readonly QuantityDictionary<string> availableUnitsWithSkill = new QuantityDictionary<string>();

        /// <summary>
        /// Anchored positions laid out left to right with a 10 pixel gap: 171 + 170 + 10 = 351, and
        /// 351 + 120 + 10 = 481.
        /// </summary>
        protected static Rect AutocompleteRect = new Rect(new Vector2(171f, -68f), new Vector2(170f, 34f));
        protected static Rect AllSkillsRect = new Rect(new Vector2(351f, -68f), new Vector2(120f, 34f));
        protected static Rect UnlockedMedalsRect = new Rect(new Vector2(481f, -68f), new Vector2(180f, 34f));

        private AutocompleteRoot autocompleteRoot;
        private LabeledToggle allSkills;
        private LabeledToggle unlockedMedals;

        private UIState.ResearchState State { get { return UIState.Research; } }
        private AutocompleteNamedEntity Autocomplete { get { return autocompleteRoot.Autocomplete; } }
        private InputFieldAdapter Filter { get { return Autocomplete.InputFieldAdapter; } }

        protected override void InitOnce()
        {
            base.InitOnce();
            autocompleteRoot = UIWidgets.Utilities.Instantiate(Refs.AutocompleteRoot, transform, false);
            autocompleteRoot.SetAnchoredRect(AutocompleteRect);
            Autocomplete.DisplayListView.Quantity = availableUnitsWithSkill;
            Autocomplete.DataSource = Game.Skills.SearchableSkills;

            // Set before the listener is added, so the initial value does not write back into the
            // state.
            Filter.Value = State.Input;
            (Filter.placeholder as Text).text = Textes.FilterSkillsPlaceholder;
            Filter.onValueChanged.AddListener(FilterChanged);

            allSkills = CreateToggle(Refs.FilterToggle, AllSkillsRect, Textes.FilterAnySkill, Textes.FilterAllSkills);
            allSkills.Toggle.onValueChanged.AddListener(AllSkillsChanged);
            unlockedMedals = CreateToggle(Refs.FilterCheckbox, UnlockedMedalsRect, Textes.FilterAnyMedallions, Textes.FilterUnlockedMedallions);
            unlockedMedals.Toggle.onValueChanged.AddListener(UnlockedMedalsChanged);

            // The first UpdateView draws the current state, and later ones follow each state
            // change.
            State.OnChange += UpdateView;
            UpdateView();
        }

        protected void OnDestroy()
        {
            State.OnChange -= UpdateView;
            if (Filter != null) { Filter.onValueChanged.RemoveListener(FilterChanged); }
        }

        private LabeledToggle CreateToggle(LabeledToggle prefab, Rect rect, string labelOff, string labelOn)
        {
            var toggle = UIWidgets.Utilities.Instantiate(prefab, transform, false);
            toggle.Init();
            toggle.SetAnchoredRect(rect);
            toggle.SetLabels(labelOff, labelOn);
            return toggle;
        }

        // These write to shared state only; the redraw comes through the state's OnChange.
        private void FilterChanged(string input)
        {
            State.Input = Filter.Value;
        }

        private void AllSkillsChanged(bool isOn)
        {
            State.AllSkills = isOn;
        }

        private void UnlockedMedalsChanged(bool isOn)
        {
            State.UnlockedMedals = isOn;
        }

        private void UpdateView()
        {
            UpdateInputs();
            // Rebuilt on every update, so units of pages opened since the last one count too.
            researchableUnits.Update();
            availableUnitsWithSkill.Clear();
            // The counts depend on the medals toggle, so flipping it changes the autocomplete
            // quantities too.
            researchableUnits.GetAvailableBySkills(availableUnitsWithSkill, State.UnlockedMedals);
            FindUnits();
            // Assigned on every update so UnitsChanged fires even though the list instance stays
            // the same.
            RootController.Units = units;
        }

        private void UpdateInputs()
        {
            // This keeps the widgets matching the state when the state was changed from outside
            // this component.
            Filter.Value = State.Input;
            allSkills.IsOn = State.AllSkills;
            unlockedMedals.IsOn = State.UnlockedMedals;
        }

        private void FindUnits()
        {
            // The found skills are used only inside this block, before the object Find returns is
            // disposed.
            using (Game.Skills.Find(State.Input, out var skills))
            {
                Game.Units.WithInitialSkills(skills, State.AllSkills, State.UnlockedMedals, researchableUnits, units);
            }
        }
    }
}
