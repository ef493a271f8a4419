/*
 * Plays one of several free-spin background sounds, chosen by free-spin mode. The index of the one
 * playing is kept in _activeSoundIndex so that exactly that sound can be stopped later.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
    internal class MultiFreeSpinsBgSoundComponent : AlternativeFreeSpinsBgSoundComponent
    {
        /// <summary>
        /// Marks that no background sound is currently playing.
        /// </summary>
        private const int UnactiveIndex = -1;
        private int _activeSoundIndex = UnactiveIndex;

        public MultiFreeSpinsBgSoundComponent(SlotStateListenerComponent stateListener, string[] freeSpinSoundNames) 
            : base(stateListener, freeSpinSoundNames)
        {
        }

        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            // Stops the tracked sound first so that two tracked backgrounds never play together.
            StopFreeSpinsBgSound();
            PlaySound(_playSoundState, freeSpinModeId);
        }

        public override void PlayFreeSpinsBgSound()
        {
            // Needs at least one configured sound, since index 0 is used directly.
            _freeSpinSounds[0].PostStateMachineEvent(_playSoundState);
            _activeSoundIndex = 0;
        }

        protected override void PlaySound(string soundState, int soundIndex)
        {
            // A mode outside the array falls back to sound 0; with 3 sounds, mode 5 plays
            // _freeSpinSounds[0].
            if (soundIndex < 0 || soundIndex >= _freeSpinSounds.Length)
            {
                PlayFreeSpinsBgSound();
                return;
            }
            
            _freeSpinSounds[soundIndex].PostStateMachineEvent(soundState);
            _activeSoundIndex = soundIndex;
        }
        
        protected override void StopFreeSpinsBgSound()
        {
            // Resetting to UnactiveIndex makes a repeated stop call do nothing.
            if (_activeSoundIndex != UnactiveIndex)
            {
                _freeSpinSounds[_activeSoundIndex].PostStateMachineEvent(_stopSoundState);
                _activeSoundIndex = UnactiveIndex;
            }
        }
    }
}
