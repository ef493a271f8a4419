using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// Lets the slot's spin response modifiers (<see cref="IResponseModifier{TResponse}"/>) change each spin
    /// response, given the response of the spin before it (none before the first).
    /// </summary>
    public class ModifiableDecoratorSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly IResponseModifier<SpinResponse>[] _modifiers;
        private SpinResponse _previousResponse;

        public ModifiableDecoratorSpinRequestor(ISpinRequestor<SpinResponse> spinRequestor,
            IEnumerable<IResponseModifier<SpinResponse>> modifiers)
        {
            _spinRequestor = spinRequestor;
            _modifiers = modifiers.ToArray();
        }

        public async Task<SpinResponse> DoRequest()
        {
            var response = await _spinRequestor.DoRequest();
            if (response == null)
            {
                return null;
            }

            foreach (var modifier in _modifiers)
            {
                modifier.Modify(response, _previousResponse);
            }
            _previousResponse = response;
            return response;
        }
    }
}
