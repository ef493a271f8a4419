/*
 * Cash icons component that hands the configured icon id list to the base and prices each icon
 * from a multipliers list held in the same config.
 */
using TelmeRia.Slot.Common;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Slots.Common;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot307.Configs;

namespace TelmeRia.Slot.Slot.Slot307.CashIcons
{
    public class Slot307CashIconsComponent : CashIconsComponent
    {
        private readonly ISlot307CashIconsConfig _cashIconsConfig;
        public Slot307CashIconsComponent(
            ICashIconsController cashIconsController,
            ISlot307CashIconsConfig cashIconsConfig
        ) : base(
            cashIconsController,
            cashIconsConfig.CashIcons
        )
        {
            _cashIconsConfig = cashIconsConfig;
        }

        protected override double GetIconPrice(int iconId)
        {
            // CashIcons and Multipliers are read as parallel lists: the icon's position in
            // CashIcons picks its multiplier, so the id at position 2 uses Multipliers[2]. Both
            // lists must keep the same order and length.
            var index = _cashIconsConfig.CashIcons.IndexOf(iconId);
            return _cashIconsConfig.Multipliers[index];
        }

        /// <summary>
        /// Refreshes the icons with the bet manager's FeatureValue, not a plain bet.
        /// </summary>
        protected override void UpdateIcons() => CashIconsController.UpdateBet(BetManager.FeatureValue);
    }
}
