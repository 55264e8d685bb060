/*
 * Looks up tactic data sets by id from the live list in the game's user data. The id index is
 * built on the first lookup from valid entries, with later duplicates replacing earlier ones. It
 * is not rebuilt, so tactics added to All afterwards are not found by ById.
 */
#nullable enable

using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;

namespace UIMod.Game;

public static class Tactics
{
    #region Properties

    public static List<TacticsDataSet> All => GameDatas.Instance.userData.tacticsDatas;

    #endregion

    #region Methods

    private static void Load()
    {
        if (id2tactic is not null)
        {
            return;
        }

        id2tactic = [];

        foreach (var tactic in All)
        {
            if (tactic.IsValid())
            {
                id2tactic[tactic.id] = tactic;
            }
        }
    }

    public static TacticsDataSet? ById(string id)
    {
        Load();
        return TryGetById(id, out var tactic) ? tactic : null;
    }

    public static bool TryGetById(string id, out TacticsDataSet tactic)
    {
        Load();
        return id2tactic!.TryGetValue(id, out tactic!);
    }

    #endregion

    #region Fields

    private static Dictionary<string, TacticsDataSet>? id2tactic;

    #endregion
}
