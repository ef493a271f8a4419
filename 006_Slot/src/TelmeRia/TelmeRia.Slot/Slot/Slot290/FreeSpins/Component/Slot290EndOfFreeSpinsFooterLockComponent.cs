/*
 * Puts the spin/stop footer into its busy-stop state as soon as the state machine enters the
 * end-of-free-spins state. Subscribe attaches the handler to that state's Entered event and
 * Unsubscribe detaches it, so the two calls must be made in pairs.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290EndOfFreeSpinsFooterLockComponent : SlotComponent
    {
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        public Slot290EndOfFreeSpinsFooterLockComponent(ISpinStopFooter spinStopFooter, IGameStateMachine<SpinResponse> stateMachine)
        {
            _spinStopFooter = spinStopFooter;
            _stateMachine = stateMachine;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetEndOfFreeSpins().Entered += OnEndOfFreeSpins;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _stateMachine.GetEndOfFreeSpins().Entered -= OnEndOfFreeSpins;
        }
        
        private void OnEndOfFreeSpins()
        {
            // Slot290FreeSpinsEndControllerFooterUnlockDecorator calls ToIdleSpin once its wrapped
            // end popup has finished.
            _spinStopFooter.ToBusyStop();
        }
    }
}
