/*
 * Turns the Slot245Footer's collapsing win mode on when the re-spins state machine enters its
 * begin or recovery state, and off when it leaves the end-of-re-spins state. Nothing is subscribed
 * when the game state machine has no re-spins states, and footers of any other type are left
 * untouched.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot245.Footer;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// Puts slot 245's footer in its collapsing win mode (<see cref="Slot245Footer.SetCollapsingWinAmount"/>) while the
    /// re-spins run: from their begin (or recovery) to their end.
    /// </summary>
    public class Slot245ReSpinCollapsingWinAmountComponent : SlotComponent
    {
        /// <summary>
        /// Recomputed on each read by casting the game state machine; it is null when that machine
        /// is not a re-spins one.
        /// </summary>
        private IRespinsStateMachine<SpinResponse> RespinsStateMachine => GameStateMachine as IRespinsStateMachine<SpinResponse>;

        public override void Subscribe()
        {
            base.Subscribe();

            if (RespinsStateMachine == null)
            {
                return;
            }

            RespinsStateMachine.BeginRespins.Entered += SetCollapsingWinAmount;
            // Recovery sets the mode too, so a game resumed mid re-spins shows the collapsing win
            // the same way a fresh start does.
            RespinsStateMachine.RespinsRecovery.Entered += SetCollapsingWinAmount;
            // The mode is reset on exit rather than on enter, so it stays on while the
            // end-of-re-spins state runs.
            RespinsStateMachine.EndOfRespins.Exited += ResetCollapsingWinAmount;
        }

        public override void Unsubscribe()
        {
            if (RespinsStateMachine != null)
            {
                RespinsStateMachine.BeginRespins.Entered -= SetCollapsingWinAmount;
                RespinsStateMachine.RespinsRecovery.Entered -= SetCollapsingWinAmount;
                RespinsStateMachine.EndOfRespins.Exited -= ResetCollapsingWinAmount;
            }

            base.Unsubscribe();
        }

        private void SetCollapsingWinAmount() => SetCollapsingWinAmount(true);

        private void ResetCollapsingWinAmount() => SetCollapsingWinAmount(false);

        private void SetCollapsingWinAmount(bool value)
        {
            (MachineEnvironment.Footer as Slot245Footer)?.SetCollapsingWinAmount(value);
        }
    }
}
