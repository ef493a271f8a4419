/*
 * Holds one cash icon's price multiplier and the text nodes that display its value. SetBet
 * multiplies the bet by the price, truncates the result to a long, stores it as TotalWin and
 * writes the formatted value to every text node. For example, a bet of 1.5 with a price of 3 gives
 * 4.5, which becomes a TotalWin of 4.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    public class CashIconItem
    {
        protected readonly string Prefix;
        protected readonly double Price;
        protected readonly IList<AbstractTextRendererNode> Texts;
        public long TotalWin { get; private set; }
        public int IconId { get; }

        public CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix)
        {
            IconId = iconId;
            Texts = texts;
            Price = price;
            Prefix = prefix;
        }

        public void SetBet(double bet)
        {
            TotalWin = (long) GetTotalPrice(bet);

            Texts.ForEach(t => t.TextRenderer.Text = Format(TotalWin));
        }

        protected virtual double GetTotalPrice(double bet)
        {
            return bet * Price;
        }

        /// <summary>
        /// The shortened number follows the prefix, which is "$" by default in CashIconsController.
        /// </summary>
        protected virtual string Format(long value)
        {
            return Prefix + value.ToShortenedString(3, 1, "#.#");
        }
    }
}
