/*
 * Cash icon item whose label is the raw value with the prefix appended, so 500 with prefix "K"
 * reads "500K", and whose total price is the fixed price, whatever the bet.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot219
{
    public class Slot219CashIconItem : CashIconItem
    {
        public Slot219CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts,
            price, prefix)
        {
        }

        protected override string Format(long value) => value + Prefix;

        protected override double GetTotalPrice(double bet) => Price;
    }
}
