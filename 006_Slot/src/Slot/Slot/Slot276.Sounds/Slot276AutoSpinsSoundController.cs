/*
 * Starts and stops the auto-spin sound by posting sound and stop_sound events to the reels_spin_1
 * node of the sound scene. The node is looked up lazily on first use and then reused.
 */
using TelmeRia.Slot.Scene;
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Sounds
{
    internal class Slot276AutoSpinsSoundController
    {
        private Lazy<AbstractNode> _autoSpinSound;

        public Slot276AutoSpinsSoundController(ISlotSceneProvider slotSceneProvider)
        {
            _autoSpinSound = new Lazy<AbstractNode>(() =>
                slotSceneProvider.SoundScene.FindById<AbstractNode>("reels_spin_1"));
        }

        public void Play()
        {
            _autoSpinSound.Value.PostStateMachineEvent("sound");
        }

        public void StopSound()
        {
            _autoSpinSound.Value.PostStateMachineEvent("stop_sound");
        }
    }
}
