/*
 * Holds lists of sticky icon ids, grouped under tag strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    public class Slot356StickyIconConfig
    {
        public IDictionary<string, IList<int>> StickyIconsByTag { get; set; }
    }
}
