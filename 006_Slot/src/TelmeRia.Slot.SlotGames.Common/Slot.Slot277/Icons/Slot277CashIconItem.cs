/*
 * Cash icon whose total price equals the bet itself while the super free spins condition holds,
 * and uses the base price calculation otherwise.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot277.Icons
{
    public class Slot277CashIconItem : CashIconItem
    {
        protected readonly ICondition _isSuperFreeSpins;

        public Slot277CashIconItem(ICondition isSuperFreeSpins,
            int iconId,
            IList<AbstractTextRendererNode> texts,
            double price,
            string prefix)
            : base(iconId, texts, price, prefix)
        {
            _isSuperFreeSpins = isSuperFreeSpins;
        }
        
        protected override double GetTotalPrice(double bet)
        {
            // The condition is checked on each call, so the price follows the state at the time it
            // is asked.
            if (_isSuperFreeSpins.IsSatisfied())
                return bet;
            
            return base.GetTotalPrice(bet);
        }
    }
}
