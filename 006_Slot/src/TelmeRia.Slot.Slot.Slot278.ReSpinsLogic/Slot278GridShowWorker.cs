/*
 * Fills the prize grid with the cached prizes and every respin icon of the current response, then
 * awaits its showing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The prize grid (created as the icons moved) gets its prizes and appears.</summary>
    public class Slot278GridShowWorker : IWorker
    {
        private readonly Slot278PrizeGridController _grid;
        private readonly Slot278PrizeGridDataProvider _dataProvider;

        public Slot278GridShowWorker(Slot278PrizeGridController grid, Slot278PrizeGridDataProvider dataProvider)
        {
            _grid = grid;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Both false flags use the cached prizes (built on first use) and all current icons,
            // not only the new ones; the values are set before ShowAsync starts.
            _grid.SetGridValues(_dataProvider.GetUpdatedValues(false), _dataProvider.GetIcons(false));
            return _grid.ShowAsync(token);
        }
    }
}
