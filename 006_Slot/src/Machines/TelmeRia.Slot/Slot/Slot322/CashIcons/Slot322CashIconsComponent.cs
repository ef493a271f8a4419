/*
 * Supplies cash icon prices from config and refreshes the icons with the current feature bet
 * whenever the base component asks.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot322.Config;

namespace TelmeRia.Slot.Slot.Slot322.CashIcons
{
    public class Slot322CashIconsComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        private readonly ISlot322CashIconsConfig _cashIconsConfig;

        #region [  Constructor  ]

        public Slot322CashIconsComponent(ICashIconsController<CashIconItem> cashIconsController,
            ISlot322CashIconsConfig cashIconsConfig) : base(
            cashIconsController, cashIconsConfig.CashIcons)
        {
            _cashIconsConfig = cashIconsConfig;
        }

        #endregion

        protected override double GetIconPrice(int iconId)
        {
            // The price is the multiplier at the icon's position in CashIcons. The two config
            // lists must therefore be aligned index for index and contain every id asked for.
            var index = _cashIconsConfig.CashIcons.IndexOf(iconId);
            return _cashIconsConfig.Multipliers[index];
        }

        protected override void UpdateIcons()
        {
            // Uses BetManager.FeatureValue as the bet, so the shown values follow the feature bet.
            CashIconsController.UpdateBet(BetManager.FeatureValue);
        }
    }
}
