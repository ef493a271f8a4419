/*
 * Extends the Slot212 sound component with a special sound for dragon spins. After the base
 * initializes, the sound node is looked up by name in the sounds scene. When a dragon spin starts,
 * the auto-spin sound stops and the special sound plays; when it ends, the special sound fades out
 * and auto-spin sound resumes only during auto spins.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slot212 = TelmeRia.Slot.Slot.Slot212;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235SoundComponent : Slot212.Slot212SoundComponent, IListener<Slot235Events.DragonSpinStarted>, IListener<Slot235Events.DragonSpinEnded>
    {
        private readonly string _specialSoundName;

        private ControlNode _specialSound;

        public Slot235SoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1", string respinSoundName = "respin_background", string specialSoundName = "dragon_spin") 
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
            _specialSoundName = specialSoundName;
        }

        public override void Initialize()
        {
            base.Initialize();
            _specialSound = MachineEnvironment.SoundsScene.FindById<ControlNode>(_specialSoundName);
        }
        
        public void Handle(Slot235Events.DragonSpinStarted message)
        {
            StopAutoSpinSound();
            // If the special sound node was not found, the auto-spin sound still stops but nothing
            // plays.
            _specialSound?.PostStateMachineEvent(_playSoundState);
        }

        public void Handle(Slot235Events.DragonSpinEnded message)
        {
            _specialSound?.PostStateMachineEvent("fade_out");
            if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }
    }
}
