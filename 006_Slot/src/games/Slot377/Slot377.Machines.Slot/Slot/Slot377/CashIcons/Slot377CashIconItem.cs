/*
 * Cash icon item whose total is its price scaled by bet over 100 lines, and whose label hides
 * non-positive values.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot377.CashIcons
{
    public class Slot377CashIconItem : Shared.Slot.Components.CashIcons.CashIconItem
    {
        private const int LinesCount = 100;

        public Slot377CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix)
            : base(iconId, texts, price, prefix)
        {
        }

        protected override double GetTotalPrice(double bet)
        {
            // Price is per line: a Price of 50 at a bet of 1000 gives 50 * 1000 / 100 = 500.
            return Price * bet / LinesCount;
        }

        protected override string Format(long value)
        {
            // A zero or negative value shows only the prefix.
            return Prefix + (value > 0 ? value.ToShortenedString() : string.Empty);
        }
    }
}
