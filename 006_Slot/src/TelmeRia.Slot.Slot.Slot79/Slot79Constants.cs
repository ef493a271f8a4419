/*
 * Icon id groups for slot 79: the variant ids of the wild, rhino and bonus icons with their origin
 * ids, plus the four icons that are swapped during free spins.
 */
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79Constants
    {
        /// <summary>
        /// Added to a free-spin icon id during regular free spins; for example, 4 becomes 18.
        /// </summary>
        public const int ICON_OFFSET = 14;
        public const int ORIGIN_BONUS_ICON_INDEX = 1;
        public const int ORIGIN_WILD_ICON_INDEX = 2;
        public const int ORIGIN_RHINO_ICON_INDEX = 3;

        public static readonly List<int> RHINO_ICONS = new() { 3, 17 };
        public static readonly List<int> BONUS_ICONS = new() { 1, 16 };
        public static readonly List<int> WILD_ICONS = new() { 2, 14, 15 };
        public static readonly List<int> CUSTOM_ON_FS_ICONS = new() { 4, 5, 6, 7 };
    }
}
