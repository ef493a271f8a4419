/*
 * Builds the regular reel-stop sequence for every engine and combines the sequences into one
 * action. Before building, the current and previous responses are handed to
 * BaseLandingAnimator.ProcessResponse together with the landing animators. For each reel, the
 * sequence starts anticipation, adds delays for anticipation and landing animations, and stops the
 * reel unless the hold-scatter controller reports it active. It then plays landing animations and
 * either pauses or waits before the next reel, depending on whether that reel has anticipation.
 * Finally it waits for the slot to stop and fades the base game music when not in autospins.
 */
using System.Collections.Generic;
using System.Linq;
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
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular
{
    internal class Slot317RegularSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot317RegularConfig _regularConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot305GameMusicController _musicController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
            
        public   Slot317RegularSlotStopActionProvider(
            IStageHolder stageHolder,
            Slot317RegularConfig regularConfig, 
            IMultiReelEngine multiReelEngine, 
            IMultiEngineResponseHolder responseHolder, 
            Slot305GameMusicController musicController, 
            IResponseProvider<SpinResponse> responseProvider, 
            IAnticipationConfig anticipationConfig, 
            IAnticipationProvider anticipationProvider, 
            IReelSoundModel soundModel, 
            ISlotStateProvider slotStateProvider, 
            IList<ILandingAnimator> landingAnimators,
            Slot317HoldScatFeatureController holdScatFeatureController)
        {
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
            _holdScatFeatureController = holdScatFeatureController;
        }

        /// <summary>
        /// Builds one engine's stop sequence. The reel stop sound is added once, and the lambda
        /// adds the steps for each reelIndex of this engine.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // A separate fade action is created for each engine, and every one of them targets the
            // same base game music from the music controller.
            var fadeStopGameMusicAction = new FadeStopSoundAction(_musicController.GetBaseGameMusic());
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];

            return new SlotStopActionBuilder(
                    reelEngine, _soundModel, BuildType.WinLines
                )
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb
                    .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                    .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                    .AddDelay(_landingAnimators.Sum(l=>l.GetDelayForReel(default, reelIndex)))
                    .AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => !_holdScatFeatureController.WasActiveForReel(reelIndex))
                    .AddLandingAnimation(_landingAnimators, engineIndex, default)
                    .AddDelayIf(_regularConfig.ReelStopDelay, () => reelIndex + 1 < reelEngine.ReelConfig.ReelCount && !_anticipationProvider.HasAnticipation(reelIndex + 1))
                    .AddWaitReelStopIf(() => reelIndex + 1 < reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(reelIndex + 1) && !_holdScatFeatureController.WasActiveForReel(reelIndex))
                    .AddStopAllAnticipations(), BuildType.WinLines)
                .AddWaitSlotStop()
                .AddCustomIf(fadeStopGameMusicAction, () => !_slotStateProvider.IsAutospins)
                .Build();
        }
        
        public AbstractIntervalAction GetAction()
        {
            // ProcessResponse must run before the stop actions are built, so it comes before
            // GetDelayForReel and the landing animation steps are used.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(GetSlotStopAction);
        }
    }
}
