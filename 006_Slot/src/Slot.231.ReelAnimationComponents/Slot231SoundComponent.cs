/*
 * Extends the auto-spin/free-spin sound component with one extra background sound for free-spin
 * mode 7. That mode posts "sound" to the "reels_spin_2" node instead of starting the base
 * free-spin sound. Every stop of the free-spin background also fades that extra node out.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne.Ext;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents
{
    internal class Slot231SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private Monosyne.Scene.V3.AbstractNode? _superFreeSpinsSound;

        /// <summary>
        /// Default sound names are forwarded to the base component unchanged.
        /// </summary>
        public Slot231SoundComponent(
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background") 
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Found by breadth-first search of the sounds scene. The field is only set here, so
            // Initialize must run before the start or stop methods.
            _superFreeSpinsSound = MachineEnvironment.SoundsScene.BfSearch<Monosyne.Scene.V3.AbstractNode>("reels_spin_2");
        }

        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            // Mode 7 returns early, so the base free-spin background is not started for it.
            if (freeSpinModeId == 7)
            {
                _superFreeSpinsSound.PostStateMachineEvent("sound");
                return;
            }
            base.StartFreeSpinsSound(freeSpinModeId);
        }

        protected override void StopFreeSpinsBgSound()
        {
            base.StopFreeSpinsBgSound();
            // The fade-out is posted on every stop, whether or not mode 7 started the sound.
            _superFreeSpinsSound.PostStateMachineEvent("fade_out");
        }
    }
}
