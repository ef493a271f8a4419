/*
 * Wraps another spin requestor and, after each awaited request, gives a non-null response to the
 * game zone manager before returning it. This way the zone state already reflects the response
 * when the caller receives it.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118SpinRequestorDecorator : ISpinRequestor<SpinResponse>
    {
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly Slot118GameZoneManager _gameZoneManager;

        public Slot118SpinRequestorDecorator(ISpinRequestor<SpinResponse> spinRequestor, Slot118GameZoneManager gameZoneManager) 
        {
            _spinRequestor = spinRequestor;
            _gameZoneManager = gameZoneManager;
        }

        public async Task<SpinResponse> DoRequest()
        {
            var spinResponse = await _spinRequestor.DoRequest();
            // A null response is passed through unchanged and leaves the manager's previous
            // Response in place.
            if (spinResponse != null)
            {
                _gameZoneManager.Response = spinResponse;
            }

            return spinResponse;
        }
    }
}
