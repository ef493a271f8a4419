/*
 * Template for spin response processors. ProcessAsync throws if the token is already cancelled. It
 * then reads the response's AsyncFlows model to choose between the sync hook, which receives the
 * response, and the async hook, which receives only the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors
{
    public abstract class SpinResponseAsyncProcessorBase : ISpinResponseAsyncProcessor
    {
        protected abstract bool IsAsync(AsyncFlowModel response);
        protected abstract Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token);
        protected abstract Task ProcessAsyncModeAsync(CancellationToken token);

        public Task ProcessAsync(SpinResponse response, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return !IsAsync(response.AsyncFlows)
                ? ProcessSyncModeAsync(response, token)
                : ProcessAsyncModeAsync(token);
        }
    }
}
