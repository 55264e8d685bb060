/*
 * Extension helpers for items. SkillsText writes one line per attached skill slot, and HasAnySkill
 * tests attached skill ids against a list. IsValid treats an item as present only when it is
 * non-null with a non-empty id.
 */
using System.Collections.Generic;
using UIMod.Utilities;
using UIWidgets.Pool;

#nullable enable

namespace UIMod.Extensions;

public static class ItemDataSetExtensions
{
    public static string SkillsText(this DataSet.ItemDataSet item)
    {
        using var _ = StringBuilderPool.Get(out var sb);
        // Always writes exactly two lines, for attach slots 0 and 1. An invalid slot or an unknown
        // id gives an empty line, so line positions stay aligned with slots.
        for (int i = 0; i < 2; i++)
        {
            var skill = item.attach[i];
            var line = skill.IsValid() ? Game.Skills.ById(skill.id)?.comment ?? string.Empty : string.Empty;
            sb.AppendLine(line);
        }

        return sb.ToString();
    }

    public static bool HasAnySkill(this DataSet.ItemDataSet item, List<string> skillIds)
    {
        foreach (DataSet.SkillData skill in item.attach)
        {
            if (skillIds.Contains(skill.id))
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsValid(this DataSet.ItemDataSet? item) => item is not null ? !string.IsNullOrEmpty(item.id) : false;
}
