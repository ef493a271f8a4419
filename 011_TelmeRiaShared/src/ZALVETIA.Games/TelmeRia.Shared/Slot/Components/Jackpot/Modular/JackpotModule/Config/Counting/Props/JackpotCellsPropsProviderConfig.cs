/*
 * Plain settings holder with a default kerning value and a per-character float shift mapping for
 * counting cells.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props
{
    public class JackpotCellsPropsProviderConfig : IJackpotCellsPropsProviderConfig
    {
        public float DefaultKerning { get; set; }
        public IDictionary<char, float> CellSymbolShiftMapping { get; set; }
    }
}
