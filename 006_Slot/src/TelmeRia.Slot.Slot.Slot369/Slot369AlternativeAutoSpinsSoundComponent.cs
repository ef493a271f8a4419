/*
 * Stops the free-spin background sound from restarting while it is already playing. The first
 * start sets a flag, and later starts are ignored until the background sound is stopped. The
 * hefty-hen event starts the sound again regardless of that flag.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using Slots.Common;
using Monosyne.Audio;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot369
{
    internal class Slot369AlternativeAutoSpinsSoundComponent : AlternativeAutoSpinsSoundComponent, IListener<Slot369HeftyHenEvent>
    {
        private bool _isFsSoundEnabled;

        public Slot369AlternativeAutoSpinsSoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName, string autoSpinSoundName) : 
            base(stateListener, freeSpinSoundName, autoSpinSoundName)
        {
        }

        /// <summary>
        /// The mode id is not used, and the base method is called without it.
        /// </summary>
        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            if(!_isFsSoundEnabled)
                base.StartFreeSpinsSound();
            _isFsSoundEnabled = true;
        }

        protected override void StopFreeSpinsBgSound()
        {
            base.StopFreeSpinsBgSound();
            // The flag is cleared after the base stop, so the next free-spin start plays the sound
            // again.
            _isFsSoundEnabled = false;
        }

        public void Handle(Slot369HeftyHenEvent message)
        {
            // This call bypasses the flag and leaves it unchanged.
            base.StartFreeSpinsSound();
        }
    }
}
