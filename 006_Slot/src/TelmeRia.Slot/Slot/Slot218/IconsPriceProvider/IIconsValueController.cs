using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    /// <summary>Writes the icons' prices on the value texts of the icons.</summary>
    public interface IIconsValueController
    {
        void UpdateValue(int iconId, long value);

        void UpdateValues(IReadOnlyDictionary<int, long> iconValues);

        string FormatValue(long value);
    }
}
