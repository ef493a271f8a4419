/*
 * Cash icon item whose total price comes from a shared dynamic provider when one has been set for
 * its icon id, and otherwise from the standard cash icon pricing of the base class.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    public class DynamicCashIconItem : CashIconItem
    {
        private readonly IDynamicCashIconProvider _cashIconProvider;

        public DynamicCashIconItem(IDynamicCashIconProvider cashIconProvider, int iconId,
            IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
            _cashIconProvider = cashIconProvider;
        }


        protected override double GetTotalPrice(double bet)
        {
            var dynamicPrice = _cashIconProvider.GetPrice(IconId);

            // The negated comparison also sends zero, negative and NaN prices to the base price,
            // and the provider returns 0 for ids that have no price.
            if (!(dynamicPrice > 0))
            {
                return base.GetTotalPrice(bet);
            }

            return dynamicPrice;
        }
    }
}
