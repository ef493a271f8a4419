/*
 * Slot switcher built from a list of mode descriptions. Initialize creates one activation
 * controller per entry, passing its mode id, scenes, engines and active and inactive state names,
 * and adds each controller to the base class's list.
 */
using System.Collections.Generic;

using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot253.SlotSwitcher
{
    public class Slot253SlotSwitcher : SlotSwitcherBase
    {
        private readonly IList<SlotActivationInfo> _modeInfos;

        public Slot253SlotSwitcher(IList<SlotActivationInfo> modeInfos)
        {
            this._modeInfos = modeInfos;
        }

        public override void Initialize()
        {
            foreach (var modeInfo in this._modeInfos)
            {
                var controller = new TelmeRia.Slot.MultiEngine.SlotSwitch.SlotActivationController(modeInfo.ModeId, modeInfo.Scenes, modeInfo.Engines, modeInfo.ActiveState, modeInfo.InactiveState);

                this.ActivationControllers.Add(controller);
            }
        }
    }
}
