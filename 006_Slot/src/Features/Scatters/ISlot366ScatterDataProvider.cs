/*
 * Returns Slot366 scatter value data for an icon index, with a flag for start or recovery.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public interface ISlot366ScatterDataProvider
    {
        Slot366ScatterValueDataModel GetData(
            IconIndex iconIndex,
            bool isStartOrRecovery
        );
    }
}
