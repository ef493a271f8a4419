/*
 * Builds and runs the regular-game reel-stop sequence on every reel engine at once. StopSlotAsync
 * gives the landing animators the current and previous responses. It then starts one parallel
 * action made of a per-engine action from GetEngineStopAction. Each engine's action stops its
 * reels one by one with anticipation, landing delays and animations, then waits for the engine to
 * stop and may fade the base game music.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular
{
    internal class Slot305RegularStopController
    {
        private readonly IFramePulse _framePulse;
        private readonly IStageHolder _stageHolder;
        private readonly Slot305RegularConfig _regularConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot305GameMusicController _musicController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly ISlotStateProvider _slotStateProvider;
        
        public Slot305RegularStopController(IFramePulse framePulse,
             IStageHolder stageHolder,
             Slot305RegularConfig regularConfig,
             IMultiReelEngine multiReelEngine,
             IMultiEngineResponseHolder responseHolder,
             Slot305GameMusicController musicController,
             IResponseProvider<SpinResponse> responseProvider,
             IAnticipationConfig anticipationConfig,
             IAnticipationProvider anticipationProvider,
             IReelSoundModel soundModel,
             ISlotStateProvider slotStateProvider,
             IList<ILandingAnimator> landingAnimators)
        {
            _framePulse = framePulse;
            _stageHolder = stageHolder;
            _regularConfig = regularConfig;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _musicController = musicController;
            _responseProvider = responseProvider;
            _anticipationConfig = anticipationConfig;
            _anticipationProvider = anticipationProvider;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Anticipation is queried by reel index only, with no engine index. A new fade action is
        /// created on each call, one per engine.
        /// </summary>
        private AbstractIntervalAction GetEngineStopAction(int engineIndex)
        {
            var fadeStopSoundAction = new FadeStopSoundAction(_musicController.GetBaseGameMusic());
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            
            return new SlotStopActionBuilder(reelEngine, _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Per reel, in order: start anticipation tied to the current stage's
                    // cancellation token, hold for the anticipation duration if this reel is
                    // anticipated, hold for the summed landing-animator delay, stop the reel on
                    // the response holder's sub-view symbols for this engine and reel, then play
                    // the landing animation.
                    rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(engineIndex, reelIndex)))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddLandingAnimation(_landingAnimators, engineIndex)
                        .AddDelayIf(_regularConfig.ReelStopDelay, () =>
                            reelIndex + 1 < reelEngine.ReelConfig.ReelCount &&
                            !_anticipationProvider.HasAnticipation(reelIndex + 1))
                        .AddWaitReelStopIf(() => reelIndex + 1 < reelEngine.ReelConfig.ReelCount &&
                                                 _anticipationProvider.HasAnticipation(reelIndex + 1))
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop()
                .AddCustomIf(fadeStopSoundAction, () => !_slotStateProvider.IsAutospins)
                .Build();
        }

        public Task StopSlotAsync(CancellationToken token)
        {
            var action = MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetEngineStopAction);
            // The landing animators receive the response pair after the actions are built but
            // before any of them start.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            // The returned task follows the action started on the frame pulse, using the caller's
            // token.
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
