/*
 * Prices cash icons, letting a config map one icon id onto another icon's paytable entry.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.DynamicCashIcons;

namespace TelmeRia.Slot.Slot.Slot340.CashIcons
{
    public class Slot340DynamicCashIconsComponent : DynamicCashIconsComponent
    {
        private readonly IMappedPaytableCashIconsConfig _config;

        /// <summary>
        /// The base receives the configured cash icon ids together with every mapped source id,
        /// without duplicates.
        /// </summary>
        public Slot340DynamicCashIconsComponent(
            IDynamicCashIconProvider dynamicCashIconProvider,
            IDynamicCashIconConfig dynamicCashIconConfig,
            ICashIconsController cashIconsController,
            IMappedPaytableCashIconsConfig config)
            : base(dynamicCashIconProvider,
                cashIconsController,
                config.CashIconIds.Union(config.CashIconsMap.Keys).Distinct().ToList(),
                dynamicCashIconConfig.DynamicIconIds)
        {
            _config = config;
        }

        protected override double GetIconPrice(int iconId)
        {
            // Example: if the map sends 40 to 32, icon 40 is priced from paytable entry 32, while
            // unmapped icons use their own id. An entry with no prizes yields the default value,
            // and an id absent from the paytable falls back to the base price.
            var payTableIconId = _config.CashIconsMap.TryGetValue(iconId, out var mappedIconId) ? mappedIconId : iconId;

            if (PayTable.TryGetValue(payTableIconId, out var payTableItem))
            {
                return payTableItem.Prizes.FirstOrDefault();
            }

            return base.GetIconPrice(iconId);
        }
    }
}
