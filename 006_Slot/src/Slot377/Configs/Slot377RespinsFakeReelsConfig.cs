/*
 * Holds respin fake reel strips keyed by an int; the dictionary stays null until something assigns
 * it.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels.Respins;

namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377RespinsFakeReelsConfig : IRespinsFakeReelsConfig
    {
        public Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; }
    }
}
