/*
 * On each wheel sector change, posts "tick_1" then "tick_2" to the "sounds_wheel" node of the
 * sound scene.
 */
using TelmeRia.Slot.Wheel;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot288.Wheel
{
    public class Slot288SectorChangedSoundHandler : IWheelSectorChangedSoundHandler
    {
        private readonly Lazy<ControlNode> _soundHolder;
        
        public Slot288SectorChangedSoundHandler(ISlotSceneProvider sceneProvider)
        {
            // Lazy delays the scene lookup until the first sector change, then reuses the node
            // found.
            _soundHolder = new Lazy<ControlNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("sounds_wheel"));
        }
        
        public void HandleSectorChanged(IWheelSector sector)
        {
            _soundHolder.Value.PostStateMachineEvent("tick_1");
            _soundHolder.Value.PostStateMachineEvent("tick_2");
        }
    }
}
