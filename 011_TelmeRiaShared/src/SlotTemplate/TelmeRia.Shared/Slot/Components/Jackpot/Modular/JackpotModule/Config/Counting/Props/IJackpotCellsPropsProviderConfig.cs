/*
 * Supplies a default float kerning and a per-character float shift map, keyed by char, for counter
 * cells.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props
{
    using System.Collections.Generic;

    public interface IJackpotCellsPropsProviderConfig
    {
        float DefaultKerning { get; }

        IDictionary<char, float> CellSymbolShiftMapping { get; }
    }
}
