/*
 * Progress step that draws nothing and only waits the configured delay on the frame pulse, ending
 * early if the token is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    public class Slot326DelayProgressProcessor : IProgress<Slot237ProgressData>
    {
        private readonly IFramePulse _framePulse;
        private readonly int _delay;

        public Slot326DelayProgressProcessor(IFramePulse framePulse, int delay)
        {
            _framePulse = framePulse;
            _delay = delay;
        }

        /// <summary>
        /// The synchronous path does nothing; the pause exists only in the async path.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token) =>
            GameTimer.Wait(_delay, _framePulse, token);
    }
}
