/*
 * A cash icon item that renders its value as the prefix followed by the shortened form produced by
 * ToShortenedStringEx. All constructor arguments go straight to the base.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot178.CashIcons
{
    public class Slot178CashIconItem : CashIconItem
    {
        public Slot178CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
        }

        protected override string Format(long value)
        {
            return Prefix + value.ToShortenedStringEx();
        }
    }
}
