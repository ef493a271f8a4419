/*
 * Stops the reels after a free spin, adding a landing animation and a pause to each reel's stop.
 * DoWorkAsync first passes the current and previous responses to
 * BaseLandingAnimator.ProcessResponse together with the shared animator list. It then builds the
 * stop action and runs it on the frame pulse. Because of this order, the animators are prepared
 * before any reel stop asks them for delays. Each reel stops on its symbols from the current
 * response, plays landing animations and waits. The builder then waits for the whole slot to stop
 * and fades the stop sound only outside autospins.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using Slots.Common.Machines.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369FreeSpinsStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;

        public Slot369FreeSpinsStopWorker(
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators,
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotStateProvider slotStateProvider,
            IReelSoundModel soundModel)
        {
            _framePulse = framePulse;
            _landingAnimators = landingAnimators;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _slotStateProvider = slotStateProvider;
            _soundModel = soundModel;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // This must run before GetEngineStopAction, because the per-reel delays built below
            // query these same animators.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            return _framePulse.StartActionSafeAsync(GetEngineStopAction(token), token);
        }

        private AbstractIntervalAction GetEngineStopAction(CancellationToken token)
        {
            var stopActionbuilder = new SlotStopActionBuilder(
                _reelEngine,
                _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // The pause is 400 plus the sum of every animator's delay for this reel. For
                    // example, if the animators report 200 and 0 for reel 2, reel 2 waits 600.
                    // With an empty animator list the sum is 0, so only the base 400 remains.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddLandingAnimation(_landingAnimators, 0, 0)
                        .AddDelay(400 + _landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)));
                }, BuildType.Safe)
                .AddWaitSlotStop();

            if (!_slotStateProvider.IsAutospins)
                stopActionbuilder.AddFadeSlotStopSound();

            return stopActionbuilder.Build();
        }
    }
}
