/*
 * Queries the player's units. WithItem collects units that equip a given item. WithInitialSkills
 * returns ids of allowed units whose starting skills match a set of skills, optionally requiring
 * their research medals to be unlocked. Both clear output first.
 */
#nullable enable

using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;
using UIMod.Unity.Extensions;
using UIWidgets.Pool;

namespace UIMod.Game;

public static class Units
{
    #region Properties

    public static List<UnitData> All => GameDatas.Instance.userData.UnitData.player;

    #endregion

    #region Methods

    public static void WithItem(ItemDataSet request, List<UnitData> output)
    {
        output.Clear();

        if (request is null)
        {
            return;
        }

        foreach (var unit in All)
        {
            if (unit is null)
            {
                continue;
            }

            foreach (var equip in unit.equip)
            {
                // A unit is added at most once, even when it equips several copies of the item.
                if (equip.id == request.id)
                {
                    output.Add(unit);
                    break;
                }
            }
        }

        // Sorted by division, then by unique.
        output.Sort(UnitsComparison);
    }

    public static void WithInitialSkills(
        List<PassiveDataSet> skills,
        bool allSkills,
        bool allMedalsUnlocked,
        ResearchableUnits allowed,
        List<string> output)
    {
        output.Clear();
        if (skills.Count == 0)
        {
            return;
        }

        using var __ = ListPool<string>.Get(out var skillIds);
        foreach (var skill in skills)
        {
            skillIds.Add(skill.id);
        }

        foreach (var unit in All)
        {
            if (!unit.IsValid() || !allowed.Contains(unit.id))
            {
                continue;
            }

            // allSkills chooses between requiring every listed skill and requiring at least one.
            bool hasInitialSkills = allSkills
                ? unit.HasAllInitialSkill(skillIds)
                : unit.HasAnyInitialSkill(skillIds);
            if (!hasInitialSkills)
            {
                continue;
            }

            // Hired units skip the medal check; other units need every medal for their research
            // unlocked according to allowed.
            if (allMedalsUnlocked && !unit.IsHired() && !allowed.IsAllMedalsUnlocked(unit))
            {
                continue;
            }

            // Ids are added in the order of All.
            output.Add(unit.id);
        }
    }

    #endregion

    #region Fields

    private static readonly System.Comparison<UnitData> UnitsComparison = (x, y) =>
    {
        int result = x.division.CompareTo(y.division);
        return result is 0 ? x.unique.CompareTo(y.unique) : result;
    };

    #endregion
}
