/*
 * Handles the respin in which the feature upgrades. Each step runs in sequence: trails and pot
 * hit, the counter from the current response, the start popup again, a reel clean, and then adding
 * sticky icons with false. The lion that was active before then roars with a sticky show on its
 * own side. After that the other lion roars with the matching after-side reveal. That earlier lion
 * is read from the previous spin response or from the start-game response. If neither names
 * LeftLion or RightLion, the method ends after adding sticky icons.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Workers.Respins
{
    public class Slot367RespinUpgradeWorker : IWorker
    {
        /// <summary>
        /// Wait before each sticky show, so that it starts partway into the roar running alongside
        /// it.
        /// </summary>
        private const int StickyShowDelay = 1000;
        
        private readonly Slot367ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot367PotController _potController;
        private readonly Slot367TrailController _trailController;
        private readonly Slot367ReSpinCounterController _reSpinCounterController;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;
        private readonly IReSpinsStartPopupController _respinPopupController;
        private readonly Slot367LionsController _lionsController;
        private readonly ISlot367StickyIconProcessor _stickyIconProcessor;
        private readonly IFramePulse _framePulse;
        
        public Slot367RespinUpgradeWorker(
            IReSpinsStartPopupController respinPopupController,
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            Slot367ReSpinCounterController reSpinCounterController,
            Slot367TrailController trailController,
            Slot367ReSpinReelStateController reSpinsReelStateController,
            Slot367PotController potController,
            Slot367LionsController lionsController,
            ISlot367StickyIconProcessor stickyIconProcessor,
            IFramePulse framePulse,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider)
        {
            _respinPopupController = respinPopupController;
            _responseProvider = responseProvider;
            _reSpinCounterController = reSpinCounterController;
            _trailController = trailController;
            _reSpinsReelStateController = reSpinsReelStateController;
            _potController = potController;
            _lionsController = lionsController;
            _stickyIconProcessor = stickyIconProcessor;
            _framePulse = framePulse;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _trailController.PlayTrailAnimations();
            // The pot hit is awaited in full before the counter changes and the popup opens.
            await _potController.GetHitActionAsync(token);
            _reSpinCounterController.SetCounter(_responseProvider.Current.ReSpinCount);
            await _respinPopupController.ShowPopupAsync(token);
            _reSpinsReelStateController.CleanReels();
            await _stickyIconProcessor.AddStickyIconsAsync(false, token);

            // The previous spin response is checked before the start-game response. With ?., a
            // null response simply fails its comparison. For example, Previous RightLion with
            // start-game LeftLion still takes this left branch, because one side of the || is
            // enough.
            if (_responseProvider.Previous?.RespinMode == Slot367RespinMode.LeftLion ||
                _startGameResponseProvider.Current?.RespinMode == Slot367RespinMode.LeftLion)
            {
                // The first side to roar is the lion that was active before, shown with
                // ShowStickyForLeftAsync.
                await Task.WhenAll(
                    _lionsController.GetLionRoarActions(token, Slot367RespinMode.LeftLion, true),
                    AddStickyWithDelayAsync(token, Slot367ScatPrizeSide.LeftPrize));

                // The second roar is paired with the right-after-left reveal, which only starts
                // once the left pair has finished.
                await Task.WhenAll(
                    _lionsController.GetLionRoarActions(token, Slot367RespinMode.RightLion, true),
                    ShowValuesForRightWithDelayAsync(token));
            }
            else if (_responseProvider.Previous?.RespinMode == Slot367RespinMode.RightLion ||
                     _startGameResponseProvider.Current?.RespinMode == Slot367RespinMode.RightLion)
            {
                // Mirror of the left branch: the right roar and its sticky show come first, then
                // the left side with ShowStickyForLeftAfterRightAsync.
                await Task.WhenAll(
                    _lionsController.GetLionRoarActions(token, Slot367RespinMode.RightLion, true),
                    AddStickyWithDelayAsync(token, Slot367ScatPrizeSide.RightPrize));

                await Task.WhenAll(
                    _lionsController.GetLionRoarActions(token, Slot367RespinMode.LeftLion, true),
                    ShowValuesForLeftWithDelayAsync(token));
            }
        }

        private async Task AddStickyWithDelayAsync(CancellationToken token, Slot367ScatPrizeSide side)
        {
            await GameTimer.Wait(StickyShowDelay, _framePulse, token);

            // Any side other than LeftPrize goes to the right-side show.
            if (side == Slot367ScatPrizeSide.LeftPrize)
            {
                await _stickyIconProcessor.ShowStickyForLeftAsync(token);
            }
            else
            {
                await _stickyIconProcessor.ShowStickyForRightAsync(token);
            }
        }
        
        /// <summary>
        /// Used once the left side has already been shown; the wait lines up the reveal with the
        /// right roar.
        /// </summary>
        private async Task ShowValuesForRightWithDelayAsync(CancellationToken token)
        {
            await GameTimer.Wait(StickyShowDelay, _framePulse, token);
            await _stickyIconProcessor.ShowStickyForRightAfterLeftAsync(token);
        }
        
        /// <summary>
        /// Mirror of ShowValuesForRightWithDelayAsync for the case where the right side was shown
        /// first.
        /// </summary>
        private async Task ShowValuesForLeftWithDelayAsync(CancellationToken token)
        {
            await GameTimer.Wait(StickyShowDelay, _framePulse, token);
            await _stickyIconProcessor.ShowStickyForLeftAfterRightAsync(token);
        }
    }
}
