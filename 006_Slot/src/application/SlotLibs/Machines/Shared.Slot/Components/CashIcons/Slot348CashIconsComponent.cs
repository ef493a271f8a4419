/*
 * Cash-icons component wired to the controller and to the cash icon ids from ISlot348IconsConfig.
 * For each cash icon it registers the same price twice, once under the icon id and once under the
 * id plus 20.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot348.CashIcons
{
    public class Slot348CashIconsComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        public Slot348CashIconsComponent(ICashIconsController<CashIconItem> cashIconsController, ISlot348IconsConfig config) :
            base(cashIconsController, config.CashIconsIds)
        {
        }

        protected override void InitializeCashIcon(int iconId, int iconIndex)
        {
            var iconPrice = GetIconPrice(iconId);
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId, iconPrice);
            // Example: icon 18 is registered with its price as both 18 and 38.
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId + 20, iconPrice);
        }
    }
}
