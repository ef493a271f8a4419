/*
 * Posts the "play" event to the scene node with id "indicator_sound" each time Tick is called. The
 * node is found lazily on the first tick and reused after that.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot369.Wheel.Character;
namespace TelmeRia.Slot.Slot.Slot369.Wheel.Container
{
	public class Slot369WheelTickerSoundWrapper
	{
        private readonly Lazy<ControlNode> _node;

        public Slot369WheelTickerSoundWrapper(ISlotSceneProvider slotSceneProvider)
        {
            _node = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("indicator_sound"));
        }

        public void Tick()
        {
            _node.Value.PostStateMachineEvent("play");
        }
	}
}
