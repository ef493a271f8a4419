using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    /// <summary>The price of each value icon at the current bet; tells when the prices change.</summary>
    public interface IIconsValueProvider
    {
        event Action OnValuesChanged;

        IReadOnlyDictionary<int, long> IconValues { get; }
    }
}
