/*
 * Registers each configured cash icon with the controller under two ids that share one price.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.CashIcons
{
    public class Slot361CashIconsComponent : CashIconsComponent<ICashIconsController<Slot361CashIconItem>>
    {
        public Slot361CashIconsComponent(ICashIconsController<Slot361CashIconItem> cashIconsController, IList<int> cashIconIds) : base(cashIconsController, cashIconIds)
        {
        }

        protected override void InitializeCashIcon(int iconId, int iconIndex)
        {
            var iconPrice = GetIconPrice(iconId);
            
            // The same price is also registered under id plus 20, so icon 5 is registered as both
            // 5 and 25.
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId, iconPrice);
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId + 20, iconPrice);
        }
    }
}
