/*
 * Stops the Slot278 main reels at the end of a regular spin, with anticipation. DoWorkAsync builds
 * a stop action on the given reel engine that plays the reel stop sound. For each reel it starts
 * any anticipation, waits the configured duration only if that reel is anticipated, stops the reel
 * on its column of the current response, waits for the reel, then ends all anticipations. The
 * slot-level steps then wait for every reel and fade the stop sound. The landing animators receive
 * the current and previous responses before the action runs on the frame pulse.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.Animations
{
    public class Slot278SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot278SlotStopWorker(
            IFramePulse framePulse,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IAnticipationConfig anticipationConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IAnticipationProvider anticipationProvider,
            IList<ILandingAnimator> landingAnimators)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _anticipationConfig = anticipationConfig;
            _responseProvider = responseProvider;
            _anticipationProvider = anticipationProvider;
            _landingAnimators = landingAnimators;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var action = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.NotFreeSpins)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                {
                    // Anticipation starts before the conditional delay. A reel waits Duration only
                    // when HasAnticipation(index) is true; for example, if only reel 4 is
                    // anticipated, reels 0 to 3 stop without waiting. Unlike the respin worker,
                    // ViewReels is indexed directly with no offset.
                    rb.AddStartAnticipation(_anticipationProvider, token)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(index))
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddWaitReelStop()
                        .AddStopAllAnticipations();
                }, BuildType.NotFreeSpins)
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
            // The landing animators get both responses before the stop action begins, as in the
            // respin worker.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
