/*
 * Wraps a spin requestor so that each spin request first waits until slot switching is ready, then
 * forwards to the inner requestor and returns its response unchanged.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot143.SlotSwitching;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot143.Request
{
    internal class Slot143SpinRequestorDecorator : ISpinRequestor<SpinResponse>
    {
        private readonly Lazy<Slot143SwitchingHelper> _switchingHelper;
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;

        public Slot143SpinRequestorDecorator(
            Lazy<Slot143SwitchingHelper> switchingHelper,
            ISpinRequestor<SpinResponse> spinRequestor)
        {
            _switchingHelper = switchingHelper;
            _spinRequestor = spinRequestor;
        }

        public async Task<SpinResponse> DoRequest()
        {
            // The helper is lazy, so it is only resolved on the first request.
            await _switchingHelper.Value.SlotSwitching();
            return await _spinRequestor.DoRequest();
        }
    }
}
