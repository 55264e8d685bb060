/*
 * Catalog of passive skills read once from the game's binary data. Each public accessor calls
 * Load, which on first use reads the table and indexes valid skills by id and by lowercased name.
 * Later calls return at once, and the table is not reloaded. SearchableSkills and Find build on
 * these indexes for lookup by name.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;
using UIMod.Unity.DataObjects;
using UIMod.Unity.Extensions;
using UIMod.Utilities;
using UIWidgets.Pool;

#nullable enable

namespace UIMod.Game;

public static class Skills
{
    #region Constants

    /// <summary>
    /// The type value for assist skills, which SearchableSkills and the division skill listings
    /// leave out.
    /// </summary>
    public static readonly int TypeAssist = 6;

    #endregion

    #region Properties

    public static List<PassiveDataSet> All
    {
        get
        {
            Load();
            return skills!;
        }
    }

    public static List<NamedEntity> SearchableSkills
    {
        get
        {
            // Built once on first access from valid, non-assist skills and kept afterwards.
            if (searchableSkills is null)
            {
                searchableSkills = [];
                foreach (var skill in All)
                {
                    if (skill.IsValid() && (skill.type != TypeAssist))
                    {
                        searchableSkills.Add(new(skill.id, skill.name));
                    }
                }
            }

            return searchableSkills;
        }
    }

    #endregion

    #region Methods

    private static void Load()
    {
        if (skills is not null)
        {
            return;
        }

        skills = BinaryLoad.ReadDataSet<PassiveDataSet>();

        foreach (var skill in skills)
        {
            if (skill.IsValid())
            {
                id2skill[skill.id] = skill;
                // Names are indexed lowercased, which makes TryGetByName case-insensitive; with
                // duplicate ids or names, the later entry wins.
                name2skill[skill.name.ToLowerInvariant()] = skill;
            }
        }
    }

    public static PassiveDataSet? ById(string id)
    {
        Load();
        return TryGetById(id, out var skill) ? skill : null;
    }

    public static PassiveDataSet? ByName(string name)
    {
        Load();
        return TryGetByName(name, out var skill) ? skill : null;
    }

    public static bool TryGetById(string id, out PassiveDataSet skill)
    {
        Load();
        return id2skill.TryGetValue(id, out skill!);
    }

    public static bool TryGetByName(string name, out PassiveDataSet skill)
    {
        Load();
        return name2skill.TryGetValue(name.ToLowerInvariant(), out skill!);
    }

    /// <summary>
    /// The returned handle owns result: dispose it to give the list back to the pool, and do not
    /// use result after that.
    /// </summary>
    public static ListPool<PassiveDataSet>.PooledList Find(string input, out List<PassiveDataSet> result)
    {
        var disposable = ListPool<PassiveDataSet>.Get(out result);
        Find(input, result);
        return disposable;
    }

    /// <summary>
    /// First tries exact matches: each trimmed piece of the split input must name a skill, ignoring
    /// case, and matches are added in input order. The first unknown piece ends that pass. Output
    /// is then cleared and refilled with every skill whose name contains any piece.
    /// </summary>
    public static void Find(string input, List<PassiveDataSet> output)
    {
        using var _ = StringUtilities.Split(input, out var names);
        // Empty input leaves output untouched.
        if (names.IsEmpty())
        {
            return;
        }

        foreach (var name in names)
        {
            if (!TryGetByName(name.Trim(), out var skill))
            {
                break;
            }

            output.Add(skill);
        }

        // This count check assumes output was empty on entry.
        if (names.Count == output.Count)
        {
            return;
        }

        output.Clear();
        foreach (var skill in All)
        {
            if (skill.AnyMatch(names!))
            {
                output.Add(skill);
            }
        }
    }

    #endregion

    #region Fields

    private static List<PassiveDataSet>? skills;
    private static readonly Dictionary<string, PassiveDataSet> id2skill = [];
    private static readonly Dictionary<string, PassiveDataSet> name2skill = [];
    private static List<NamedEntity>? searchableSkills;

    #endregion
}
