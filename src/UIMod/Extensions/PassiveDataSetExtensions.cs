/*
 * Extension helpers for passive skills: AnyMatch tests whether the skill's name contains any of
 * the given strings, and IsValid requires a non-null skill with a non-empty id.
 */
#nullable enable

using System.Collections.Generic;
using JetBrains.Annotations;

namespace UIMod.Extensions;

[PublicAPI]
public static class PassiveDataSetExtensions
{
    public static bool AnyMatch(this DataSet.PassiveDataSet skill, List<string> names)
    {
        // The skill name is lowercased but the search strings are used as given. A null or empty
        // name never matches, while an empty search string matches any non-empty name.
        string? skillName = skill.name?.ToLowerInvariant();
        if (string.IsNullOrEmpty(skillName))
        {
            return false;
        }

        foreach (var name in names)
        {
            if (skillName.Contains(name))
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsValid(this DataSet.PassiveDataSet? skill) => skill is not null ? !string.IsNullOrEmpty(skill.id) : false;
}
