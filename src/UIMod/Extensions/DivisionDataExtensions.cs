/*
 * Builds rich-text summaries of a division's skills for display. SkillsText walks every occupied
 * unit slot through GetSkills and AddSkills. These sum power per skill id into the shared static
 * skillsSummary dictionary. Positive, non-assist totals then become SkillView entries, sorted by
 * SkillViewComparison and colored by GetSkillColor. SkillsTextBasedOnBattleCalc instead asks the
 * division for per-skill counts and can also list assist tricks; SkillsText appends that listing
 * after a separator when CompareSkillsText is set. skillsSummary is one static dictionary, so
 * GetSkills clears it on each call and its contents last only until the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using JetBrains.Annotations;
using UIMod.Game;
using UIMod.Utilities;
using UIWidgets.Pool;

// ReSharper disable InconsistentNaming
#pragma warning disable SA1307

#nullable enable

namespace UIMod.Extensions;

[PublicAPI]
public static class DivisionDataExtensions
{
    #region View

    /// <summary>
    /// Sorting key for one line of SkillsText output; it holds a skill's id, type, display name and
    /// summed power.
    /// </summary>
    private readonly struct SkillView(string id, int type, string name, int power)
    {
        public readonly string Id = id;
        public readonly int Type = type;
        public readonly string Name = name;
        public readonly int Power = power;

        /// <summary>
        /// Maps a type through type2order, so types 5, 2, 3, 1, 4 and 0 sort in that order (orders
        /// 0 to 5). A type of 6 or more, such as TypeAssist, uses its own value and sorts after all
        /// of them.
        /// </summary>
        public int Order => Type >= type2order.Length ? Type : type2order[Type];

        public override string ToString()
        {
            // Produces one colored line ending in a newline, for example "Name: 12" inside the
            // type's color tag.
            return $"<color={GetSkillColor(Type)}>{Name}: {Power}</color>\n";
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Types 1 to 6 get distinct hex colors; any other type, including 0, falls back to a light
    /// grey.
    /// </summary>
    private static string GetSkillColor(int type)
    {
        return type switch
        {
            1 => "#ffd700",
            2 => "#00bfff",
            3 => "#fa8072",
            4 => "#90ee90",
            5 => "#00fa9a",
            6 => "#ffc0cb",
            _ => "#EEEEEE",
        };
    }

    public static bool IsPlayer(this DivisionData division)
    {
        // A division counts as the player's only when its dominion value is exactly 1.
        return division.dominion is 1;
    }

    public static string SkillsText(this DivisionData division)
    {
        if (division is null)
        {
            return string.Empty;
        }

        using var _ = StringBuilderPool.Get(out var sb);

        // Refills skillsSummary with id-to-total-power for this division, discarding the previous
        // call's totals.
        GetSkills(division, skillsSummary);

        using var __ = ListPool<SkillView>.Get(out var skills);
        foreach (var id in skillsSummary.Keys)
        {
            int power = skillsSummary[id];
            // Drops totals of zero or less, ids unknown to Skills, and assist-type skills.
            if ((power > 0) && Skills.TryGetById(id, out var skill) && (skill.type != Skills.TypeAssist))
            {
                skills.Add(new(skill.id, skill.type, skill.name, power));
            }
        }

        // Orders by type order, then by name; for example, two type-2 skills come before any
        // type-1 skill and are alphabetical among themselves.
        skills.Sort(SkillViewComparison);

        foreach (var skill in skills)
        {
            sb.AppendFormat(skill.ToString());
        }

        // Appends the battle-calculation listing below a separator so both results can be
        // compared; this is off by default.
        if (CompareSkillsText)
        {
            sb.AppendLine("##########");
            sb.Append(division.SkillsTextBasedOnBattleCalc());
        }

        return sb.ToString();
    }

    /// <summary>
    /// Scans each index of divs and skips slots that CheckUnit rejects. For every remaining unit it
    /// adds base, title and equip skills, and adds leader skills only for the unit whose index
    /// equals division.leader.
    /// </summary>
    private static void GetSkills(DivisionData division, Dictionary<string, int> summary)
    {
        summary.Clear();

        for (int index = 0; index < division.divs.Length; index++)
        {
            if (!division.CheckUnit(index))
            {
                continue;
            }

            var unit = division.unit[index];
            AddSkills(unit.unitDatas.skillBase, summary);

            if (division.leader == index)
            {
                AddSkills(unit.unitDatas.leader, summary);
            }

            AddSkills(unit.skillTitle, summary);
            AddSkills(unit.skillEquip, summary);
        }
    }

    /// <summary>
    /// Adds each skill's power to the running total for its id, so the same skill with powers 3 and
    /// 4 on two units totals 7. Null entries and entries with the NULL id are skipped.
    /// </summary>
    private static void AddSkills(List<SkillData> divisionSkills, Dictionary<string, int> summary)
    {
        foreach (var skill in divisionSkills)
        {
            if ((skill is null) || (skill.id == HDDataSetDef.NULL))
            {
                continue;
            }

            if (!summary.TryGetValue(skill.id, out int currentPower))
            {
                currentPower = 0;
            }

            summary[skill.id] = skill.power + currentPower;
        }
    }

    /// <summary>
    /// Lists per-skill counts computed by the division's own GetCountPassive rather than by summing
    /// unit skill lists.
    /// </summary>
    public static string SkillsTextBasedOnBattleCalc(this DivisionData division)
    {
        if (division is null)
        {
            return string.Empty;
        }

        using var __ = ListPool<string>.Get(out var ids);
        // Collects the id of every skill with a positive type; position i in ids is the position
        // GetCountPassive fills in the counts list.
        foreach (var skill in Skills.All)
        {
            if (skill.type > 0)
            {
                ids.Add(skill.id);
            }
        }

        // The counts list is sized to ids and reset to zero before GetCountPassive fills it by
        // reference.
        var countPassive = new BattleSystem.BattleCalc.BattleCountPassiveList
        {
            count = HDDataSetDef.SetInitialize(ids.Count, 0)
        };
        for (int i = 0; i < countPassive.count.Count; i++)
        {
            countPassive.count[i] = 0;
        }

        division.GetCountPassive(ids, ref countPassive.count);

        using var ___ = StringBuilderPool.Get(out var sb);

        for (int index = 0; index < countPassive.count.Count; index++)
        {
            var skill = Skills.ById(ids[index])!;
            int count = countPassive.GetCount(index);
            if ((skill.type != Skills.TypeAssist) && (count > 0))
            {
                sb.AppendFormat(
                    "<color={0}>{1}: {2}</color>\n",
                    GetSkillColor(skill.type),
                    skill.name,
                    count);
            }
        }

        // Off by default; when set, lists each assist trick of the division with a power computed
        // from its first trick id.
        if (IncludeAssistCreatedSkills)
        {
            var list = division.battle.trick.assist;
            // ReSharper disable once ForCanBeConvertedToForeach
            for (int i = 0; i < list.Count; i++)
            {
                var skill = Skills.ById(list[i].trick[0].id)!;
                int power = 0;
                // For T039, power is the highest slot with a positive value. T038 calls
                // BTL_CalcTrickSkillPower with STRT038 and 1. Every other trick adds WIS_T to its
                // base power.
                if (list[i].trick[0].id is "T039")
                {
                    power = GetT039(list[i].BTL_CalcTrickSkillT039());
                }
                else if (list[i].trick[0].id is "T038")
                {
                    power = list[i].BTL_CalcTrickSkillPower(HDDataSetDef.STRT038, 1);
                }
                else
                {
                    power = list[i].trick[0].power + (int)list[i].WIS_T;
                }

                sb.AppendFormat(
                    "<color={0}>{1}: {2}</color>\n",
                    GetSkillColor(Skills.TypeAssist),
                    skill.name,
                    power);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Returns the 1-based index of the last positive entry, so [3, 0, 2, 0] gives 3; an empty
    /// list, or one with no positive entry, gives 0.
    /// </summary>
    private static int GetT039(List<int> t039)
    {
        int power = 0;
        for (int i = 0; i < t039.Count; i++)
        {
            if (t039[i] > 0)
            {
                power = i + 1;
            }
        }

        return power;
    }

    /// <summary>
    /// Returns the comment of the division's trick skill, or an empty string when there is no trick
    /// or its id is not a known skill.
    /// </summary>
    public static string AssistSkillText(this DivisionData division)
    {
        var skill = division.GetTrick();
        if (skill is null)
        {
            return string.Empty;
        }

        var passive = Skills.ById(skill.id);
        return passive is null ? string.Empty : passive.comment;
    }
    
    /// <summary>
    /// Returns the last character of the trick's name, or '\0' when there is no trick or the name
    /// is empty.
    /// </summary>
    public static char AssistCode(this DivisionData division)
    {
        var skill = division.GetTrick();
        if (skill is null)
        {
            return '\0';
        }
        
        string name = skill.name;
        return name.Length > 0 ? name[name.Length - 1] : '\0';
    }
    
    #endregion

    #region Fields

    /// <summary>
    /// Indexed by skill type; each value is that type's sort position, used by SkillView.Order.
    /// </summary>
    private static readonly int[] type2order =
    [
        5,
        3,
        1,
        2,
        4,
        0,
    ];

    private static readonly Dictionary<string, int> skillsSummary = [];

    private static readonly Comparison<SkillView> SkillViewComparison = (x, y) =>
    {
        int result = x.Order.CompareTo(y.Order);
        return result is 0 ? x.Name.CompareTo(y.Name) : result;
    };

    private static bool IncludeAssistCreatedSkills = false;
    private static bool CompareSkillsText = false;

    #endregion
}
