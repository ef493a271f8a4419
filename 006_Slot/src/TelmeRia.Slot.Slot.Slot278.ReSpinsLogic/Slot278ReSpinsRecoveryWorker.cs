/*
 * Rebuilds a re-spins round's screen in one pass when a game is recovered: the recovery reels are
 * restored first, then the prize grid is created, filled with the data provider's values and
 * icons, and restored.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>Respins recovered: the respins field and the prize grid with the response's snow houses back at once.</summary>
    public class Slot278ReSpinsRecoveryWorker : IWorker
    {
        private readonly Slot278PrizeGridController _grid;
        private readonly Slot278PrizeGridDataProvider _dataProvider;
        private readonly Slot278ReSpinRecoveryReelsController _reels;

        public Slot278ReSpinsRecoveryWorker(Slot278PrizeGridController grid, Slot278PrizeGridDataProvider dataProvider,
            Slot278ReSpinRecoveryReelsController reels)
        {
            _grid = grid;
            _dataProvider = dataProvider;
            _reels = reels;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _reels.Restore();
            // The grid's creation is awaited before its values are set, so the values go into a
            // grid that already exists.
            await _grid.CreateGridAsync(token);
            // Values are asked for with true and icons with false; the end worker asks for both
            // with false.
            _grid.SetGridValues(_dataProvider.GetUpdatedValues(true), _dataProvider.GetIcons(false));
            _grid.Restore();
        }
    }
}
