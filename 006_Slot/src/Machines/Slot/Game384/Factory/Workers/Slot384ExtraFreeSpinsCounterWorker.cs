/*
 * Holds the flow for a fixed pause when the current spin awarded extra free spins, and otherwise
 * finishes at once.
 */
using System.Threading;
using System.Threading.Tasks;

using Slots.Common.Helpers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384ExtraFreeSpinsCounterWorker : IWorker
    {
        private const int DelayShow = 1000;
        private readonly IResponseProvider<Model.Slot384MaasSpinModel> _responseProvider;
        private readonly IFramePulse _framePulse;

        public Slot384ExtraFreeSpinsCounterWorker(IResponseProvider<Model.Slot384MaasSpinModel> responseProvider, IFramePulse framePulse)
        {
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // With no current response the null-conditional gives null, the comparison is false
            // and no wait happens; zero new spins also skip it.
            if (_responseProvider.Current?.NewFreeSpinCount > 0)
            {
                return GameTimer.Wait(DelayShow, _framePulse, token).WithCancellation(token);
            }

            return Task.CompletedTask;
        }
    }
}
