/*
 * A cash icon item whose total price depends on the super free spins condition and on the
 * multiplier taken from the shared price provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot277.Icons;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.CashIcons
{
    public class VellaTixCashIconItem : Slot277CashIconItem
    {
        private readonly VellaTixCashIconsPriceDataProvider _dataProvider;

        public VellaTixCashIconItem(ICondition isSuperFreeSpins, int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix, VellaTixCashIconsPriceDataProvider dataProvider)
            : base(isSuperFreeSpins, iconId, texts, price, prefix)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// In super free spins the bet is returned unchanged. Otherwise it is multiplied by the
        /// provider's current Price, so a bet of 100 with a Price of 3 gives 300.
        /// </summary>
        protected override double GetTotalPrice(double bet)
            => _isSuperFreeSpins.IsSatisfied() ? bet : bet * _dataProvider.Price;
    }
}
