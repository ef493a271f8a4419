using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ResponseUpdater;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// Decorates the spin requestor of a multi engine slot: when the spin's response comes, it splits it over the reel
    /// engines (each engine's view reels, win lines and whether it is active) into the response holder.
    /// </summary>
    public class MultiEngineDecoratorSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly MultiEngineResponseHolderUpdater _responseHolderUpdater;

        public MultiEngineDecoratorSpinRequestor(ISpinRequestor<SpinResponse> spinRequestor,
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineReelMapping reelMapping,
            IMultiReelEngine reelEngines,
            IMultiEngineSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            int animEngineIndex = -1)
        {
            _spinRequestor = spinRequestor;
            _responseHolderUpdater = new MultiEngineResponseHolderUpdater(responseHolder, reelMapping, reelEngines,
                slotParams, responseProvider, animEngineIndex);
        }

        public virtual async Task<SpinResponse> DoRequest()
        {
            var response = await _spinRequestor.DoRequest();
            if (response != null)
            {
                UpdateOnResponseReceived(response);
            }

            return response;
        }

        protected virtual void UpdateOnResponseReceived(SpinResponse response)
        {
            _responseHolderUpdater.UpdateOnResponseReceived(response);
        }
    }
}
