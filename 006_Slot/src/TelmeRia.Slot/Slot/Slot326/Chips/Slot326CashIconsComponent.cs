/*
 * Sets up the shared cash icons component for Slot326 by passing the given controller and the
 * chips config's ChipIconIds to the base class.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot326.Config;

namespace TelmeRia.Slot.Slot.Slot326.Chips
{
    public class Slot326CashIconsComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        public Slot326CashIconsComponent(
            ICashIconsController<CashIconItem> cashIconsController, 
            ISlot326ChipsConfig cashIconIds)
            : base(cashIconsController, cashIconIds.ChipIconIds)
        {

        }

    }
}
