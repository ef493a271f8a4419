/*
 * Keeps the spin footer in step with the game state machine. Entering the idle state puts it into
 * idle spin, and entering the state named Walking puts it into busy spin.
 */
namespace TelmeRia.Slot.Slot.Slot310.Footer
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Footer;

    public class Slot310FooterEnablingComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot310FooterEnablingComponent(
            IGameStateMachine<SpinResponse> stm,
            ISpinStopFooter spinStopFooter)
        {
            _stm = stm;
            _spinStopFooter = spinStopFooter;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.GetIdle().Entering += EnableFooter;
            // Walking is looked up by its name string, and Unsubscribe looks it up the same way.
            // The name must match the state machine's state in both places, or the handler would
            // be detached from a different object.
            _stm.GetState("Walking").Entering += DisableFooter;
        }

        public override void Unsubscribe()
        {
            // Handlers are removed before base.Unsubscribe runs, the reverse of Subscribe, which
            // calls base first.
            _stm.GetIdle().Entering -= EnableFooter;
            _stm.GetState("Walking").Entering -= DisableFooter;
            base.Unsubscribe();
        }

        private void EnableFooter()
        {
            _spinStopFooter.ToIdleSpin();
        }

        private void DisableFooter()
        {
            _spinStopFooter.ToBusySpin();
        }
    }
}
