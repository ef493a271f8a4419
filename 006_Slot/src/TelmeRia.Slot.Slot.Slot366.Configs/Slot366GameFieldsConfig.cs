/*
 * Names the game fields by index, 0 as "left" and 1 as "right"; other indices have no entry.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366GameFieldsConfig
    {
        public readonly Dictionary<int, string> GameFieldMap = new Dictionary<int, string>
        {
            {0, "left"},
            {1, "right"},
        };
    }
}
