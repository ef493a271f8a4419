/*
 * Builds the stop sequence for a regular spin on every reel engine of this slot.
 * CreateSlotStopAction hands CreateStopActionForReel to MultiEngineUtils, which calls it with an
 * engine index and gets back one chained action for that engine. Within that chain each reel
 * starts anticipation, may wait, stops on the response symbols, clears icon substitutions, plays
 * landing animations and ends anticipations. Each engine's chain then waits for the slot to stop
 * and, outside autospins, fades the stop sound.
 */
using System.Collections.Generic;
using System.Threading;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Components.Utils;
using TelmeRia.Core.Actions;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;

namespace TelmeRia.Slot.Slot.Slot336.Features.Animations
{
    internal class Slot336RegularSpinAnimationComponent :
        MultiEngineRegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly Slot336SubstituteIconsController _substituteIconsController;

        public Slot336RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IMultiReelEngine multiReelEngine,
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder,
            IAnticipationProvider anticipationProvider,
            Slot336SubstituteIconsController substituteIconsController)
        {
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
            _multiReelEngine = multiReelEngine;
            _stateProvider = stateProvider;
            _stageHolder = stageHolder;
            _anticipationProvider = anticipationProvider;
            _substituteIconsController = substituteIconsController;
        }

        /// <summary>
        /// The response argument is not read here; the reel symbols come from the inherited
        /// response holder inside each per-engine action.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                CreateStopActionForReel);
        }

        /// <summary>
        /// Despite its name, the index passed in is an engine index, which is forwarded unchanged;
        /// reel indexes arrive later in the callback given to AddReelStopAction.
        /// </summary>
        private AbstractIntervalAction CreateStopActionForReel(int index)
        {
            return CreateRegularStopActionForReel(index);
        }

        private AbstractIntervalAction CreateRegularStopActionForReel(int index)
        {
            // Runs once for each engine action that is built, so the landing animators reprocess
            // the stop state before each engine's chain is assembled.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            var engineIndex = index;
            // Per reel the steps run in this order: anticipation starts under the current stage's
            // cancellation token, a 1000 delay is added only when that reel has anticipation, the
            // reel stops on SubViewReels[engineIndex][reelIndex] (engine 1, reel 3 reads
            // SubViewReels[1][3]), substitutions are cleared, the landing animation plays and all
            // anticipations stop.
            var builder = (new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    GetRegularSoundModel()))
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddCustom(new LazyTaskAction((c)
                            => _substituteIconsController.ClearAllSubstitutionsAsync(c), CancellationToken.None))
                        .AddLandingAnimation(_landingAnimators, engineIndex, 0)
                        .AddStopAllAnticipations()
                        
                )
                .AddWaitSlotStop();

            // The fade is appended only for manual spins; during autospins the chain ends at the
            // wait for the slot stop.
            if (!_stateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }

            return builder.Build();
        }
    }
}
