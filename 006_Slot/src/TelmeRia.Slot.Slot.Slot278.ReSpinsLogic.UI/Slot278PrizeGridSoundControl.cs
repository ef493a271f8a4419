/*
 * Plays prize grid sounds through state machine events. Each play first posts stop_sound and only
 * then posts its own sound event.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI
{
    [SlotResource("slot/prize_grid/prizegrid_sounds.object")]
    public class Slot278PrizeGridSoundControl : UiControl
    {
        private ControlNode _sound;

        public Slot278PrizeGridSoundControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            _sound = (ControlNode) _sceneObject;
        }

        public void PlayWinSound()
        {
            StopSound();
            _sound.PostStateMachineEvent("sound_win");
        }
        
        public void PlayLandingSound()
        {
            StopSound();
            _sound.PostStateMachineEvent("sound_land");
        }

        private void StopSound()
        {
            _sound.PostStateMachineEvent("stop_sound");
        }
    }
}
