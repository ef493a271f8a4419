/*
 * Supplies the current and new free-spin icon values, and the list of new free-spin values.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public interface ISlot275FreeSpinsPanelDataProvider
    {
        double GetCurrentFreeSpinIconValue();
        double GetNewFreeSpinIconValue();
        IList<double> GetNewFreeSpinValues();
    }
}
