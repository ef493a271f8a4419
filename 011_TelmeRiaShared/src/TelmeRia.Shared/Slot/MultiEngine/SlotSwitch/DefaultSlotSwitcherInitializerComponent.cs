using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// Initializes the slot's switcher (the SlotSwitcherBase the slot registers) when the slot initializes: the
    /// switcher fills its activation controllers, one or more per mode.
    /// </summary>
    public class DefaultSlotSwitcherInitializerComponent : SlotComponent
    {
        private readonly SlotSwitcherBase _switcher;

        public DefaultSlotSwitcherInitializerComponent(SlotSwitcherBase switcher)
        {
            _switcher = switcher;
        }

        public override void Initialize()
        {
            base.Initialize();
            _switcher.Initialize();
        }
    }
}
