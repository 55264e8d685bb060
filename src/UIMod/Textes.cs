/*
 * Holds the mod's English UI strings as mutable static fields, so other code can replace them at
 * runtime. HealCostError is a composite format string whose {0} takes the amount of gold needed.
 */
namespace UIMod
{
    public static class Textes
    {
        //
        // Public fields
        //

        public static string HealCostError = "Not enough gold to heal. You need {0} gold to proceed.";
        public static string FilterSkillsPlaceholder = "Skills...";
        public static string FilterAnySkill = "Any Skill";
        public static string FilterAllSkills = "All Skills";
        public static string FilterAnyMedallions = "Any Medallions";
        public static string FilterUnlockedMedallions = "Unlocked Medallions";
    }
}
