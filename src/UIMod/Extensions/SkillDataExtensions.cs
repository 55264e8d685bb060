/*
 * Writes skill slots as text lines into a caller's StringBuilder. Both methods write exactly total
 * lines, reading slot i from the list. Slots past the end of the list or without a valid id count
 * as empty, so output stays line-aligned with a fixed slot count; valid ids must be known to
 * Skills.
 */
using System.Collections.Generic;
using System.Text;
using DataSet;
using UIMod.Game;

#nullable enable

namespace UIMod.Extensions;

public static class SkillDataExtensions
{
    public static bool IsValid(this SkillData? skill) => skill is not null ? !string.IsNullOrEmpty(skill.id) : false;

    public static void AppendDescription(this List<SkillData> skills, int total, StringBuilder output)
    {
        for (int i = 0; i < total; i++)
        {
            var skill = (i < skills.Count) ? skills[i] : null;
            string text = skill.IsValid() ? Skills.ById(skill!.id)!.comment : string.Empty;
            output.AppendLine(text);
        }
    }

    public static void AppendName(
        this List<SkillData> skills,
        int total,
        string color,
        List<string> highlightedIds,
        StringBuilder output,
        string tagName)
    {
        // ReSharper disable once ForCanBeConvertedToForeach
        for (int i = 0; i < total; i++)
        {
            var skill = (i < skills.Count) ? skills[i] : null;
            if (!skill.IsValid())
            {
                output.AppendLine(string.Empty);
                continue;
            }

            var passive = Skills.ById(skill!.id)!;
            // A highlighted skill is wrapped in the given tag outside the color tag. With tag b,
            // color #fff and power 3, the line is "<b><color=#fff>Name [3]</color></b>".
            bool highlight = highlightedIds.Contains(passive.id);
            if (highlight)
            {
                _ = output.Append('<').Append(tagName).Append('>');
            }

            _ = output.Append("<color=");
            _ = output.Append(color);
            _ = output.Append('>');
            _ = output.Append(passive.name);
            // Power appears in brackets only when it is positive.
            if (skill.power > 0)
            {
                _ = output.Append(" [");
                _ = output.Append(skill.power);
                _ = output.Append(']');
            }

            _ = output.Append("</color>");
            if (highlight)
            {
                _ = output.Append("</").Append(tagName).Append('>');
            }

            _ = output.AppendLine();
        }
    }
}
