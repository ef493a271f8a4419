/*
 * Builds the reel-stop action using the Slot288 reel config for the gap between reels. For each
 * reel it starts anticipation and adds the anticipation delay if needed. It then waits the summed
 * landing delay, stops the reel on the response symbols and plays landing animations. Finally it
 * either pauses or waits for the reel, depending on the next reel's anticipation. After all reels
 * stop, it fades the stop sound unless autospins are running.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot288.Config.Reel;
using Monosyne.Actions.Interval;

using Slots.Common.StagesBase;


namespace TelmeRia.Slot.Slot.Slot290.Action
{
    public class Slot290SlotStopActionProvider : ISlotActionProvider
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Every animator adds its own per-reel delay; the landing wait before a stop is the sum
        /// over all of them.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly ISlot288ReelConfig _reelConfig;

        public Slot290SlotStopActionProvider(
            ISlotStateProvider slotStateProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IAnticipationConfig anticipationConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IAnticipationProvider anticipationProvider,
            ISlot288ReelConfig reelConfig, 
            IStageHolder stageHolder, 
            IList<ILandingAnimator> landingAnimators)
        {
            _slotStateProvider = slotStateProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _anticipationProvider = anticipationProvider;
            _reelConfig = reelConfig;
        }

        public AbstractIntervalAction GetAction()
        {
            var builder = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.ReelStop)
                .AddReelStopSound();

            builder.AddReelStopAction((rb, index) =>
            {
                // Unlike Slot288, the anticipation delay here is always the config's Duration,
                // with no respins-start case.
                rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                    .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(index))
                    
                    // landing delay
                    .AddDelay(() => _landingAnimators.Sum(l => l.GetDelayForReel(0, index)))
                    
                    .AddReelStop(_responseProvider.Current.ViewReels[index])
                    .AddLandingAnimation(_landingAnimators, 0, 0)
                    .AddDelayIf(_reelConfig.ReelStopDelay, () => index + 1 < _reelEngine.ReelConfig.ReelCount && !_anticipationProvider.HasAnticipation(index + 1))
                    .AddWaitReelStopIf(() => index + 1 < _reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(index + 1))
                    .AddStopAllAnticipations();
            }, BuildType.ReelStop);
            
            // Ensures every reel has stopped before the final sound step is added.
            builder.AddWaitSlotStop();
            
            // In autospin mode nothing is appended after the stop wait.
            if (!_slotStateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }
            
            return builder.Build();
        }
    }
}
