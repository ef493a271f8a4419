/*
 * Builds one slot-synchronized stop action that plays the reel stop sound, stops each reel in turn
 * and waits for the whole slot to stop. It then fades the stop sound. Each reel's stop is shaped
 * by anticipation and a landing delay. Landing animators receive the current and previous
 * responses after the action is built and before it starts.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292SlotStopWorker:IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot292SlotStopWorker(IFramePulse framePulse, IReelEngine reelEngine, IReelSoundModel soundModel, IAnticipationConfig anticipationConfig, IResponseProvider<SpinResponse> responseProvider, IAnticipationProvider anticipationProvider, IList<ILandingAnimator> landingAnimators)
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
            var action = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.SlotSynchronized)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                {
                    // The per-reel sequence is: start anticipation, an anticipation-length delay
                    // only if that reel has anticipation, the landing delay, the stop on the
                    // response's view reel, a wait for the stop, and then stopping all
                    // anticipations. For example, a reel with anticipation waits for the config
                    // duration plus its landing delay before it stops.
                    rb.AddStartAnticipation(_anticipationProvider, token)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(index))
                        .AddDelay(_landingAnimators.First().GetDelayForReel(0, index))
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddWaitReelStop()
                        .AddStopAllAnticipations();
                }, BuildType.SlotSynchronized)
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();

            // The landing animators process the current response against the previous one before
            // the action starts running.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
