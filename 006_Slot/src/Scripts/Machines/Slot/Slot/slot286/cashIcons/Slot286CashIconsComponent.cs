/*
 * Cash-icon component for this slot: it gives the base class the cash icon ids and the engine
 * indices taken from EnginesMapping keys. It prices each cash icon by the multiplier at the same
 * list position, and refreshes icon values from the bet manager's TotalFeatureValue.
 */
namespace TelmeRia.Slot.Slot.Slot286.CashIcons
{
    using System.Linq;
    using Slot.Slot137;
    using TelmeRia.Shared.Slot.Components.CashIcons;

    /// <inheritdoc />
    internal class Slot286CashIconsComponent : Slot137IconsCashComponent
    {
        private readonly Slot286CashIconsConfig _cashIconsConfig;

        /// <inheritdoc />
        public Slot286CashIconsComponent(Slot286CashIconsConfig cashIconsConfig, ICashIconsController iconsValueProvider)
            : base(iconsValueProvider, cashIconsConfig.CashIcons, cashIconsConfig.EnginesMapping.Keys.ToArray())
        {
            this._cashIconsConfig = cashIconsConfig;
        }

        /// <inheritdoc />
        protected override double GetIconPrice(int iconId)
        {
            // CashIcons and Multipliers are read as parallel lists; with CashIcons [40, 41] and
            // Multipliers [2, 5], id 41 gives index 1 and price 5. An id missing from CashIcons
            // yields -1, which fails on indexing.
            int multiplierIndex = this._cashIconsConfig.CashIcons.IndexOf(iconId);
            
            return this._cashIconsConfig.Multipliers[multiplierIndex];
        }

        /// <inheritdoc />
        protected override void UpdateIcons()
        {
            // Passes the total feature bet rather than a per-line value.
            this.CashIconsController.UpdateBet(this.BetManager.TotalFeatureValue);
        }
    }
}
