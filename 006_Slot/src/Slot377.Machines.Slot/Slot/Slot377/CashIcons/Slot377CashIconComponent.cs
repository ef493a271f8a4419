/*
 * Plugs the shared cash-icon component into this slot, giving it the cash-icon controller and the
 * cash icon ids listed in Slot377IconsConfig.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Services;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot377.CashIcons
{
    public class Slot377CashIconComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        public Slot377CashIconComponent(
            ICashIconsController<CashIconItem> cashIconsController,
            Slot377IconsConfig config)
            : base(cashIconsController, config.CashIconIds)
        {
        }
    }
}
