/*
 * Switches the scene's "bg" node between its regular and free-spin looks by posting state-machine
 * events to it.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot308.Background;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    public class Slot315BackgroundController : IBackgroundController
    {
        private readonly Lazy<ControlNode> _background;

        public Slot315BackgroundController(ISlotSceneProvider scene)
        {
            // The lookup by id runs on the first Show call rather than here, and later calls reuse
            // the same node.
            _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("bg"));
        }

        public void ShowRegularBackground()
        {
            _background.Value.PostStateMachineEvent("bg_0");
        }

        public void ShowFreeSpinBackground()
        {
            _background.Value.PostStateMachineEvent("bg_1");
        }
    }
}
