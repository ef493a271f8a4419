using System;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot242;

namespace TelmeRia.Slot.Slot.Slot242
{
    /// <summary>
    /// Helpers of Slot242 that the slots made after it use as well: a random item of a list (the fake icons the
    /// reels show while they spin), a random icon of the regular engine.
    /// </summary>
    public static class Slot242Helper
    {
        private static readonly Random Random = new Random();

        public static T GetRandomItem<T>(IList<T> items)
        {
            return items[Random.Next(items.Count)];
        }

        /// <summary>A random icon of the regular engine.</summary>
        public static int GetRandomIcon(Slot242RegularConfig regularConfig)
        {
            return GetRandomItem(regularConfig.RegularIconsIds);
        }
    }
}
