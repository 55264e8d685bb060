/*
 * Adds a skill filter with autocomplete to the equipment list and shows on each category button
 * how many items match. The filter text lives in the shared UIState.Equipment state; each OnChange
 * reruns the skill search, refills the per-category item lists, hands them to EquipmentController
 * and refreshes the count labels. The autocomplete shows quantities from availableItemsWithSkill,
 * filled once in InitOnce.
 */
using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;
using UIMod.Unity.Components;
using UIMod.Unity.DataObjects;
using UIMod.Unity.Extensions;
using static UIMod.Unity.ModAssets;
using UIMod.Unity.Widgets;
using UIWidgets;
using UIWidgets.Pool;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Components
{
    public class EquipmentListController : ComponentDependent<EquiplistHandler, EquipmentController>
    {
        /// <summary>
        /// One list per category, keys 0 to 12, reused for every filter run; the same instance is
        /// handed to the root controller each time.
        /// </summary>
        private readonly Dictionary<int, List<string>> items = new Dictionary<int, List<string>>();
        private readonly List<CountLabel> categoryLabels = new List<CountLabel>();
        private readonly QuantityDictionary<string> availableItemsWithSkill = new QuantityDictionary<string>();

        protected static Rect AutocompleteRect = new Rect(new Vector2(171f, -68f), new Vector2(170f, 34f));
        protected static Rect LabelRect = new Rect(new Vector2(4f, 4f), new Vector2(16f, 16f));

        protected static readonly int ItemCategories = 13;

        private AutocompleteRoot autocompleteRoot;
        
        private UIState.EquipmentState State { get { return UIState.Equipment; } }
        private AutocompleteNamedEntity Autocomplete { get { return autocompleteRoot.Autocomplete; } }
        private InputFieldAdapter Filter { get { return Autocomplete.InputFieldAdapter; } }

        protected override void InitOnce()
        {
            base.InitOnce();
            for (int i = 0; i < ItemCategories; i++) { items[i] = new List<string>(); }
            autocompleteRoot = UIWidgets.Utilities.Instantiate(Refs.AutocompleteRoot, transform, false);
            autocompleteRoot.SetAnchoredRect(AutocompleteRect);
            Autocomplete.DisplayListView.Quantity = availableItemsWithSkill;
            Autocomplete.DataSource = Game.Skills.SearchableSkills;
            
            // Set before the listener is added, so this first assignment cannot reach
            // FilterChanged.
            Filter.Value = State.Input;
            (Filter.placeholder as Text).text = Textes.FilterSkillsPlaceholder;
            Filter.onValueChanged.AddListener(FilterChanged);

            // One count label per category toggle, in toggle order; label i later shows
            // items[i].Count, so toggle order has to match category ids.
            foreach (var toggle in Target.GetFieldValue<Toggle[]>("_Button"))
            {
                var label = UIWidgets.Utilities.Instantiate(Refs.CountLabel, toggle.transform, false);
                label.Text.color = Settings.Instance.Gameplay.ItemHighlightColor;
                label.SetValue(0);
                label.SetAnchoredRect(LabelRect);
                categoryLabels.Add(label);
            };

            Game.Items.GetAvailableBySkills(availableItemsWithSkill);
            // Subscribed before the first render so later state changes keep the view current.
            State.OnChange += UpdateView;
            UpdateView();
        }
        
        protected void OnDestroy()
        {
            // The shared state outlives this component, so the handler is removed to stop calls
            // into it after destruction.
            State.OnChange -= UpdateView;
            if (Filter != null) { Filter.onValueChanged.RemoveListener(FilterChanged); }
        }

        private void FilterChanged(string input)
        {
            // Nothing is redrawn here; UpdateView runs only when State raises OnChange.
            State.Input = Filter.Value;
        }

        private void UpdateView()
        {
            UpdateInputs();
            FindItems();
            RootController.Items = items;
            UpdateCategoriesLabels();
        }

        private void UpdateInputs()
        {
            // Copies the stored input back into the field so changes made to State elsewhere show
            // in the box.
            Filter.Value = State.Input;
        }

        private void FindItems()
        {
            // skills is used only inside the using block, since the handle returned by Find is
            // disposed at its end.
            using (Game.Skills.Find(State.Input, out var skills))
            {
                Game.Items.WithSkills(skills, items);
            }
        }
        
        private void UpdateCategoriesLabels()
        {
            for (int i = 0; i < categoryLabels.Count; i++)
            {
                categoryLabels[i].SetValue(items[i].Count);
            }
        }
    }
}
