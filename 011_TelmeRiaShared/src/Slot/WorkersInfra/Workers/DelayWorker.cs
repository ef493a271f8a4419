/*
 * Waits a fixed delay, timed by GameTimer against the given frame pulse, and passes the token so
 * the wait can be cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    public class DelayWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly int _delay;

        public DelayWorker(IFramePulse framePulse, int delay)
        {
            this._framePulse = framePulse;
            this._delay = delay;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return GameTimer.Wait(this._delay, _framePulse, token);
        }
    }
}
