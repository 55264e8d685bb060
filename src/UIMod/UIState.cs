/*
 * Keeps two shared filter-state objects in static readonly fields, so every screen that reads them
 * sees the same instance for the whole run. Each property setter passes its backing field by ref
 * to ObservableData.Change instead of assigning it directly. A research filter starts with Input
 * null, AllSkills false and UnlockedMedals true.
 */
using UIWidgets;

namespace UIMod
{
    public static class UIState
    {
        //
        // Fields
        //

        public static readonly ResearchState Research = new ResearchState();
        public static readonly EquipmentState Equipment = new EquipmentState();

        //
        // Classes
        //

        public class ResearchState : ObservableData
        {
            private string input;
            private bool allSkills = false;
            private bool unlockedMedals = true;

            public string Input
            {
                get { return input; }
                set { Change(ref input, value); }
            }

            public bool AllSkills
            {
                get { return allSkills; }
                set { Change(ref allSkills, value); }
            }

            public bool UnlockedMedals
            {
                get { return unlockedMedals; }
                set { Change(ref unlockedMedals, value); }
            }
        }

        public class EquipmentState : ObservableData
        {
            private string input;

            public string Input
            {
                get { return input; }
                set { Change(ref input, value); }
            }
        }
    }
}
