/*
 * Finds which visible reels of a spin response hold a given icon, either filling the whole column
 * or appearing anywhere in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot196;

internal static class Slot196Helper
{
    /// <summary>
    /// Returns the ViewReels column indices the predicate accepts, in ascending order; for example,
    /// columns [[4,4,4],[1,4,2]] with icon 4 give [0] for fast cash and [0,1] for random wild.
    /// </summary>
    private static List<int> GetWildReels(SpinResponse current, Func<IEnumerable<int>, bool> comparer)
    {
        List<int> result = new List<int>();
        List<List<int>> reels = current.ViewReels;
        for (int i = 0; i < reels.Count; i++)
        {
            List<int> x = reels[i];
            if (comparer(x))
            {
                result.Add(i);
            }
        }

        return result;
    }

    public static List<int> GetFastCashReels(SpinResponse current, int iconId) =>
        GetWildReels(
            current,
            x => x.All(y => y == iconId));

    public static List<int> GetRandomWildReels(SpinResponse current, int iconId) =>
        GetWildReels(
            current,
            x => x.Any(y => y == iconId));
}
