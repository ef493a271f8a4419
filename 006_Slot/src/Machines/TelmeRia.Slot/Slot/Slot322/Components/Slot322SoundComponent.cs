/*
 * Adjusts the auto-spin and free-spin sound component so that free-spin music is not replaced.
 * While free spins are active, bonus-finished and auto-spin play-sound messages are ignored. On
 * leaving a bonus, the free-spin music is restarted only if free spins are running. The respin
 * background track is fixed to "respin_background".
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Events;
using Slots.Common.StagesBase;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Slot.Slot322.Components
{
    internal class Slot322SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        public Slot322SoundComponent(
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, "respin_background")
        {
        }

        public override void Handle(SlotEvents.BonusFinished message)
        {
            if (IsFreeSpins)
                return;

            base.Handle(message);
        }

        public override void Handle(AutoSpinEvents.PlaySound message)
        {
            if (IsFreeSpins)
                return;

            base.Handle(message);
        }

        /// <summary>
        /// The base method is not called, so leaving a bonus outside free spins starts no sound
        /// from here.
        /// </summary>
        protected override void OnBonusExited()
        {
            if (IsFreeSpins) 
                StartFreeSpinsSound();
        }
    }
}
