/*
 * Moves the slot between its play modes and sets the main scene's background to match. Regular
 * play and free spins both use RegularMode and differ only in the state posted to the "bg" node.
 * Respins switch to StickyMode and leave the background as it is.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot348.Switcher
{
    public class Slot348SwitcherController : ISlotSwitcherController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private const string BackgroundNodeId = "bg";
        private const string RegularBackgroundState = "bg_0";
        private const string ReSpinBackgroundState = "bg_1";

        public Slot348SwitcherController(ISlotSceneProvider sceneProvider, IMultiModeSlotSwitcher slotSwitcher)
        {
            _sceneProvider = sceneProvider;
            _slotSwitcher = slotSwitcher;
        }

        public void SwitchToRegular()
        {
            _slotSwitcher.Switch(SlotMode.RegularMode);
            // The background node is looked up by id on every switch, not cached.
            _sceneProvider.SlotScene.FindById<ControlNode>(BackgroundNodeId).PostStateMachineEvent(RegularBackgroundState);
        }

        /// <summary>
        /// Free spins keep RegularMode and post the "bg_1" background state.
        /// </summary>
        public void SwitchToFreeSpins()
        {
            _slotSwitcher.Switch(SlotMode.RegularMode);
            _sceneProvider.SlotScene.FindById<ControlNode>(BackgroundNodeId).PostStateMachineEvent(ReSpinBackgroundState);
        }

        public void SwitchToReSpins()
        {
            _slotSwitcher.Switch(SlotMode.StickyMode);
        }
    }
}
