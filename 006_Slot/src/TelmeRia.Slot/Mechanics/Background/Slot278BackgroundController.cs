/*
 * Switches the top background between regular, free-spin and respin looks by posting fixed event
 * names to the node's state machine.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot278.Background
{
    public class Slot278BackgroundController
    {
        private const string BackgroundId = "bg_top";
        private readonly Lazy<ControlNode> _background;

        public Slot278BackgroundController(ISlotSceneProvider scene)
        {
            // The node is looked up by id on the first Show call, not at construction, and that
            // result is reused for every later call.
            _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(BackgroundId));
        }

        public void ShowRegularBackground()
        {
            _background.Value.PostStateMachineEvent("bg_0");
        }

        public void ShowFreeSpinBackground()
        {
            _background.Value.PostStateMachineEvent("bg_1");
        }

        public void ShowRespinBackground()
        {
            _background.Value.PostStateMachineEvent("bg_2");
        }
    }
}
