namespace TelmeRia.Shared.Slot.Events
{
    // The slot game's own events (GraphicsSlotGame listens to them).
    public partial class SlotEvents
    {
        /// <summary>An animation of the slot runs (Started) or has ended: the slot's input is blocked meanwhile.</summary>
        public class InternalAnimation
        {
            public bool Started { get; set; }
        }

        /// <summary>Free spins were won outside the spin response: the reels' free spins count becomes FreeSpinsCount.</summary>
        public class FreeSpinsWon
        {
            public int FreeSpinsCount { get; set; }
        }

        /// <summary>Coins were won outside the spin response (WinAmount): the balance and the stop state's win get them.</summary>
        public class CoinsWon
        {
            public long WinAmount { get; set; }
        }

        /// <summary>The game state machine moved (a state entered or left, a transition fired).</summary>
        public class StateMachineUpdated
        {
            public StateMachineUpdated(TelmeRia.Core.BaseGame.GenericStateMachine.StateTransitionNotification notification)
            {
                Notification = notification;
            }

            public TelmeRia.Core.BaseGame.GenericStateMachine.StateTransitionNotification Notification { get; }
        }

        /// <summary>The progress bar's size selection popup was closed: the progress panels reset their size.</summary>
        public class ProgressBarSelectionPopupClosed
        {
        }
    }
}
