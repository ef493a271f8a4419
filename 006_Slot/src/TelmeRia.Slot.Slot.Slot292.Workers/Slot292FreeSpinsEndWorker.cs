/*
 * Runs when free spins end. It clears the drawn win lines, disposes the sticky objects and resets
 * the average-bet corrector's total bet, all synchronously. It then returns the free-spin end
 * popup's task, so the caller waits on the popup only after the cleanup is done.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292FreeSpinsEndWorker : IWorker
    {
        private readonly IFreeSpinEndPopupController _fsController;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly Slot292StickyIconsController _stickyIconsController;
        private readonly IAverageBetCorrector _averageBetCorrector;

        public Slot292FreeSpinsEndWorker(IFreeSpinEndPopupController fsController, IReelsLinesObject lineRenderer, Slot292StickyIconsController stickyIconsController, IAverageBetCorrector averageBetCorrector)
        {
            _fsController = fsController;
            _lineRenderer = lineRenderer;
            _stickyIconsController = stickyIconsController;
            _averageBetCorrector = averageBetCorrector;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // The cleanup runs before the popup is requested, so the popup opens without leftover
            // lines or sticky icons from the last free spin.
            _lineRenderer.DrawableLines.Clear();
            _stickyIconsController.DisposeStickyObjects();
            _averageBetCorrector.ResetTotalBet();
            // The token is passed straight through, so cancelling the stage also cancels the
            // popup.
            return _fsController.ShowPopupAsync(token);
        }
    }
}
