/*
 * A cash icon whose price and label switch between a per-line coin value and a multiplier,
 * depending on whether its icon id is on the multiplier list.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot390.CashIcons
{
    public class Slot390CashIconItem : CashIconItem
    {
        private readonly int _linesCount;
        private readonly List<int> _multiplierIcons;

        public Slot390CashIconItem(int iconId,
            IList<AbstractTextRendererNode> texts, 
            double price, 
            string prefix,
            int linesCount,
            List<int> multiplierIcons) : base(iconId, texts, price, prefix)
        {
            _linesCount = linesCount;
            _multiplierIcons = multiplierIcons;
        }

        /// <summary>
        /// For example, price 5, bet 1000 and 25 lines give 5 * 1000 / 25 = 200, while a multiplier
        /// icon with price 3 stays at 3 whatever the bet.
        /// </summary>
        protected override double GetTotalPrice(double bet) => _multiplierIcons.Contains(IconId) 
            ? Price 
            : Price * bet / _linesCount;

        /// <summary>
        /// On a multiplier icon a value of 3 reads "3x". On other icons a value of 0 or less shows
        /// the prefix alone.
        /// </summary>
        protected override string Format(long value) => _multiplierIcons.Contains(IconId) 
            ? $"{value}x" 
            : Prefix + (value > 0 ? value.ToShortenedString() : string.Empty);
    }
}
