/*
 * A cash icon entry for Slot280 that also records which engine's icon model it belongs to. Its
 * displayed value is the prefix followed by a shortened number string.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.CashIcons
{
    public class Slot280CashIconItem : CashIconItem
    {
        /// <summary>
        /// Lets the controller tell apart entries that share an icon id but sit on different
        /// engines.
        /// </summary>
        public IIconModel IconModel { get; }

        public Slot280CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price,
            string prefix, IIconModel iconModel) : base(iconId, texts, price, prefix)
        {
            IconModel = iconModel;
        }

        protected override string Format(long value)
        {
            // The prefix comes first, with no separator, and is followed by the value from
            // ToShortenedStringEx.
            return Prefix + value.ToShortenedStringEx();
        }
    }
}
