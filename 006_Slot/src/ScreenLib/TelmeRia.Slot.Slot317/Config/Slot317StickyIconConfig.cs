/*
 * Maps tag names to sticky icon ids: "coins" gets ids 16–23, the same as StickyIconsIds, and each
 * jackpot tier gets one of ids 24–26.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317StickyIconConfig
    {
        public IDictionary<string, IList<int>> StickyIconsByTag = new Dictionary<string, IList<int>>();
        public Slot317StickyIconConfig()
        {
            StickyIconsByTag["coins"] = new List<int>{16, 17, 18, 19, 20, 21, 22, 23};

            StickyIconsByTag["mini"] = new List<int>{24};
            StickyIconsByTag["minor"] = new List<int>{25};
            StickyIconsByTag["major"] = new List<int>{26};
        }
    }
}
