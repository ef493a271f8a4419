/*
 * Builds a CellPropsProvider from config. Each call creates a new provider and applies the
 * configured default kerning first. It then registers one cell shift for each entry in the symbol
 * shift mapping, skipping that step when the mapping is null or empty.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using Monosyne.Ext;
using Slots.Common.ShiftedCounter;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell
{
    public class ConfigJackpotCellPropsProvider : IJackpotCellPropsProvider
    {
        private readonly IJackpotCellsPropsProviderConfig _config;

        public ConfigJackpotCellPropsProvider(
            IJackpotCellsPropsProviderConfig config)
        {
            _config = config;
        }

        public CellPropsProvider GetCellPropsProvider()
        {
            var provider = new CellPropsProvider();

            SetDefaultKerning(provider);
            SetSymbolsShifts(provider);

            return provider;
        }

        private void SetDefaultKerning(CellPropsProvider provider)
        {
            provider.WithDefaultKerning(_config.DefaultKerning);
        }

        private void SetSymbolsShifts(CellPropsProvider provider)
        {
            // With a null or empty mapping, the provider keeps only the default kerning.
            if (_config.CellSymbolShiftMapping.IsNullOrEmpty())
            {
                return;
            }

            foreach (var pair in _config.CellSymbolShiftMapping)
            {
                // Each mapping key is registered with its shift value, in the dictionary's
                // enumeration order.
                provider.WithCellShift(pair.Key, pair.Value);
            }
        }
    }
}
