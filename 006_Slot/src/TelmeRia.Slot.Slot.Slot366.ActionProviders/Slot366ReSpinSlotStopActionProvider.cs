/*
 * Builds the stop of a respin. GetAction first hands the stop response from the game state machine
 * to the landing animators, then runs one stop action per reel engine in parallel. For an active
 * engine, the action plays the reel-stop sound and stops only the reels the respins provider
 * reports as running. Each reel waits a delay that grows with its index, then lands on that
 * engine's sub view reels from the response holder. Inactive engines get a zero-length empty
 * action.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders
{
    public class Slot366ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Multiplied by the reel index, so reel 0 stops with no delay and reel 3 after 600.
        /// </summary>
        private const int DelayPerReelStop = 200;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlot366RespinsRunningReelsProvider _runningReelsProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot366ReSpinSlotStopActionProvider(
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            ISlot366RespinsRunningReelsProvider runningReelsProvider,
            IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _runningReelsProvider = runningReelsProvider;
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
        }

        AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // An empty action keeps one entry per engine in the parallel action while an inactive
            // grid is left as it is.
            if (!_multiReelEngine.ReelEngines[engineIndex].Active)
                return new EmptyIntervalAction(0.0f);

            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(_runningReelsProvider.GetRunningReels(engineIndex, false), (sb, reelIndex) =>
                {
                    // Each running reel lands on its column of SubViewReels for this engine, and
                    // the builder waits for that stop.
                    sb
                        .AddDelay(DelayPerReelStop * reelIndex)
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop();
                })
                .Build();
        }

        public AbstractIntervalAction GetAction()
        {
            // Runs before any stop action is built, so the landing animators have the response
            // before the first reel stops.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetSlotStopAction);
        }
    }
}
