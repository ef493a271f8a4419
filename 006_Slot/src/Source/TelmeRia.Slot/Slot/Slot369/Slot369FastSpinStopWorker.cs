/*
 * Stops the spinning reels for a fast spin by building one stop action and running it on the frame
 * pulse. DoWorkAsync builds the action and returns the task from StartActionSafeAsync, so the step
 * ends when the action finishes or the token cancels. Each reel stops directly on its symbols from
 * the current spin response, with no anticipation, landing animation or extra delay. The builder
 * then waits for the whole slot to stop and, outside autospins, fades the stop sound.
 */
using Slots.Common.Machines.Resources;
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
    public class Slot369FastSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;

        public Slot369FastSpinStopWorker(
            IFramePulse framePulse,
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotStateProvider slotStateProvider,
            IReelSoundModel soundModel)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _slotStateProvider = slotStateProvider;
            _soundModel = soundModel;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(GetEngineStopAction(token), token);
        }

        private AbstractIntervalAction GetEngineStopAction(CancellationToken token)
        {
            // BuildType.Parallel is passed here, while the regular and free-spin stop workers
            // build without a build type. The lambda is called with a reel builder and the index
            // of the reel it configures.
            var stopActionbuilder = new SlotStopActionBuilder(
                _reelEngine,
                _soundModel,
                BuildType.Parallel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // The response is read through the provider inside the callback, so ViewReels
                    // must have an entry for every reel index the builder passes.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                }, BuildType.Safe)
                .AddWaitSlotStop();

            // During autospins the stop sound is not faded.
            if (!_slotStateProvider.IsAutospins)
                stopActionbuilder.AddFadeSlotStopSound();

            return stopActionbuilder.Build();
        }
    }
}
