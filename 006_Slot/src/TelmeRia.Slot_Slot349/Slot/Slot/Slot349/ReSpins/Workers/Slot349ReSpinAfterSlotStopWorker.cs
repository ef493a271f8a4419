/*
 * Runs the presentation steps that follow a reel stop during re-spins, in a fixed order. First
 * comes a wait of AnimationDelay, then the counter reset, then the icon flight to the pot, then
 * the end-of-round sequence. The counter resets when the re-spin model reports a
 * CurrentReSpinAmount of 3, with an extra pause in modes above the regular one. Icon flights,
 * prize doubling and pot flashing happen only in the regular re-spin mode. The last-spin steps run
 * only when the detector reports the final re-spin, and that case also hides the anticipator.
 * Cancellation is swallowed and any other exception is logged, so the returned task does not
 * fault.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Slot.Slot349.Icons;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne;
using XLog;

// ReSharper disable CheckNamespace

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349ReSpinAfterSlotStopWorker : IWorker
    {
        /// <summary>
        /// Delay passed to GameTimer.Wait, paced by the frame pulse, before any step runs.
        /// </summary>
        private const int AnimationDelay = 300;
        /// <summary>
        /// Extra pause after a counter reset, applied only in modes above the regular re-spin mode.
        /// </summary>
        private const int CounterUpdateDelay = 500;
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// A second view of the same spin as this game's model, used for the re-spin amount and the
        /// doubled-respin flag.
        /// </summary>
        private readonly IResponseProvider<Slot349MaasSpinModel> _reSpinResponseProvider;
        private readonly IActivityReSpinDetector _activityReSpinDetector;
        private readonly Slot349IconController _iconController;
        private readonly IFramePulse _framePulse;
        private readonly ISlot349ReSpinIndicatorController _indicatorController;
        private readonly Slot349ReSpinAnticipationController _reSpinAnticipationController;
        private readonly Slot349Config _config;
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot349ReSpinAfterSlotStopWorker");

        public Slot349ReSpinAfterSlotStopWorker(
            Slot349FreeSpinScatsController scatsController,
            IResponseProvider<SpinResponse> responseProvider,
            IActivityReSpinDetector activityReSpinDetector,
            IResponseProvider<Slot349MaasSpinModel> reSpinResponseProvider,
            Slot349IconController iconController,
            IFramePulse framePulse,
            ISlot349ReSpinIndicatorController indicatorController,
            Slot349ReSpinAnticipationController reSpinAnticipationController,
            Slot349Config config)
        {
            _scatsController = scatsController;
            _responseProvider = responseProvider;
            _activityReSpinDetector = activityReSpinDetector;
            _reSpinResponseProvider = reSpinResponseProvider;
            _iconController = iconController;
            _framePulse = framePulse;
            _indicatorController = indicatorController;
            _reSpinAnticipationController = reSpinAnticipationController;
            _config = config;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // Each step is awaited before the next one starts, so their animations never
                // overlap.
                await GameTimer.Wait(AnimationDelay, _framePulse, token);
                await ResetCounter(token);
                await FlashPot(token);
                await EndSequence(token);
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                Log.Error("ReSpin after slot stop sequence failed: " + ex);
            }
        }

        private async Task EndSequence(CancellationToken token)
        {
            // The detector receives both the current and the previous response so it can compare
            // them.
            if (_activityReSpinDetector.IsLastReSpin(_responseProvider.Current, _responseProvider.Previous))
            {
                // The anticipator is hidden on the last re-spin in every mode, even though
                // FlashBothPots does nothing outside the regular mode.
                _reSpinAnticipationController.HideAnticipator();
                await FlashBothPots(token);
            }
        }

        private async Task FlashBothPots(CancellationToken token)
        {
            // Non-regular modes skip both the doubling and the flash.
            if (_responseProvider.Current.ReSpinModeId == _config.ParamsConfig.RegularReSpinModeId)
            {
                // Doubling, when the response flags it, completes before the pots flash.
                await DoublePrize(token);
                await _scatsController.FlashPotsAsync(token);
            }
        }

        private async Task DoublePrize(CancellationToken token)
        {
            // Reads the flag from the game-specific model, not from the shared SpinResponse.
            if (_reSpinResponseProvider.Current.DoubledRespin.DoubledRespin)
            {
                await _scatsController.DoublePotsPrizeAsync(token);
            }
        }

        private async Task FlashPot(CancellationToken token)
        {
            if (_responseProvider.Current.ReSpinModeId == _config.ParamsConfig.RegularReSpinModeId)
            {
                await _iconController.FlyIconToPotAsync(token);
            }
        }

        private async Task ResetCounter(CancellationToken token)
        {
            // Example: an amount of 3 resets the indicator, while 2 or 4 leave it unchanged.
            if (_reSpinResponseProvider.Current.ReSpins.CurrentReSpinAmount == 3)
            {
                _indicatorController.ResetCounter();
                if (_responseProvider.Current.ReSpinModeId > _config.ParamsConfig.RegularReSpinModeId)
                {
                    // In the regular mode there is no pause, and the pot flight follows at once.
                    await GameTimer.Wait(CounterUpdateDelay, _framePulse, token);
                }
            }
        }
    }
}
