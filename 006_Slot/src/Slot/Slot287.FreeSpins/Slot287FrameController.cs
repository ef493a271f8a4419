/*
 * Switches two reel frame scene nodes, the separators and the reels background, between regular
 * and free-spin looks by posting the same state-machine event to both. Each node is looked up
 * lazily on its first mode switch, and both always receive matching states.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot287.FreeSpins
{
    internal class Slot287FrameController
    {
        private readonly Lazy<ControlNode> _frame0;
        private readonly Lazy<ControlNode> _frame1;

        public Slot287FrameController(ISlotSceneProvider scene)
        {
            _frame0 = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("SeparatorsReelsComponent"));
            _frame1 = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("ReelsBackgroundComponent"));
        }
        
        public void SetRegularMode()
        {
            _frame0.Value.PostStateMachineEvent("state_0");
            _frame1.Value.PostStateMachineEvent("state_0");
        }
        public void SetFreeSpinMode()
        {
            _frame0.Value.PostStateMachineEvent("state_1");
            _frame1.Value.PostStateMachineEvent("state_1");
        }
    }
}
