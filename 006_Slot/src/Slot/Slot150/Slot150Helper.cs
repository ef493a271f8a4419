/*
 * Counts how many cells across all view reels hold the icon value 9, and treats five or more as a
 * jackpot win; six such icons, for example, give true.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot150
{
    static class Slot150Helper
    {
        public static int CalculateIconsCount(List<List<int>> viewReels)
        {
            return viewReels.SelectMany(item => item).Count(item => item == 9);
        }

        public static bool IsJackpotWin(int itemsCount)
        {
            return itemsCount >= 5;
        }
    }
}
