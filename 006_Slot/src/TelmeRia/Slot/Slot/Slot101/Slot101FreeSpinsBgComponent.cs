/*
 * After the base class shows or hides the free-spins background, posts state-machine event "bg_1"
 * or "bg_0" to the "separators" node so it follows the background; Initialize has to run first
 * because it looks that node up.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot101
{
    internal class Slot101FreeSpinsBgComponent : AdditionalFreeSpinsBgComponent
    {
        private ControlNode _separators;

        public override void Initialize()
        {
            base.Initialize();
            _separators = _scene.FindById<ControlNode>("separators");
        }

        protected override void ShowFreeSpinsBg()
        {
            base.ShowFreeSpinsBg();
            _separators.PostStateMachineEvent("bg_1");
        }

        protected override void HideFreeSpinsBg()
        {
            base.HideFreeSpinsBg();
            _separators.PostStateMachineEvent("bg_0");
        }
    }
}
