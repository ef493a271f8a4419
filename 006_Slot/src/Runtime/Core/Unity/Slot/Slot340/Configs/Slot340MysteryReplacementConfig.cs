/*
 * Default mystery replacements: icon 13 maps to ids 17 through 31 (fifteen ids) and icon 14 to ids
 * 3 through 11 (nine ids).
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot340.FakeReels;

namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340MysteryReplacementConfig : ISlot340MysteryReplacementConfig
    {
        public Dictionary<int, List<int>> MysteryIconReplacementsMapping { get; set; } = new Dictionary<int, List<int>>
        {
            { 13, Enumerable.Range(17, 15).ToList() },
            { 14, Enumerable.Range(3, 9).ToList() }
        };
    }
}
