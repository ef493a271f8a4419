/*
 * Rising-wild data: each wild holds a position tag, a grid position and a multiplier, and the set
 * holds these wilds, starting as an empty list, plus a triggered flag.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot332.Model.RisingWild
{
    public class Slot332RisingWildModel
    {
        public string PositionTag { get; set; }
        public Point Position { get; set; }
        public int Multiplier { get; set; }
    }

    public class Slot332RisingWildsModel
    {
        public IList<Slot332RisingWildModel> Models { get; set; } = new List<Slot332RisingWildModel>();
        public bool IsTriggered { get; set; }
    }
}
