using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// Initializes the slot switcher of a slot of several modes when the slot initializes (the switcher fills its
    /// activation controllers, one or more per mode).
    /// </summary>
    public class MultiModeSwitcherInitComponent : SlotComponent
    {
        protected readonly MultiModeSlotSwitcherBase Switcher;

        public MultiModeSwitcherInitComponent(MultiModeSlotSwitcherBase switcher)
        {
            Switcher = switcher;
        }

        public override void Initialize()
        {
            base.Initialize();
            Switcher.Initialize();
        }
    }
}
