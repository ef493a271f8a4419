/*
 * Worker that ends frenzy. It sets the footer to busy and refreshes the fake reels. It then runs
 * the desync check, the play-mode completion and the processor cleanup together and waits for all
 * three. After a configured delay it switches the background to the base game mode's state. A
 * finally block sends the start-game request and returns the footer to idle spin, even when the
 * earlier steps threw. Cancellation skips both.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Workers
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Helpers;
    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.SpinRequestor.Start;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor;
    using Monosyne.Tools;
    using TelmeRia.Core.ReelNetAPI;

    internal class FrenzyEndWorker : IWorker
    {
        private readonly IFrenzyDesyncController _desyncController;
        private readonly IFrenzyPlayModeController _frenzyPlayModeController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;
        private readonly IFrenzyProcessor _frenzyProcessor;
        private readonly IFrenzyConfig _frenzyConfig;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotStartGameRequestor _startGameRequestor;

        public FrenzyEndWorker(
            IFrenzyDesyncController desyncController,
            IFrenzyPlayModeController frenzyPlayModeController,
            IFakeReelsController fakeReelsController,
            ISpinStopFooter footer,
            IFrenzyBackgroundConfig backgroundConfig,
            IFrenzyBackgroundController backgroundController,
            IFrenzyProcessor frenzyProcessor,
            IFrenzyConfig frenzyConfig,
            ISlotStartGameRequestor startGameRequestor)
        {
            _desyncController = desyncController;
            _frenzyPlayModeController = frenzyPlayModeController;
            _fakeReelsController = fakeReelsController;
            _footer = footer;
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
            _frenzyProcessor = frenzyProcessor;
            _frenzyConfig = frenzyConfig;
            _startGameRequestor = startGameRequestor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The try/finally keeps the server start request and footer reset tied to this worker
            // even when a frenzy step fails.
            try
            {
                // Icons Spin Off
                _footer.ToBusySpin();

                _fakeReelsController.UpdateFakeReels();

                // The three tasks run concurrently and the worker continues only when all of them
                // have finished. Each one also receives the token, and the combined wait is
                // wrapped with it as well.
                await Task.WhenAll(
                    _desyncController.CheckDesyncStatusAsync(token),
                    _frenzyPlayModeController.FrenzyCompletedAsync(token),
                    _frenzyProcessor.CleanupAsync(token))
                    .WithCancellation(token);

                // Gap before transition to another mode
                await Monosyne.GameTimer.Wait(_frenzyConfig.EndFrenzyDelay, token: token).WithCancellation(token);

                // Change background for next game mode
                string backgroundState = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.BaseGameModeId];
                // Done after the delay, so the base-game background appears only once the gap has
                // passed.
                _backgroundController.ChangeBackground(backgroundState);
            }
            finally
            {
                // On cancellation this throws before DoStart and ToIdleSpin run. An exception
                // thrown here replaces any exception that was already leaving the try block.
                // Without cancellation, a failure in the try still reaches DoStart and ToIdleSpin
                // before it propagates.
                token.ThrowIfCancellationRequested();

                // Start request finalizes server state
                await _startGameRequestor.DoStart().WithCancellation(token);
                // Enables spin button, speeds up, needs to be after processing to avoid wrong animations
                _footer.ToIdleSpin();
            }
        }
    }
}
