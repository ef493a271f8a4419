/*
 * A cash icon item that shows its value as the prefix followed by the shortened string that
 * ToShortenedStringEx makes from the value.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242.CashIcons
{
    public class Slot242CashIconItem : CashIconItem
    {
        public Slot242CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
        }

        protected override string Format(long value) => Prefix + value.ToShortenedStringEx();
    }
}
