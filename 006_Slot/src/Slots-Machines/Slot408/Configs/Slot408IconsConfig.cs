/*
 * Icon id lists grouped by role for Slot408, bound from the "IconsConfig" JSON section;
 * Slot408TopTapesReplacer draws from RegularIcons and checks AnticipatedIcons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Configs
{
    public class Slot408IconsConfig
    {
        public List<int> ScatterIcons { get; set; }
        public List<int> RegularIcons { get; set; }
        public List<int> WildIcons { get; set; }
        public List<int> PriorityIconIds { get; set; }
        public List<int> AnticipatedIcons { get; set; }
        public List<int> JackpotWinIcons { get; set; }
        public int EmptyIconId { get; set; }
    }
}
