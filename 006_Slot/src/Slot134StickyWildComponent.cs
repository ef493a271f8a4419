/*
 * Sticky wild component for slot 134. It reuses the slot 129 handlers but hooks them only to free
 * spin entry, free spin recovery and end of free spins.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot129;

namespace TelmeRia.Slot.Slot.Slot134.StickyWild
{
    internal class Slot134StickyWildComponent : Slot129StickyWildComponent
    {
        public Slot134StickyWildComponent(BaseStickyWildHelper helper) : base(helper)
        {
        }

        public override void Subscribe()
        {
            GameStateMachine.FreeSpin.ParamedEntering += MakeRequestOnParamedEntering;
            GameStateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryParamedEntered;
            GameStateMachine.EndOfFreeSpins.ParamedEntering += EndFreeSpin;
        }

        public override void Unsubscribe()
        {
            // Removal is skipped when no state machine is set. Subscribe has no such check, so it
            // needs the state machine to be present.
            if (GameStateMachine != null)
            {
                GameStateMachine.FreeSpin.ParamedEntering -= MakeRequestOnParamedEntering;
                GameStateMachine.FreeSpinRecovery.ParamedEntered -= FreeSpinRecoveryParamedEntered;
                GameStateMachine.EndOfFreeSpins.ParamedEntering -= EndFreeSpin;
            }
        }
    }
}
