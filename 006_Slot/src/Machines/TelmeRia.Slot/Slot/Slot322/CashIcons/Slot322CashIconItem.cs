/*
 * Formats cash icon values as the prefix followed by the value shortened by
 * ToShortenedStringDigitsEx with a digit argument of 3.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.CashIcons
{
    public class Slot322CashIconItem : CashIconItem
    {
        public Slot322CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price,
            string prefix) : base(
            iconId, texts, price, prefix)
        {
        }

        protected override string Format(long value)
        {
            return Prefix + value.ToShortenedStringDigitsEx(3);
        }
    }
}
