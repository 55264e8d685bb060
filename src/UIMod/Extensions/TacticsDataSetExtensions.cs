/*
 * Treats a tactic data set as valid only when it is non-null with a non-empty id.
 */
using UIMod.Game;
using UIMod.Unity.DataObjects;

#nullable enable

namespace UIMod.Extensions;

public static class TacticsDataSetExtensions
{
    public static bool IsValid(this DataSet.TacticsDataSet? tactic) => tactic is not null ? !string.IsNullOrEmpty(tactic.id) : false;
}
