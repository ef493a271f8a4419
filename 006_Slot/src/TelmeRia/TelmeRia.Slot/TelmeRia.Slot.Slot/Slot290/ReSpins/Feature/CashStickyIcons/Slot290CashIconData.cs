/*
 * Holds one cash icon's grid cell, last-icon flag and bet-scaled value.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashIconData
    {
        public Point Position { get; set; }
        public bool IsLast { get; set; }
        public long Value { get; set; }
    }
}
