/*
 * Wraps the scene node with id "wheel_fox", which is found lazily on first use, and posts its
 * "anticipation" state-machine event when Anticipate is called.
 */
using System;
using Slots.Common.Helpers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.Character
{
    public class Slot369WheelCharacterControlWrapper
    {
        private readonly Lazy<ControlNode> _container;

        public Slot369WheelCharacterControlWrapper(ISlotSceneProvider sceneProvider)
        {
            _container = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("wheel_fox"));
        }

        public void Anticipate()
        {
            _container.Value.PostStateMachineEvent("anticipation");
        }
    }
}
