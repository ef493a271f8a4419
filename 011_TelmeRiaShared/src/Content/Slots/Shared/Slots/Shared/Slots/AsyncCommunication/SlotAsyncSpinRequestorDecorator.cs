/*
 * Wraps another spin requestor. Once its response arrives, every registered async processor runs
 * on that response in parallel, and the response is returned after they all finish. The
 * cancellation token comes from the current stage and is read only after the inner request has
 * completed. That same token is then passed to every processor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.AsyncCommunication
{
    public class SlotAsyncSpinRequestorDecorator : ISpinRequestor<SpinResponse>
    {
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly IList<ISpinResponseAsyncProcessor> _processors;
        private readonly IStageHolder _stageHolder;

        public SlotAsyncSpinRequestorDecorator(ISpinRequestor<SpinResponse> spinRequestor,
            IList<ISpinResponseAsyncProcessor> processors, IStageHolder stageHolder)
        {
            _spinRequestor = spinRequestor;
            _processors = processors;
            _stageHolder = stageHolder;
        }

        public async Task<SpinResponse> DoRequest()
        {
            var response = await _spinRequestor.DoRequest();
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // If the stage was cancelled while the request was in flight, or no response came
            // back, the method returns null and no processor runs.
            if (token.IsCancellationRequested || response == null)
            {
                return null;
            }

            try
            {
                // If any processor is cancelled, the response is still returned, because that
                // exception is caught. Other processor exceptions propagate.
                await Task.WhenAll(_processors.Select(i => i.ProcessAsync(response, token)));
            }
            catch (System.OperationCanceledException)
            {
                // Этот ряд методов будет бросать Task cancelled exception, который нет смысла логировать
            }

            return response;
        }
    }
}
