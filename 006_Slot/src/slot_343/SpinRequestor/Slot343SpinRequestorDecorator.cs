/*
 * Exposes Slot343SpinRequestor as an ISpinRequestor<SpinResponse>, forwarding DoRequest without
 * change.
 */
namespace TelmeRia.Slot.Slot.Slot343.SpinRequestor
{
    using System.Threading.Tasks;
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.ReelNetAPI;

    public class Slot343SpinRequestorDecorator : ISpinRequestor<SpinResponse>
    {
        private readonly Slot343SpinRequestor _spinRequestor;

        public Slot343SpinRequestorDecorator(Slot343SpinRequestor spinRequestor)
        {
            _spinRequestor = spinRequestor;
        }

        public Task<SpinResponse> DoRequest()
        {
            // Returns the inner task directly, so results and exceptions reach the caller exactly
            // as the wrapped requestor produces them.
            return _spinRequestor.DoRequest();
        }
    }
}
