/*
 * Switches a background node between the regular and free-spins looks by posting "bg_" followed by
 * the numeric value of an Engine member. The node id defaults to "bg_sides" and is looked up on
 * first use.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383SlotSwitcherController : ISlotSwitcherController
    {
        public Slot383SlotSwitcherController(
            ISlotSceneProvider sceneProvider,
            string switcherNode = "bg_sides")
        {
            _switcherObject = new Lazy<AbstractNode>(
                () => sceneProvider.SlotScene.FindById<AbstractNode>(switcherNode));
        }
        
        public void SwitchToRegular()
        {
            // The event name depends on Engine's numeric values, so renumbering that enum changes
            // which event is posted.
            _switcherObject.Value.PostStateMachineEvent($"bg_{(int)Engine.Basic}");
        }

        public void SwitchToFreeSpins()
        {
            _switcherObject.Value.PostStateMachineEvent($"bg_{(int)Engine.FreeSpins}");
        }

        /// <summary>
        /// Re-spins post nothing, so the background stays as it was.
        /// </summary>
        public void SwitchToReSpins()
        {
        }

        private readonly Lazy<AbstractNode> _switcherObject;
    }
}
