/*
 * Pairs a respin state with the column moves to animate, keyed source to destination.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320ReSpinStateDto
    {
        public Slot320ReSpinState State { get; set; }
        public Dictionary<int, int> MovingColumns { get; set; }
    }
}
