/*
 * Switches the slot scene between regular and free-spin presentation by posting named
 * state-machine events to the scene node with id "SceneSwitcher".
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using System;

    using TelmeRia.Slot.MultiEngine.SlotSwitch;
    using TelmeRia.Slot.Scene;

    using Monosyne.Ext;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;

    public class Slot270SwitcherController : ISlotSwitcherController
    {
        private readonly Lazy<AbstractNode> _switcherObject;


        public Slot270SwitcherController(ISlotSceneProvider sceneProvider)
        {
            // The node is searched for lazily, on the first switch call, so the scene only needs
            // to be loaded by then.
            this._switcherObject =
                new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("SceneSwitcher"));
        }


        public void SwitchToRegular()
        {
            _switcherObject.Value.PostStateMachineEvent("RegularSpin");
        }

        public void SwitchToFreeSpins()
        {
            _switcherObject.Value.PostStateMachineEvent("FreeSpin");
        }

        public void SwitchToReSpins()
        {
        }
    }
}
