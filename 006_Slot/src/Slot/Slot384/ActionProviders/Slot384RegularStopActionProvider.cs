/*
 * Builds the action that stops the reels after a regular spin and lands each one on the symbols
 * from the current response. GetAction first aborts if the stage is cancelled or there are no view
 * reels. It then hands the stop data to the landing animators and finds the switcher entry for the
 * current free-spin mode. That entry's first engine index picks the reel engine and the builder:
 * index 0 gets the base-game builder (with anticipation, or fast), any other index gets the
 * free-spin builder. Manual spins also get a fading stop sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.ActionProviders
{
    public class Slot384RegularStopActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlot384FreeSpinModeProvider _freeSpinModeProvider;
        private readonly IDefaultSwitcherConfig _switcherConfig;
        private readonly ICondition _isFastSpin;


        public Slot384RegularStopActionProvider(
            IReelSoundModel soundModel,
            IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IMultiReelEngine multiReelEngine,
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder,
            IAnticipationProvider anticipationProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IDefaultSwitcherConfig switcherConfig,
            ISlot384FreeSpinModeProvider freeSpinModeProvider,
            IConditionProvider conditionProvider)
        {
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
            _multiReelEngine = multiReelEngine;
            _stateProvider = stateProvider;
            _stageHolder = stageHolder;
            _anticipationProvider = anticipationProvider;
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _switcherConfig = switcherConfig;
            _freeSpinModeProvider = freeSpinModeProvider;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpins");
        }

        public AbstractIntervalAction GetAction()
        {
            // Throwing here instead of returning aborts the stop for the caller. The
            // null-conditional means a missing response counts the same as missing view reels.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested
                || _responseProvider.Current?.ViewReels == null)
                throw new OperationCanceledException();
            // Landing animators are given the stop data before the stop action is built.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            // First throws if no switcher matches the current mode. Only EngineIndexes[0] is used,
            // so a switcher listing several engines drives the stop on its first engine only.
            var switcherConfig = _switcherConfig.SlotSwitchers
                .First(x => x.GameMode == _freeSpinModeProvider.GetCurrentMode())
                .EngineIndexes[0];
            var reelEngine = _multiReelEngine.ReelEngines[switcherConfig];
            // Engine index 0 is treated as the base game. For example, index 1 selects
            // FreeSpinBuilder.
            var builder = switcherConfig == 0 ? BaseBuilder(reelEngine) : FreeSpinBuilder(reelEngine);

            // Only manual spins fade out the slot stop sound; autospins leave it as is.
            if (!_stateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }

            return builder.Build();
        }

        /// <summary>
        /// In free spins there is no start of anticipation or delay: each reel lands on its column
        /// and then clears any anticipations still running.
        /// </summary>
        private SlotStopActionBuilder FreeSpinBuilder(IReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Regular)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddStopAllAnticipations();
                    }, BuildType.Regular)
                    .AddWaitSlotStop()
                ;
        }

        private SlotStopActionBuilder BaseBuilder(IReelEngine reelEngine)
        {
            // The fast spin condition is checked each time a stop is built, so switching it
            // between spins takes effect on the next stop.
            if (!_isFastSpin.IsSatisfied())
                return BaseGameBuilder(reelEngine);
            else
                return FastSpinBuilder(reelEngine);
        }

        /// <summary>
        /// The builder is created with BuildType.Fast, but each reel's stop is still added with
        /// BuildType.Regular. There is no anticipation and no anticipation cleanup.
        /// </summary>
        private SlotStopActionBuilder FastSpinBuilder(IReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Fast)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                    }, BuildType.Regular)
                    .AddWaitSlotStop()
                ;
        }

        private SlotStopActionBuilder BaseGameBuilder(IReelEngine reelEngine)
        {
            // Extra wait before a reel lands when the anticipation provider flags that reel. The
            // check runs per reel through the callback, so with anticipation on reels 3 and 4 only
            // those two wait the extra 1000 before stopping.
            var delayMs = 1000;
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Regular)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        // Each reel starts anticipation under the stage's cancellation token,
                        // waits if needed, lands on its column, then stops all anticipations.
                        rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                            .AddDelayIf(delayMs, () => _anticipationProvider.HasAnticipation(reelIndex))
                            .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddStopAllAnticipations();
                    }, BuildType.Regular)
                    .AddWaitSlotStop()
                ;
        }
    }
}
