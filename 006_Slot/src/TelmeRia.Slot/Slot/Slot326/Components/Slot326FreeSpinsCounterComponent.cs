/*
 * Holds the spin response provider, game state machine and footer for Slot326 free spins. It has
 * one helper that builds a delay action of FreeSpinsStartDelay and another that writes the free
 * spins counter to the footer from the current response.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Actions.Interval;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot326.Components
{
    public class Slot326FreeSpinsCounterComponent : SlotComponent
    {
        private const int FreeSpinsStartDelay = 1000;

        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISpinStopFooter _footer;

        public Slot326FreeSpinsCounterComponent(IResponseProvider<SpinResponse> spinResponseProvider,
            IGameStateMachine<SpinResponse> stateMachine, ISpinStopFooter footer)
        {
            _spinResponseProvider = spinResponseProvider;
            _stateMachine = stateMachine;
            _footer = footer;
        }
        
        private AbstractIntervalAction OnEnteringFreeSpins()
        {
            return new DelayAction(FreeSpinsStartDelay);
        }
        
        private void OnSpin(Event obj)
        {
            // The event argument is not read. The counter shows one less than CurrentFreeSpins, so
            // CurrentFreeSpins 5 with TotalFreeSpins 10 appears as 4 and 10.
            _footer.SetFreeSpinsCounter(
                    _spinResponseProvider.Current.CurrentFreeSpins - 1, _spinResponseProvider.Current.TotalFreeSpins);
        }
    }
}
