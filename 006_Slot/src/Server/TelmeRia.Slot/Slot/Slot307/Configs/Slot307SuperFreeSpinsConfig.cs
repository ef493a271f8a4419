/*
 * Maps each free spin mode id from 0 to 4 to the indicator state name that the super free spins
 * start popup posts.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    public class Slot307SuperFreeSpinsConfig
    {
        public IDictionary<int, string> FreeSpinModeIdIndicatorStateMapping = new Dictionary<int, string>
        {
            {0, "mini"},
            {1, "minor"},
            {2, "major"},
            {3, "grand"},
            {4, "super"}
        };
    }
}
