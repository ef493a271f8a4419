/*
 * Cash icon item that scales its price by the bet spread over a fixed number of lines and hides
 * zero values.
 */
#region

using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash
{
    public class Slot354CashIconItem : CashIconItem
    {
        /// <summary>
        /// A fixed divisor in the price formula.
        /// </summary>
        private const int LinesCount = 50;
        
        public Slot354CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
        }

        protected override double GetTotalPrice(double bet)
        {
            // For example, a price of 20 at a bet of 100 gives 20 * 100 / 50 = 40.
            return this.Price * bet / LinesCount;
        }

        protected override string Format(long value)
        {
            // A value of zero or less shows only the prefix, so an icon with no value shows no
            // number.
            return this.Prefix + (value > 0 ? value.ToShortenedString() : string.Empty);
        }
    }
}
