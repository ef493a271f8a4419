/*
 * Posts "show" and "default" events to the scene's "scatter_states" control node, looked up on
 * first use. The flow controller calls Show as the monkey throws.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot383.Monkey
{
    public class Slot383ScatterThrowingAnimationController
    {
        private readonly Lazy<ControlNode> _node;

        public Slot383ScatterThrowingAnimationController(ISlotSceneProvider sceneProvider)
        {
            _node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("scatter_states"));
        }

        public void Show()
        {
            _node.Value.PostStateMachineEvent("show");
        }

        public void Default()
        {
            _node.Value.PostStateMachineEvent("default");
        }
    }
}
