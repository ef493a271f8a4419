/*
 * Slot363 cash-icon settings: icon ids 67 and 68 count as cash icons and are drawn at 0.66 scale.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot286.CashIcons;

namespace TelmeRia.Slot.Slot.Slot363.Icons
{
    public class Slot363CashIconsConfig : Slot286CashIconsConfig
    {
        public override IList<int> CashIcons { get; set; } = 
            new List<int> { 67, 68 };

        public override float ScaleCashIcon { get; set; } = 0.66f;
    }
}
