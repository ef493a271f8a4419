/*
 * Builds the regular-spin animations for a game with several reel engines. The line animation
 * builds one line-win action per engine, each fed that engine's sub-response, and runs them in
 * parallel. The stop animation first gives the state machine's stop data to the landing animators.
 * It then builds an anticipated stop action with landing animation for each engine, through the
 * series helper.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot320.Animation
{
    internal class Slot320RegularAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot320RegularAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, IList<ILandingAnimator> landingAnimators)
        {
            _stateMachine = stateMachine;
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// The lambda runs once for each engine index i. It takes the engine's own view reels, win
        /// lines, line model, render objects and wild, bonus and scatter indexes from lists indexed
        /// by engine, so all of those lists must hold an entry for every engine.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
            => MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, (i) =>
                new RegularSpinLineActionWithScatterPay(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],

                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated",
                    _multiWildsIndexes[i],
                    _multiBonusIndexes[i],
                    _multiScattersIndexes[i],
                    soundModelFactory.GetWinSound()));

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // This runs before any stop action is built, so the landing animators already have the
            // stop data when the stop actions are created.
            BaseLandingAnimator.ProcessResponse(_stateMachine.GetStop(), _landingAnimators);
            // Every engine gets 0 as the first constructor argument. Every engine also shares the
            // first anticipator activator, or the default value when there is none.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, (i) =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    0,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                    _landingAnimators));
        }
    }
}
