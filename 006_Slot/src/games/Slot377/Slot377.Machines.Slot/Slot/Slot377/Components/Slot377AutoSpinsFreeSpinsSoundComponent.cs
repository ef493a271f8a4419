/*
 * Pauses and resumes background loop sounds around a bonus. On BonusStart it stops each loop whose
 * mode is active. On BonusEnd it restarts one loop, choosing respin first, then free spins, then
 * auto spins.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot377.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Components
{
    internal class Slot377AutoSpinsFreeSpinsSoundComponent : AutoSpinsFreeSpinsSoundComponent,
        IListener<Slot377Events.BonusStart>, IListener<Slot377Events.BonusEnd>
    {
        public Slot377AutoSpinsFreeSpinsSoundComponent(
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
        }

        public void Handle(Slot377Events.BonusStart message)
        {
            // These checks are independent, so more than one loop can be stopped.
            if (IsFreeSpins)
                StopFreeSpinsBgSound();

            if (_stateListener.IsAutoSpins)
                StopAutoSpinSound();

            if (IsRespin)
                StopRespinSound();
        }

        public void Handle(Slot377Events.BonusEnd message)
        {
            // The else-if chain restarts at most one loop, even when several modes are active.
            if (IsRespin)
                PlayRespinSound();
            else if (IsFreeSpins)
                PlayFreeSpinsBgSound();
            else if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }
    }
}
