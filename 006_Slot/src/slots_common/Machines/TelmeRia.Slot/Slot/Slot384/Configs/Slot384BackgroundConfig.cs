/*
 * Maps reel size to a free spin mode index, e.g. 20 gives 1; sizes not listed have no entry.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384BackgroundConfig
    {
        public Dictionary<int, int> ReelSizeToFreeSpinMode { get; set; } = new()
        {
            { 15, 0 },
            { 20, 1 },
            { 25, 2 },
            { 30, 3 },
        };
    }
}
