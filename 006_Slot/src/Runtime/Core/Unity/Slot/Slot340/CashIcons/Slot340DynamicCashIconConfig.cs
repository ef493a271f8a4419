/*
 * Declares icon ids 80 through 99, twenty in all, as dynamic cash icons.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.DynamicCashIcons;

namespace TelmeRia.Slot.Slot.Slot340.CashIcons
{
    public class Slot340DynamicCashIconConfig : IDynamicCashIconConfig
    {
        public IList<int> DynamicIconIds { get; } = Enumerable.Range(80, 20).ToList();
    }
}
