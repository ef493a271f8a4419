/*
 * Switches the scene's "bg" node between base and free-spin looks by posting state-machine events.
 * The enable and disable actions wait for the transition to finish, while Restore only posts the
 * enable event. The node is found on first use, so the scene must be loaded by then.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275BackgroundController : IAnimatedBackgroundController
    {
        const string Background = "bg";
        const string Bg0 = "bg_to_fs";
        const string Bg1 = "fs_to_bg";
        readonly Lazy<ControlNode> _background;

        public Slot275BackgroundController(ISlotSceneProvider scene)
        {
            _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(Background));
        }

        public AbstractIntervalAction GetEnableAction()
        {
            return _background.Value.PostStateMachineEventAndWait(Bg0);
        }

        public AbstractIntervalAction GetDisableAction()
        {
            return _background.Value.PostStateMachineEventAndWait(Bg1);
        }

        public void Restore()
        {
            _background.Value.PostStateMachineEvent(Bg0);
        }
    }
}
