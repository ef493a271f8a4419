/*
 * Slot component whose Initialize runs the base initialization and then initializes the injected
 * slot switcher, which builds the switcher's activation controllers.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Switcher
{
    [Transient]
    public class Slot310SlotSwitcherInitComponent : SlotComponent
    {
        private readonly Slot310SlotSwitcher _switcher;
        
        public Slot310SlotSwitcherInitComponent(Slot310SlotSwitcher switcher)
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
