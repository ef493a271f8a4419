/*
 * Sets the counter's current-spin text from the re-spin feature of the latest spin response when
 * OnMakeRequest is called with an event.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290ReSpinCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Counter.Slot290CounterController _counterController;

        public Slot290ReSpinCounterComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider, Counter.Slot290CounterController counterController)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }
        
        private void OnMakeRequest(Event obj)
        {
            var feature = _responseProvider.Current.GetAscendingReSpinCountFeature();
            // When the response has no ascending re-spin count feature, the null-conditional
            // yields null and the counter falls back to 1. Otherwise it shows CurrentReSpinNumber.
            _counterController.UpdateCurrentSpins(feature?.CurrentReSpinNumber ?? 1);
        }
    }
}
