/*
 * Plays the background sound for a free-spins mode by mapping the mode id through the free-spins
 * config to a key into the inherited sound collection. The sound names come through the
 * constructor and are passed to the base class. Starting always stops the current free-spin
 * background first and then posts the play-state event to the mapped sound.
 */
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;


namespace TelmeRia.Slot.Slot.Slot310.Sound
{
    internal class Slot310FreeSpinsBgSoundComponent : AlternativeFreeSpinsBgSoundComponent
    {
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;

        public Slot310FreeSpinsBgSoundComponent(Slot310FreeSpinsConfig freeSpinsConfig,
            SlotStateListenerComponent stateListener, params string[] freeSpinSoundNames)
            : base(stateListener, freeSpinSoundNames)
        {
            _freeSpinsConfig = freeSpinsConfig;
        }

        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            // Stop runs before play, so switching modes ends the old background before the new one
            // starts.
            StopFreeSpinsBgSound();
            PlayFreeSpinsBgSound(freeSpinModeId);
        }

        private void PlayFreeSpinsBgSound(int freeSpinModeId)
        {
            // The mode id is not used directly; the config's FreeSpinsTypesMapping turns it into
            // the key used to pick the entry in _freeSpinSounds.
            var eventableData = _freeSpinsConfig.FreeSpinsTypesMapping[freeSpinModeId];
            _freeSpinSounds[eventableData].PostStateMachineEvent(_playSoundState);
        }
    }
}
