using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    /// <summary>
    /// Clears the total-win field of the free-spins top panel and completes at once.
    /// </summary>
    public class Slot277ResetTopPanelAmountWorker : IWorker
    {
        /// <summary>
        /// The screen blanks the prize field for any value of 0 or less, so passing this value
        /// shows empty text rather than a zero.
        /// </summary>
        private const int EmptyPrizeValue = 0;

        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;

        public Slot277ResetTopPanelAmountWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen)
        {
            _topPanelScreen = topPanelScreen;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            ResetTotalWin();

            return Task.CompletedTask;
        }

        private void ResetTotalWin()
        {
            _topPanelScreen.SetFreeSpinPrize(EmptyPrizeValue);
        }
    }
}
