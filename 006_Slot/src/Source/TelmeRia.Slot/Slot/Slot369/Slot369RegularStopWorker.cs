/*
 * Stops the reels after a regular spin, adding anticipation, landing animations and pacing delays
 * to each reel's stop. DoWorkAsync first lets BaseLandingAnimator process the current and previous
 * responses for the animator list. It then builds the stop action and runs it on the frame pulse
 * until the action ends or the token cancels. For each reel, the chain starts anticipation, holds
 * longer when this reel is anticipated, stops the reel on the response's symbols and ends all
 * anticipations. It then plays landing animations and picks its pauses from what the next reel
 * has. The stop sound fades only outside autospins.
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
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369RegularStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;

        public Slot369RegularStopWorker(
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators,
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotStateProvider slotStateProvider,
            IReelSoundModel soundModel, 
            IAnticipationConfig anticipationConfig,
            IAnticipationProvider anticipationProvider)
        {
            _framePulse = framePulse;
            _landingAnimators = landingAnimators;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _slotStateProvider = slotStateProvider;
            _soundModel = soundModel;
            _anticipationConfig = anticipationConfig;
            _anticipationProvider = anticipationProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // This runs before the build so that the per-reel GetDelayForReel calls reflect this
            // response.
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
                    // Each pause depends on the reel that follows. The landing wait of 400 plus
                    // this reel's animator delays happens only when some animator has a positive
                    // delay for the next reel. For example, with delays of 150 for reel 1 and 300
                    // for reel 2, reel 1 waits 550. For the last reel, the ReelCount bounds check
                    // makes both next-reel conditions false, so no next-reel lookup happens. An
                    // anticipated next reel makes the chain wait for this reel to stop. A reel
                    // without anticipation always adds a further 400.
                    rb
                        .AddStartAnticipation(_anticipationProvider, token)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddStopAllAnticipations()
                        .AddLandingAnimation(_landingAnimators, 0, 0)
                        .AddDelayIf(400 + _landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)), () => _landingAnimators.Any(l => reelIndex + 1 < _reelEngine.ReelConfig.ReelCount && l.GetDelayForReel(0, reelIndex + 1) > 0))
                        .AddWaitReelStopIf(() => reelIndex + 1 < _reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(reelIndex + 1))
                        .AddDelayIf(400, () => !_anticipationProvider.HasAnticipation(reelIndex));
                }, BuildType.Safe)
                .AddWaitSlotStop();

            if (!_slotStateProvider.IsAutospins)
                stopActionbuilder.AddFadeSlotStopSound();

            return stopActionbuilder.Build();
        }
    }
}
