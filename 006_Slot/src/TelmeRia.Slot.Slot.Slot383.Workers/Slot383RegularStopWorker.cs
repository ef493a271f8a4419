/*
 * Stops the reels after a regular spin and runs the steps that follow. Without the fast-spin
 * feature it first lets the landing animators compare the current and previous responses, and it
 * sends Decelerate. The monkey pre-stop animation runs in either case. It then plays the stop
 * action on the frame pulse and puts the footer into busy-spin state. If not cancelled, it runs
 * the monkey post-stop animation, the free-spin counter update and the repeated prize flow, then
 * clears the scatter coins. A cancellation marks stop as pressed instead.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot383.Workers
{
    internal class Slot383RegularStopWorker : IWorker
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly DefaultSlotStopPressedProvider _stopPressedProvider;
        private readonly Slot383FreeSpinsCounterProcessor _spinsCounterProcessor;
        private readonly Slot383RepeatedPrizeFlowProcessor _repeatedPrizeFlowProcessor;
        private readonly IStageHolder _stageHolder;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly Slot383MonkeyAnimationFlowController _animationFlowController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot383ScatterCoinController _scatterCoinController;
        private readonly ISlotActionProvider _stopActionProvider;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot383RegularStopWorker));

        public Slot383RegularStopWorker(
            IMachineOpenPopupManager machineOpenPopupManager,
            DefaultSlotStopPressedProvider stopPressedProvider,
            Slot383FreeSpinsCounterProcessor spinsCounterProcessor, 
            Slot383RepeatedPrizeFlowProcessor repeatedPrizeFlowProcessor, 
            IStageHolder stageHolder,
            ISpinStopFooter spinStopFooter,
            Slot383MonkeyAnimationFlowController animationFlowController, 
            IEventAggregator eventAggregator,
            IFramePulse framePulse, 
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            Slot383ScatterCoinController scatterCoinController,
            ISlotActionProvider stopActionProvider,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _stopPressedProvider = stopPressedProvider;
            _spinsCounterProcessor = spinsCounterProcessor;
            _repeatedPrizeFlowProcessor = repeatedPrizeFlowProcessor;
            _stageHolder = stageHolder;
            _spinStopFooter = spinStopFooter;
            _animationFlowController = animationFlowController;
            _eventAggregator = eventAggregator;
            _framePulse = framePulse;
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _scatterCoinController = scatterCoinController;
            _stopActionProvider = stopActionProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                {
                    // Runs before Decelerate is sent and before the stop action, so the animators
                    // already have both responses when the reels begin to stop.
                    BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous,
                        _landingAnimators);
                }

                await _animationFlowController.PreStopProcessAsync(token);
                if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                {
                    _eventAggregator.SendMessage<Decelerate>();
                }

                // The action comes from the injected stop provider, and the await is also bound to
                // the worker token.
                await _framePulse.StartActionSafeAsync(_stopActionProvider.GetAction(), token)
                    .WithCancellation<bool>(token);
                _spinStopFooter.ToBusySpin();
                // Yields once so the rest runs in a later continuation, after which the token is
                // checked again.
                await Task.Yield();

                // A cancellation during the stop action or the yield lands in the catch below and
                // skips every post-stop step.
                token.ThrowIfCancellationRequested();
                
                // These steps use the current stage's token rather than the worker token, so they
                // stop only when the stage is cancelled. The counter update comes after the
                // animation here, while the post-spin monkey worker runs it first.
                await _animationFlowController.PostStopProcessAsync(_stageHolder.CurrentStage.StageCancellationToken);
                await _spinsCounterProcessor.UpdateCounterAsync(_stageHolder.CurrentStage.StageCancellationToken);
                await _repeatedPrizeFlowProcessor.ProcessAsync(_stageHolder.CurrentStage.StageCancellationToken);
                _scatterCoinController.ClearScatterCoins();
            }
            catch (OperationCanceledException)
            {
                // The exception is swallowed. The worker ends normally with the flag set and the
                // footer in busy-spin state, whether the cancellation came before or after the
                // earlier ToBusySpin call.
                _stopPressedProvider.HasStopPressed = true;
                _spinStopFooter.ToBusySpin();
            }
            catch (Exception e)
            {
                await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                    token,
                    BlockingActionCommandType.SomethingWentWrongError, true);
                Log.Error(e.Message);
                // Any other failure shows the error popup, is logged and is rethrown as a
                // cancellation.
                throw new OperationCanceledException();
            }
        }
    }
}
