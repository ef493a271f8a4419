/*
 * Data holder filled from the "freeSpinsConfig" JSON section: nested lists of base-game icon ids
 * plus a list of prize-wheel fake reel sets.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379FreeSpinsRecoverConfig
    {
        public List<List<int>> BaseGameNonWinningCombinations { get; set; }
        public List<Slot379ShapeFakeReels> PrizeWheelFakeReels { get; set; }
    }
}
