/*
 * Restores the footer win box from the start-game response as a worker step: it sets the
 * accumulated win directly, without the animation used when free spins are entered, and completes
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer.Worker
{
    public class Slot336FreeSpinWinBoxRecoveryWorker : IWorker
    {
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponse;
        private readonly IFooterWinAmountController _footerWinAmountController;

        public Slot336FreeSpinWinBoxRecoveryWorker(IResponseProvider<Slot336MaasStartGameModel> startGameResponse,
            IFooterWinAmountController footerWinAmountController)
        {
            _startGameResponse = startGameResponse;
            _footerWinAmountController = footerWinAmountController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var accumulatedWin = _startGameResponse.Current.AccumulatedWin;

            // Sets the amount immediately, so the token argument is not read.
            _footerWinAmountController.SetAmount(accumulatedWin);

            return Task.CompletedTask;
        }
    }
}
