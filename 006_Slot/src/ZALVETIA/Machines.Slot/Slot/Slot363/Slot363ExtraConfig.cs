/*
 * Slot363 free-spins extras: icons 69 and 70 count as free-spin icons, and the additional icon is
 * scaled to 0.66.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot363
{
    public class Slot363ExtraConfig : Slot286ExtraConfig
    {
        public override IList<int> FreeSpinsIcons { get; set; } = new List<int> { 69, 70 };

        public override float ScaleAdditionalIcon { get; set; } = 0.66f;
    }
}
