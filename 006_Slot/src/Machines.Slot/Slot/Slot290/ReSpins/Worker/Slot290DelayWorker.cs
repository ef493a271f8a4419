/*
 * A worker step that only waits a fixed number of milliseconds, timed through GameTimer against
 * the frame pulse, and can be cancelled through the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290DelayWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Set once per instance, so pipeline steps that need different pauses use separate
        /// workers.
        /// </summary>
        private readonly int _delayMilliseconds;

        public Slot290DelayWorker(IFramePulse framePulse, int delayMilliseconds)
        {
            _framePulse = framePulse;
            _delayMilliseconds = delayMilliseconds;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return GameTimer.Wait(_delayMilliseconds, _framePulse, token);
        }
    }
}
