/*
 * Closes a free spins round. It shows the end popup and waits for it, then re-enables the progress
 * feature, resets the free spins counter to its default state and puts back the last bet, undoing
 * what the begin worker in this document set up.
 */
namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    using TelmeRia.Shared.Slot.AverageBet;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Shared.Popups.FreeSpins.Controllers;
    using TelmeRia.Slot.Slot.Slot286.FreeSpins;
    using TelmeRia.Slot.Slot.Slot307.Progress;

    using System.Threading;
    using System.Threading.Tasks;

    public class Slot307EndFreeSpinsWorker : IWorker
    {
        private readonly IAverageBetController                  _averageBetController;
        private readonly Slot286FreeSpinsCounterController      _counterController;
        private readonly IFreeSpinEndPopupController            _freeSpinsEndController;
        private readonly ISlot307ProgressController             _progressController;

        public Slot307EndFreeSpinsWorker(IFreeSpinEndPopupController freeSpinsEndController,
                                         IAverageBetController averageBetController,
                                         Slot286FreeSpinsCounterController  counterController,
                                         ISlot307ProgressController                 progressController)
        {
            _freeSpinsEndController = freeSpinsEndController;
            _averageBetController = averageBetController;
            _counterController = counterController;
            _progressController = progressController;
        }

        #region Methods

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The restoring steps run only after this task completes; if the await throws, for
            // example on cancellation, progress, counter and bet stay in their free spins state.
            await _freeSpinsEndController.ShowPopupAsync(token);

            _progressController.SetEnabled(true);
            _counterController.SetDefaultState();
            _averageBetController.SetLastBet();
        }

        #endregion
    }
}
