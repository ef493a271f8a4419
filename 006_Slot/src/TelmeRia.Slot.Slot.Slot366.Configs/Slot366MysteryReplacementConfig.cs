/*
 * Mystery icon 14 maps to the values of Range(34, 75) for the shared Slot340 replacement
 * interface; no other icon has an entry.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot340.FakeReels;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366MysteryReplacementConfig : ISlot340MysteryReplacementConfig
    {
        public Dictionary<int, List<int>> MysteryIconReplacementsMapping { get; set; }
            = new Dictionary<int, List<int>>
              {
                  {14, new Range(34, 75).ToList()},
              };
    }
}
