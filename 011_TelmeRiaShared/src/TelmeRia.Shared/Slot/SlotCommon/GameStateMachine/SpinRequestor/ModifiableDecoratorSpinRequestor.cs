using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// Decorates a slot's spin requestor: the response that comes is handed to the slot's response modifier, with the
    /// response before it, before the game goes on with it.
    /// </summary>
    public class ModifiableDecoratorSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly IResponseModifier<SpinResponse> _responseModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public ModifiableDecoratorSpinRequestor(ISpinRequestor<SpinResponse> spinRequestor,
            IResponseModifier<SpinResponse> responseModifier,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _spinRequestor = spinRequestor;
            _responseModifier = responseModifier;
            _responseProvider = responseProvider;
        }

        public virtual async Task<SpinResponse> DoRequest()
        {
            var response = await _spinRequestor.DoRequest();
            if (response != null)
            {
                _responseModifier.Modify(response, _responseProvider.Current);
            }

            return response;
        }
    }
}
