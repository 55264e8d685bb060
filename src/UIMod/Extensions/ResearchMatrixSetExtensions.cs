/*
 * Computes research costs from a matrix row. CalculateCost fills a HireCost with the resource
 * price and medal prices for a given level. IsAllMedalsUnlocked applies the same medal price
 * formula, using the unit's position in opendata as the level, and checks that every medal the
 * unit would need is unlocked.
 */
using System;
using UIMod.Game;
using UIMod.Unity.DataObjects;

#nullable enable

namespace UIMod.Extensions;

public static class ResearchMatrixSetExtensions
{
    public static void CalculateCost(this DataSet.ResearchMatrixSet matrix, int level, HireCost output)
    {
        var paySprite = Sprites.Get(ExValue.resourceImage[matrix.pay]);
        // Price grows linearly with level: cost 100 and costcoef 20 at level 3 give 160.
        // Affordability compares the price with the currency of the pay type.
        int price = matrix.cost + (matrix.costcoef * level);
        output.Resource = new(price, paySprite, Currencies.OfType(matrix.pay) >= price, true);

        // Cleared first so the same HireCost can be refilled.
        output.Medals.Clear();
        for (int i = 0; i < Research.MaxMedalTypes; i++)
        {
            var medalioni = matrix.medalions[i];
            // A medal slot of -1 has no medal.
            if (medalioni is -1)
            {
                continue;
            }

            // Uses integer division by 10: a count of 25 and coef 3 at level 5 give (25 + 15) / 10
            // = 4. Prices of 0 are left out.
            int price1 = (matrix.medalioncounts[i] + (matrix.coef * level)) / 10;
            if (price1 > 0)
            {
                BaseCost medal = new(price1, Sprites.Medal(medalioni), Medals.All[medalioni] >= price1, Medals.IsUnlocked(medalioni));
                output.Medals.Add(medal);
            }
        }
    }

    /// <summary>
    /// Evaluate if this matrix contains all Medals unlock information of this unit.
    /// </summary>
    /// <param name="matrix">The matrix.</param>
    /// <param name="unit">The unit that we want to know.</param>
    /// <returns>Is this matrix contains this unit, and all its medals are unlocked.</returns>
    public static bool IsAllMedalsUnlocked(this DataSet.ResearchMatrixSet matrix, DataSet.UnitData unit)
    {
        // A null matrix or an already hired unit needs nothing unlocked.
        if ((matrix is null) || unit.IsHired())
        {
            return true;
        }

        int opendatai = Array.IndexOf(matrix.opendata, unit.index);
        if (opendatai is -1)
        {
            // Throws when the unit is not listed in opendata.
            throw new ArithmeticException("ResearchMatrixSet does not has unit " + unit.unitDatas.name);
        }

        for (int medalType = 0; medalType < Research.MaxMedalTypes; medalType++)
        {
            var medalioni = matrix.medalions[medalType];
            int price = (matrix.medalioncounts[medalType] + (matrix.coef * opendatai)) / 10;

            if ((medalioni is not -1) && (price > 0) && !Medals.IsUnlocked(medalioni))
            {
                return false;
            }
        }

        return true;
    }
}
