/*
 * Plays the transition from a scatter stop into free spins as one awaited sequence. Two actions
 * run first through the frame pulse: the watermark upgrade-progress action, then the scatter
 * win-line action. The permanent sticky icons are then hidden and temporary copies stand in while
 * the reels are dimmed, spin progress is reset and the watermark objects animate. After the reels
 * are shown again and the free spins start popup closes, the temporary copies are disposed and the
 * permanent icons are shown and re-stuck. Every awaited step gets the same cancellation token, and
 * each step waits for the previous one to finish.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot292.Controllers
{
    public class Slot292StopToScatterAnimationController
    {
        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly Slot292StickyIconsController _stickyIconsController;
        private readonly IFramePulse _framePulse;
        private readonly Slot292StickyWatermarkController _watermarkController;
        private readonly WinLineActionFactory _actionFactory;
        private readonly Slot292AdditionalStickyWatermarkController _additionalStickyWatermarkController;
        private readonly Slot292TemporaryStickyIconsController _temporaryStickyIconsController;
        private readonly Slot292ReelsDimmerController _reelsDimmerController;
        private readonly Slot292WatermarkIndicatorController _indicatorController;

        public Slot292StopToScatterAnimationController(
            IFreeSpinStartPopupController fsStartPopupController,
            Slot292StickyIconsController stickyIconsController,
            IFramePulse framePulse,
            Slot292StickyWatermarkController watermarkController,
            WinLineActionFactory actionFactory,
            Slot292AdditionalStickyWatermarkController additionalStickyWatermarkController,
            Slot292TemporaryStickyIconsController temporaryStickyIconsController,
            Slot292ReelsDimmerController reelsDimmerController,
            Slot292WatermarkIndicatorController indicatorController)
        {
            _fsStartPopupController = fsStartPopupController;
            _stickyIconsController = stickyIconsController;
            _framePulse = framePulse;
            _watermarkController = watermarkController;
            _actionFactory = actionFactory;
            _additionalStickyWatermarkController = additionalStickyWatermarkController;
            _temporaryStickyIconsController = temporaryStickyIconsController;
            _reelsDimmerController = reelsDimmerController;
            _indicatorController = indicatorController;
        }

        /// <summary>
        /// Each await runs to completion before the next step starts. Moving a step changes what
        /// the player sees during the transition, for example showing the popup over dimmed reels.
        /// </summary>
        public async Task GetStopToScatterAnimationsAsync(System.Threading.CancellationToken token)
        {
            await _framePulse.StartActionSafeAsync(_watermarkController.GetUpgradeProgressAction(), token);
            await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.Scatter), token);

            // The permanent icons are hidden before the temporary ones stick with the "transition"
            // state, so each position shows one set of icons, not two.
            _stickyIconsController.HideAllStickyIcons();
            await _temporaryStickyIconsController.StickIconsAsync(token, "transition");
            await _reelsDimmerController.DimReelsAsync(token);
            // The spin progress indicator is reset while the reels are dimmed and before any
            // watermark object animates.
            _indicatorController.ResetCurrentSpinProgress();
            // All parallel watermark animations finish before the sequential ones begin.
            await _additionalStickyWatermarkController.ProcessParallelAnimatedWatermarkObjectsAsync(token);
            await _additionalStickyWatermarkController.ProcessSequentialAnimatedWatermarkObjectsAsync(token);
            await _reelsDimmerController.ShowReelsAsync(token);
            await _fsStartPopupController.ShowPopupAsync(token);
            // The temporary copies are disposed only after the popup closes. The hidden permanent
            // icons are then shown and stuck again with the same "transition" state.
            _temporaryStickyIconsController.DisposeStickyObjects();
            _stickyIconsController.ShowHiddenStickyIcons();
            await _stickyIconsController.StickIconsAsync(token, "transition");
        }
    }
}
