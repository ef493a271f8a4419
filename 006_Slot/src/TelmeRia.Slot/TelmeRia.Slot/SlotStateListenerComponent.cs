/*
 * Keeps two flags, IsAutoSpins and IsFreeSpins, in step with the auto spin and free spin events it
 * listens to. Other code can then ask whether the slot is in either mode. Each handler only sets
 * or clears one flag, and no handler reads its message.
 */
using Slots.Common;
using TelmeRia.Slot.Components;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Follows the slot's auto spins and free spins from their events, for the components (sounds, music) that
    /// behave differently while the slot is in them.
    /// </summary>
    public class SlotStateListenerComponent : ListenerSlotComponent,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.Resume>,
        IListener<AutoSpinEvents.End>,
        IListener<FreeSpins.Start>,
        IListener<FreeSpins.Started>,
        IListener<FreeSpins.Recovery>,
        IListener<FreeSpins.End>,
        IListener<FreeSpins.Ended>
    {
        public bool IsAutoSpins { get; private set; }

        public bool IsFreeSpins { get; private set; }

        public void Handle(AutoSpinEvents.Start message)
        {
            IsAutoSpins = true;
        }

        /// <summary>
        /// Resume counts like Start, so the flag is true again once auto spins continue.
        /// </summary>
        public void Handle(AutoSpinEvents.Resume message)
        {
            IsAutoSpins = true;
        }

        public void Handle(AutoSpinEvents.End message)
        {
            IsAutoSpins = false;
        }

        /// <summary>
        /// Start and Started both set the flag, so either event alone is enough; receiving both
        /// changes nothing.
        /// </summary>
        public void Handle(FreeSpins.Start message)
        {
            IsFreeSpins = true;
        }

        public void Handle(FreeSpins.Started message)
        {
            IsFreeSpins = true;
        }

        /// <summary>
        /// Recovery sets the flag too, so it is true whichever of the three events arrives.
        /// </summary>
        public void Handle(FreeSpins.Recovery message)
        {
            IsFreeSpins = true;
        }

        /// <summary>
        /// End and Ended both clear the flag; it stays false until Start, Started or Recovery
        /// arrives again.
        /// </summary>
        public void Handle(FreeSpins.End message)
        {
            IsFreeSpins = false;
        }

        public void Handle(FreeSpins.Ended message)
        {
            IsFreeSpins = false;
        }
    }
}
