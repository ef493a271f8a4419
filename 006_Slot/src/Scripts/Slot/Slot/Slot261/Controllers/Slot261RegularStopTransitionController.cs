/*
 * Builds the reel-stop sequence for the MakeRequest to Stop transition of a regular spin. A
 * SlotStopActionBuilder adds a stop sound, then one stop action per reel, then waits until the
 * slot has stopped and fades the stop sound. Each reel's builder starts anticipation and adds the
 * anticipation duration only when that reel is anticipated. It then adds a delay that grows with
 * the reel index. Next it stops the reel on its column of the current response's view reels and
 * stops all anticipations.
 */
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using Core.Utils;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot166;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using GenericStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261RegularStopTransitionController : TransitionControllerBase
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IGameConfig _gameConfig;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;

        public Slot261RegularStopTransitionController(IReelEngine reelEngine, IReelSoundModel soundModel, IGameConfig gameConfig, 
            IAnticipationConfig anticipationConfig, IResponseProvider<SpinResponse> responseProvider, IAnticipationProvider anticipationProvider,
            IStageHolder stageHolder)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _anticipationConfig = anticipationConfig;
            _responseProvider = responseProvider;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // Captured once, so every reel's anticipation uses the token of the stage that was
            // current when the transition action was built.
            CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;

            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Instant)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                    rb
                        .AddStartAnticipation(_anticipationProvider, token)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(index))
                        .AddDelay(_gameConfig.RegularSpinConfig.SpinStopDelay * index)
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddStopAllAnticipations(),
                    BuildType.Instant
                )
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }

        protected override GenericStateMachine.TransitionIndex GetTransitionIndex()
        {
            return GenericStateMachine.TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop");
        }
    }
}
