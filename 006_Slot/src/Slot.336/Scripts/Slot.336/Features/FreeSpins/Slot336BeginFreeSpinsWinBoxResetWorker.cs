/*
 * Worker step for the start of free spins. It refreshes the fake reels, then sets the footer win
 * amount to 0 through the synchronous SetAmount, and returns a task that has already completed
 * without using the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins
{
    public class Slot336BeginFreeSpinsWinBoxResetWorker : IWorker
    {
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IFakeReelsController _fakeReelsController;

        public Slot336BeginFreeSpinsWinBoxResetWorker(IFooterWinAmountController footerWinAmountController, IFakeReelsController fakeReelsController)
        {
            _footerWinAmountController = footerWinAmountController;
            _fakeReelsController = fakeReelsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _fakeReelsController.UpdateFakeReels();
            _footerWinAmountController.SetAmount(0);

            return Task.CompletedTask;
        }
    }
}
