using System;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// Switches a slot that has one set of reels between its regular, free spins and respins looks: the slot scene's
    /// switcher object (SceneSwitcher) goes to the state named by the game state (RegularSpin, FreeSpin, ReSpin), as
    /// the machines' own switcher controllers do (node and state names are a guess from those).
    /// </summary>
    public class DefaultSlotSwitcherController : ISlotSwitcherController
    {
        private readonly Lazy<AbstractNode> _switcherObject;

        public DefaultSlotSwitcherController(ISlotSceneProvider sceneProvider)
        {
            _switcherObject = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("SceneSwitcher"));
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
            _switcherObject.Value.PostStateMachineEvent("ReSpin");
        }
    }
}
