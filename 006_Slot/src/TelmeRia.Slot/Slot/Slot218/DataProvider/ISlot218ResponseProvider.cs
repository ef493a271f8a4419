using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot218.DataProvider
{
    /// <summary>
    /// The current and the previous spin response of Slot218, read into <see cref="Slot218Response"/>,
    /// and the eggs' paytable (the pay of each egg icon for a bet of 1).
    /// </summary>
    public interface ISlot218ResponseProvider : IResponseProvider<Slot218Response>
    {
        IReadOnlyDictionary<int, int> EggsPaytable { get; }
    }
}
