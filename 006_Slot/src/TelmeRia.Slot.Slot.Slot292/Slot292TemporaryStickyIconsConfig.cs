/*
 * Holds the list of icon ids configured as temporary sticky icons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292TemporaryStickyIconsConfig
    {
        public List<int> TemporaryIconIds { get; set; }
    }
}
