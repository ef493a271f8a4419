/*
 * Sets the default icon groups: scatter 1, wild 2 and regular 3 to 12, with scatter and wild as
 * the priority ids. Slot370MainConfig.Load replaces the whole object from the "icons" json.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    public class Slot370IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new List<int> { 1 };

        public List<int> WildIcons { get; set; } = new List<int> { 2 };

        public List<int> RegularIcons { get; set; } = new List<int> { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 2 };
    }
}
