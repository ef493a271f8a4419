/*
 * Supplies the cash icon ids as a fixed list of fifteen consecutive integers, 38 through 52.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    public class Slot278CashIconsConfig : ICashIconConfig
    {
        public IList<int> CashIconIds { get; } = Enumerable.Range(38, 15).ToList();
    }
}
