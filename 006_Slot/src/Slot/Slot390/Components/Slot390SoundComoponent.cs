/*
 * Sound component built on the auto-spin and free-spin sound base, with default sound names for
 * free spins, auto spins and re-spins. It also listens for FreeSpinsEndSequenceStarted and stops
 * the free-spins background sound when that message arrives.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot390.Components
{
    internal class Slot390SoundComoponent : AutoSpinsFreeSpinsSoundComponent,
        IListener<Slot390Events.FreeSpinsEndSequenceStarted>
    {
        public Slot390SoundComoponent(SlotStateListenerComponent stateListener, string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1", string respinSoundName = "respin_background") : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
        }
        
        /// <summary>
        /// Reacts to the start of the free-spins end sequence and does no other work.
        /// </summary>
        public void Handle(Slot390Events.FreeSpinsEndSequenceStarted message)
        {
            StopFreeSpinsBgSound();
        }
    }
}
