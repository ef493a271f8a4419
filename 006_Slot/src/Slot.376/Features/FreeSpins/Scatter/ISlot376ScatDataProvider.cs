/*
 * Builds scatter data for an icon id at a grid point. The double-scatter jackpot info defaults to
 * null when it is left out.
 */
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
    public interface ISlot376ScatDataProvider
    {
        Slot376ScatterDataModel GetScatData(int iconId, Point position, Slot376RedFreeSpinJackpotInfo doubleScatData = null);
    }
}
