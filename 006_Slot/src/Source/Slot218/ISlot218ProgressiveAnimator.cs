using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot218.DataProvider;

namespace TelmeRia.Slot.Slot.Slot218.Progressive
{
    /// <summary>
    /// Shows the progress of each coloured egg of slot 218: set at once or animated, and dimmed while not in play.
    /// </summary>
    public interface ISlot218ProgressiveAnimator
    {
        void SetProgress(ColoredEggsEnum egg, int value);

        Task UpdateProgressAsync(ColoredEggsEnum egg, int value);

        void DimProgress();

        void UnDimProgress();
    }
}
