/*
 * Extension helpers for the game's UnitData: health ratio, rich-text skill and tactic listings
 * built with pooled StringBuilders, skill-set tests, a list of an item's owners, and checks for
 * rank-up, leadership, hiring and validity. Skill tests read only the unit's base and leader
 * skills, while the text builders also add title, equipment and trick skills. Several helpers fill
 * a collection supplied by the caller instead of returning a new one.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using UIMod.Game;
using UIMod.Unity.Extensions;
using UIMod.Utilities;
using UIWidgets.Pool;
using UnityEngine;
using static HDDataSetDef;

namespace UIMod.Extensions
{
    public static class UnitDataExtensions
    {
        /// <summary>
        /// The float casts keep the result fractional: HP 30 of MAXHP 120 gives 0.25.
        /// </summary>
        public static float NormalizedHP(this UnitData unit)
        {
            return ((float)unit.HP) / ((float)unit.MAXHP);
        }
        
        /// <summary>
        /// Sections are appended in a fixed order (base, leader, title, equipment, trick), each
        /// with its own UNITDATASET constant.
        /// </summary>
        public static string SkillDescriptions(this UnitData unit)
        {            
            using (StringBuilderPool.Get(out var builder))
            {
                unit.unitDatas.skillBase.AppendDescription(UNITDATASET_SKILLBASE, builder);
                unit.unitDatas.leader.AppendDescription(UNITDATASET_LEADER, builder);
                unit.skillTitle.AppendDescription(UNITDATASET_SKILLETITLE, builder);
                unit.skillEquip.AppendDescription(UNITDATASET_SKILLEQUIP, builder);
                unit.trick.AppendDescription(UNITDATASET_TRICK, builder);
                return builder.ToString();
            }
        }
        
        public static string TacticDescriptions(this UnitData unit)
        {
            using (StringBuilderPool.Get(out var builder))
            {
                unit.tactics.Append(UNITDATASET_TACTICS, builder);
                return builder.ToString();
            }
        }
        
        public static string SkillNames(this UnitData unit, List<PassiveDataSet> highlighted, string tagName)
        {
            // Highlighted skills are reduced to their ids so AppendName can compare by id.
            using (ListPool<string>.Get(out var highlightedIDs))
            {
                foreach (var skill in highlighted) { highlightedIDs.Add(skill.id); }
                using (StringBuilderPool.Get(out var builder))
                {
                    var isLeader = unit.IsLeader();
                    unit.unitDatas.skillBase.AppendName(UNITDATASET_SKILLBASE, "black", highlightedIDs, builder, tagName);
                    // Leader skills are red only while the unit leads its division, grey
                    // otherwise; the trick skill is not listed here.
                    unit.unitDatas.leader.AppendName(UNITDATASET_LEADER, isLeader ? "red" : "grey", highlightedIDs, builder, tagName);
                    unit.skillTitle.AppendName(UNITDATASET_SKILLETITLE, "purple", highlightedIDs, builder, tagName);
                    unit.skillEquip.AppendName(UNITDATASET_SKILLEQUIP, "darkblue", highlightedIDs, builder, tagName);
                    return builder.ToString();
                }
            }
        }

        /// <summary>
        /// Adds base and leader skill ids to output; the HashSet drops duplicates, and unlike
        /// GetInitialSkills, no validity filter is applied.
        /// </summary>
        public static void GetUniqueBaseSkills(this UnitData unit, HashSet<string> output)
        {
            foreach (var skill in unit.unitDatas.skillBase) { output.Add(skill.id); }
            foreach (var skill in unit.unitDatas.leader) { output.Add(skill.id); }
        }
        
        /// <summary>
        /// With 35 units and max 30: a header with the item name, lines such as "1. &lt;unique&gt;
        /// (Div. 3)" for the first 30, then "... 5 more". A division of -1 drops the label, and
        /// division indexes are shown one-based.
        /// </summary>
        public static string EquipmentOwners(this List<UnitData> units, ItemDataSet item, int max = 30)
        {
            if (units.IsEmpty()) { return string.Empty; }
            using (StringBuilderPool.Get(out var builder))
            {
                builder.AppendFormat("<size=20>{0}</size>\n", item.name);
                for (var i = 0; i < Mathf.Min(max, units.Count); i++)
                {
                    var unit = units[i];
                    var divLabel = unit.division == -1 ? string.Empty : $"(Div. {unit.division + 1})";
                    builder.AppendFormat("{0}. {1} {2}\n", i + 1, unit.unique, divLabel);
                }
                if (units.Count > max) { builder.AppendFormat("... {0} more", units.Count - max); }
                return builder.ToString();
            }
        }
        
        public static bool CanRankUp(this UnitData unit)
        {
            var valorCost = unit.GetUnitRankUpCost();
            // True only at the rank's max level with a cost other than -1 that valor covers; for
            // example cost 50 and valor 60 gives true.
            return unit.level == unit.GetRankMaxLevel && valorCost != -1 && unit.valor >= valorCost;
        }
        
        public static bool HasAnyInitialSkill(this UnitData unit, List<string> skillIds)
        {
            // An empty filter matches every unit; any single shared id is enough.
            if (skillIds.IsEmpty()) { return true; }
            using (HashSetPool<string>.Get(out var unitSkills))
            {
                unit.GetInitialSkills(unitSkills);
                foreach (var id in skillIds)
                {
                    if (unitSkills.Contains(id)) { return true; }
                }
                return false;
            }
        }        
		
        public static bool HasAllInitialSkill(this UnitData unit, List<string> skillIds)
        {
            // An empty filter matches every unit; a single missing id fails.
            if (skillIds.IsEmpty()) { return true; }
            using (HashSetPool<string>.Get(out var unitSkills))
            {
                unit.GetInitialSkills(unitSkills);
                foreach (var id in skillIds)
                {
                    if (!unitSkills.Contains(id)) { return false; }
                }
                return true;
            }
        }
        
        /// <summary>
        /// Adds only valid base and leader skill ids; output is not cleared, so it accumulates
        /// across calls.
        /// </summary>
        public static void GetInitialSkills(this UnitData unit, HashSet<string> output)
        {
            foreach (var skill in unit.unitDatas.skillBase)
            {
                if (skill.IsValid()) { output.Add(skill.id); }
            }

            foreach (var skill in unit.unitDatas.leader)
            {
                if (skill.IsValid()) { output.Add(skill.id); }
            }
        }
        
        public static bool IsLeader(this UnitData unit)
        {
            var division = Divisions.WithUnit(unit);
            // A unit in no division is never a leader; otherwise its location must equal the
            // division's leader slot.
            return division != null && division.leader == unit.location;
        }
        
        public static bool IsHired(this UnitData unit)
        {
            // Needs a valid unit with a barrack other than -1.
            return unit.IsValid() && unit.barrack != -1;
        }
        
        public static bool IsValid(this UnitData unit)
        {
            // Invalid when null, when its id is null or empty, or when its index is -1.
            return unit != null && !string.IsNullOrEmpty(unit.id) && unit.index != -1;
        }
    }
}
