/*
 * A cash icon item that treats Price as a percentage of the bet.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.CashIcons
{
    public class Slot361CashIconItem : CashIconItem
    {
        public Slot361CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
        }

        /// <summary>
        /// For example, a bet of 200 with a Price of 50 gives 200 * 50 / 100 = 100.
        /// </summary>
        protected override double GetTotalPrice(double bet) => bet * Price / 100d;
    }
}
