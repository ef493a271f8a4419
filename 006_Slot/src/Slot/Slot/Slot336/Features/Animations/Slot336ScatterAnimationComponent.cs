/*
 * Builds the stop sequence used by the scatter animation across all reel engines. As in the
 * regular spin, MultiEngineUtils calls CreateStopActionForReel with each engine index. Each reel
 * of that engine starts anticipation, may wait, stops on the response symbols, plays its landing
 * animation and ends anticipations. There is no substitution clearing and no stop-sound fade here,
 * and the chain ends with a wait for the slot to stop.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Components.Utils;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot336.Features.Animations
{
    internal class Slot336ScatterAnimationComponent :
        MultiEngineScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IStageHolder _stageHolder;
        private readonly IAnticipationProvider _anticipationProvider;

        public Slot336ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IMultiReelEngine multiReelEngine,
            IStageHolder stageHolder,
            IAnticipationProvider anticipationProvider)
        {
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
            _multiReelEngine = multiReelEngine;
            _stageHolder = stageHolder;
            _anticipationProvider = anticipationProvider;
        }

        /// <summary>
        /// The response parameter is not read; symbols are taken from the inherited response
        /// holder.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                CreateStopActionForReel);
        }

        private AbstractIntervalAction CreateStopActionForReel(int engineIndex)
        {
            // Executed each time an engine's action is built, before the builder chain, so the
            // stop state reaches the landing animators first.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            return (new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], GetRegularSoundModel()))
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddLandingAnimation(_landingAnimators, engineIndex, 0)
                        .AddStopAllAnticipations()
                )
                .AddWaitSlotStop()
                .Build();
        }
    }
}
