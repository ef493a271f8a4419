using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot340.FakeReels;

namespace TelmeRia.Slot.Slot.Slot339.Configs
{
    /// <summary>
    /// The icons each mystery icon of slot 339's fake reels may show (Slot339FakeReelsProvider), by the mystery icon id;
    /// read from the custom config's "replacements". No mystery icons by default (the sources name none for 339).
    /// </summary>
    public class Slot339MysteryReplacementConfig : ISlot340MysteryReplacementConfig
    {
        public Dictionary<int, List<int>> MysteryIconReplacementsMapping { get; set; } = new Dictionary<int, List<int>>();
    }
}
