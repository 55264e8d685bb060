/*
 * Splits a filter string into lowercase search terms held in a pooled list, which the caller
 * releases by disposing the returned PooledList.
 */
using System;
using System.Collections.Generic;
using UIWidgets.Pool;

namespace UIMod.Utilities
{
    public static class StringUtilities
    {
        public static ListPool<string>.PooledList Split(string input, out List<string> result)
        {
            var list = ListPool<string>.Get(out result);
            // Null or empty input returns the pooled list still empty.
            if (string.IsNullOrEmpty(input))
                return list;

            var parts = input.Split(Settings.FilterDelimiters, StringSplitOptions.RemoveEmptyEntries);
            var total = 0;
            foreach (var p in parts)
            {
                var c = p.Trim();
                // Entries that are only whitespace survive RemoveEmptyEntries and are dropped here
                // once trimmed.
                if (c.Length > 0)
                {
                    result.Add(c.ToLowerInvariant());
                    total += c.Length;
                }
            }

            // total counts trimmed characters across all terms, so "Fire, ;ic" gives "fire" and
            // "ic" with total 6; if that is below FilterMinLength, every term is discarded.
            if (total < UIMod.Game.Localization.FilterMinLength)
                result.Clear();

            return list;
        }
    }
}
