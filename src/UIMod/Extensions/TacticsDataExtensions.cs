/*
 * Writes the comment of each tactic slot as one line, exactly total lines, with an empty line for
 * slots past the list end or without a valid id. IsValid requires a non-null tactic with a
 * non-empty id.
 */
#nullable enable

using System.Collections.Generic;
using System.Text;
using DataSet;
using UIMod.Game;

namespace UIMod.Extensions;

public static class TacticsDataExtensions
{
    public static bool IsValid(this TacticsData? tactic) => tactic is not null ? !string.IsNullOrEmpty(tactic.id) : false;

    public static void Append(this List<TacticsData> tactics, int total, StringBuilder output)
    {
        for (int i = 0; i < total; i++)
        {
            var tactic = (i < tactics.Count) ? tactics[i] : null;
            string text = tactic.IsValid() ? Tactics.ById(tactic!.id)!.comment : string.Empty;
            output.AppendLine(text);
        }
    }
}
