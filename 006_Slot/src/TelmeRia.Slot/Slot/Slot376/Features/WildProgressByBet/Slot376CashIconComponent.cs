using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot376.Configs;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    /// <summary>
    /// Registers slot 376's cash icons (the cash icons config's) with their pay table prices, and updates them on a bet.
    /// </summary>
    public class Slot376CashIconComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        public Slot376CashIconComponent(ICashIconsController<CashIconItem> cashIconsController,
            Slot376CashIconsConfig config) : base(cashIconsController, config.CashIcons.Distinct().ToList())
        {
        }
    }
}
