/*
 * Extends the shared auto-spin and free-spin sound handling so the free-spin background starts
 * once and is not restarted while it plays; the flag is cleared whenever it stops, including on a
 * StopFreeSpinsBackgroundSound message.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot408.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot408
{
    internal class Slot408SoundComponent : AutoSpinsFreeSpinsSoundComponent, IListener<Slot408Events.StopFreeSpinsBackgroundSound>
    {
        private bool _isFsSoundEnabled;
        
            public Slot408SoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1", string respinSoundName = "respin_background") : base(
            stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
        }
        
        public void Handle(Slot408Events.StopFreeSpinsBackgroundSound message)
        {
            StopFreeSpinsBgSound();
        }
        
        /// <summary>
        /// freeSpinModeId is not used; repeated calls while the flag is set only keep it set.
        /// </summary>
        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            if (!_isFsSoundEnabled)
            {
                base.StartFreeSpinsSound();
            }

            _isFsSoundEnabled = true;
        }
        
        protected override void StopFreeSpinsBgSound()
        {
            base.StopFreeSpinsBgSound();
            _isFsSoundEnabled = false;
        }
    }
}
