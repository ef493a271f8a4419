/*
 * Builds the start and stop reel animations for a multi-engine slot, picking a fast or regular
 * variant from the fast-spin provider. The start animation is deferred: a LazyTaskAction chooses
 * the variant when it runs and plays it on the frame pulse. The stop animation is a series across
 * all engines, with one stop action per engine index. Each reel stop shows the response reels and
 * clears icon substitutions. The regular variant also adds anticipation, an optional delay and
 * landing animations. Both variants fade the stop sound only outside autospins.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot400.Animations
{
    /// <summary>
    /// Component for manage slot regular spin animation.
    /// </summary>
    internal class Slot400RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IFramePulse _framePulse;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IAnticipationProvider _anticipationProvider;
        /// <summary>
        /// Its substitutions are cleared after every reel stop in both the fast and the regular
        /// variants.
        /// </summary>
        private readonly Slot336SubstituteIconsController _substituteIconsController;

        public Slot400RegularSpinAnimationComponent(
            IFramePulse framePulse,
            FastSpinDataProvider fastSpinDataProvider,
            IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IMultiReelEngine multiReelEngine,
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder,
            IAnticipationProvider anticipationProvider,
            Slot336SubstituteIconsController substituteIconsController)
        {
            this._framePulse = framePulse;
            this._fastSpinDataProvider = fastSpinDataProvider;
            this._landingAnimators = landingAnimators;
            this._gameStateMachine = gameStateMachine;
            this._multiReelEngine = multiReelEngine;
            this._stateProvider = stateProvider;
            this._stageHolder = stageHolder;
            this._anticipationProvider = anticipationProvider;
            this._substituteIconsController = substituteIconsController;
        }

        /// <summary>
        /// The response argument is not read here. Reel contents come from _responseHolder inside
        /// the per-engine builders.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                CreateStopActionForReel);
        }

        /// <summary>
        /// The fast-spin flag is checked when each engine's stop action is built, not when it
        /// plays.
        /// </summary>
        private AbstractIntervalAction CreateStopActionForReel(int index)
        {
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                return CreateRegularStopActionForReel(index);
            }

            return CreateFastStopActionForReel(index);
        }

        /// <summary>
        /// Compared with the regular variant, the fast variant skips anticipation, the anticipation
        /// delay and landing animations. Its reels stop and then clear substitutions.
        /// </summary>
        private AbstractIntervalAction CreateFastStopActionForReel(int index)
        {
            var engineIndex = index;
            var builder = new SlotStopActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                GetRegularSoundModel(),
                BuildType.Fast).AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // The substitution clear runs with CancellationToken.None rather than the
                        // stage token, so a stage cancellation does not stop it through this
                        // token.
                        rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                            .AddCustom(new LazyTaskAction(
                                c => _substituteIconsController.ClearAllSubstitutionsAsync(c),
                                CancellationToken.None));
                    },
                    BuildType.Regular)
                .AddWaitSlotStop();

            // The slot-stop sound fade is added only for manual spins. During autospins the stop
            // sound is left as is.
            if (!_stateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }

            return builder.Build();
        }

        private AbstractIntervalAction CreateRegularStopActionForReel(int index)
        {
            // The current stop from the state machine is passed to the landing animators before
            // the reel actions that play landing animations are built.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            var engineIndex = index;
            var builder = new SlotStopActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                GetRegularSoundModel(),
                BuildType.Regular).AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                        rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                            .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                            .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                            .AddCustom(new LazyTaskAction(
                                c => _substituteIconsController.ClearAllSubstitutionsAsync(c),
                                CancellationToken.None))
                            .AddLandingAnimation(_landingAnimators, engineIndex, 0)
                            .AddStopAllAnticipations(),
                    BuildType.Regular)
                .AddWaitSlotStop();

            if (!_stateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }

            return builder.Build();
        }

        /// <summary>
        /// Returning a LazyTaskAction defers the fast-or-regular choice until the action runs.
        /// StartAsync then plays the chosen action on the frame pulse.
        /// </summary>
        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            return new LazyTaskAction(async cancellationToken =>
            {
                await StartAsync(cancellationToken);
            }, CancellationToken.None);
        }

        /// <summary>
        /// Calling base.CreateStartSpinAnimation explicitly reaches the parent implementation.
        /// Calling the overridden method instead would wrap this choice in another LazyTaskAction
        /// again.
        /// </summary>
        private AbstractIntervalAction StartSpinAnimation()
        {
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                return base.CreateStartSpinAnimation();
            }

            return CreateStartFastSpinAnimation();
        }

        private Task StartAsync(CancellationToken token)
        {
            return _framePulse.StartActionAsync(StartSpinAnimation(), CancellationToken.None);
        }

        /// <summary>
        /// Runs one StartFastSpinAction per engine in parallel. Each one gets engine i's reel
        /// engine and line render objects, the shared start-spin sound, and a spin config derived
        /// from the slot state and engine i's game config.
        /// </summary>
        private AbstractIntervalAction CreateStartFastSpinAnimation()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(
                _reelEngines,
                i => new StartFastSpinAction(
                    _fastSpinDataProvider,
                    _reelEngines[i],
                    _linesRenderObjects[i],
                    GetRegularSoundModel().GetStartSpinSound(),
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])));
        }
    }
}
