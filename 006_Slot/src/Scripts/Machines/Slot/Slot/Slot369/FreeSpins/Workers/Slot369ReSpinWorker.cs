/*
 * Worker step that sends a spin request and stores the response it gets back in the response
 * holder, so that later workers read it as the current response.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369ReSpinWorker : IWorker
    {
        private ISpinRequestor<SpinResponse> _requestor;
        private ResponseHolder<SpinResponse> _holder;

        public Slot369ReSpinWorker(ISpinRequestor<SpinResponse> requestor, ResponseHolder<SpinResponse> holder)
        {
            _requestor = requestor;
            _holder = holder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The token is not passed to the request, so cancelling does not stop a request that
            // is already running.
            var response = await _requestor.DoRequest();

            // When the response is null nothing is pushed, and the holder keeps whatever it held
            // before.
            if (response == null)
            {
                return;
            }

            _holder.PushResponse(response);
        }
    }
}
