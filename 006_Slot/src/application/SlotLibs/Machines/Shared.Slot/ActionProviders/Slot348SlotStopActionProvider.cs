/*
 * Builds the stop sequence for reel engine 0 at the end of a spin. It chains a reel-stop sound, a
 * per-reel stop script, a wait for the whole slot to stop and a fade of the stop sound. For each
 * reel, the script starts anticipation and waits the anticipation duration only if that reel has
 * anticipation. It then waits the landing delay, stops the reel on sub-view 0's symbols, waits the
 * continue duration, waits for the reel to stop and stops all anticipations.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot348.ActionProviders
{
    internal class Slot348SlotStopActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IStageHolder _stageHolder;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IAnticipationConfig _anticipationConfig;

        public Slot348SlotStopActionProvider(IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IList<ILandingAnimator> landingAnimators, IMultiEngineResponseHolder responseHolder,
            IMultiGameConfig multiGameConfig, IStageHolder stageHolder,
            IAnticipationProvider anticipationProvider, IAnticipationConfig anticipationConfig)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _responseHolder = responseHolder;
            _multiGameConfig = multiGameConfig;
            _stageHolder = stageHolder;
            _anticipationProvider = anticipationProvider;
            _anticipationConfig = anticipationConfig;
        }

        public AbstractIntervalAction GetAction()
        {
            // The stage's cancellation token is captured once and handed to every reel's
            // anticipation start, so anticipation is tied to the current stage.
            var token = _stageHolder.CurrentStage.StageCancellationToken;

            var slotStopSequence =
                new SlotStopActionBuilder(_multiReelEngine.ReelEngines[0], _soundModel,
                        BuildType.ForceInstantImmediately)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        // Example: if reel 3 has anticipation, it waits the anticipation Duration
                        // plus its landing delay before stopping. A reel without anticipation
                        // waits only the landing delay.
                        rb.AddStartAnticipation(_anticipationProvider, token)
                            .AddDelayIf(_anticipationConfig.Duration, () =>
                                _anticipationProvider.HasAnticipation(reelIndex))
                            .AddDelay(_landingAnimators.First().GetDelayForReel(0, reelIndex))
                            .AddReelStop(_responseHolder.SubViewReels[0][reelIndex])
                            .AddDelay(_multiGameConfig.GameConfigs[0].RegularSpinConfig.ContinueDuration)
                            .AddWaitReelStop()
                            .AddStopAllAnticipations();
                    }, BuildType.ForceInstantImmediately)
                    .AddWaitSlotStop()
                    .AddFadeSlotStopSound()
                    .Build();

            return slotStopSequence;
        }
    }
}
