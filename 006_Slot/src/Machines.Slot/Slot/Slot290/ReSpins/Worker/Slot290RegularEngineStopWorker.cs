/*
 * Stops the regular engine's reels on the current spin response. It builds a stop action with the
 * FreeSpins build type, made of reel stop sounds, one stop per reel onto the response's view
 * reels, and a fading slot stop sound. The action runs on the frame pulse through the safe start
 * variant.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290RegularEngineStopWorker : IWorker
    {
        private readonly IReelSoundModel _soundModel;
        private readonly IReelEngine _reelEngine;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290RegularEngineStopWorker(
            IReelSoundModel soundModel,
            IReelEngine reelEngine,
            IFramePulse framePulse,
            IResponseProvider<SpinResponse> responseProvider
        )
        {
            _soundModel = soundModel;
            _reelEngine = reelEngine;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(GetAction(token), token);
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetAction(CancellationToken token)
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.FreeSpins)
                .AddReelStopSound()
                .AddReelStopAction((rb, i) =>
                {
                    // The response is read when each reel's stop is added, not when the worker is
                    // built. i selects the outer list of ViewReels, so ViewReels needs an entry
                    // for every reel the builder visits.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[i]);
                }, BuildType.FreeSpins)
                .AddFadeSlotStopSound()
                .Build();
        }
    }
}
