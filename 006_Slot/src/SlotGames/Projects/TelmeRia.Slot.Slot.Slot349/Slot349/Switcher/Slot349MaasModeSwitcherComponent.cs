/*
 * Slot component that initializes the injected Slot349MaasSlotSwitcher inside its own Initialize,
 * after the base component setup has run.
 */
namespace TelmeRia.Slot.Slot.Slot349.Switcher
{
    using TelmeRia.Slot.Components;

    public class Slot349MaasModeSwitcherComponent : SlotComponent
    {
        private readonly Slot349MaasSlotSwitcher _slotSwitcher;

        public Slot349MaasModeSwitcherComponent(Slot349MaasSlotSwitcher slotSwitcher)
        {
            _slotSwitcher = slotSwitcher;
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotSwitcher.Initialize();
        }
    }
}
