/*
 * Cash icon controller that creates this slot's own cash icon items, so their price and text rules
 * apply, and shows prices with no prefix.
 */
#region

using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash
{
    public class Slot354CashIconController : CashIconsController<Slot354CashIconItem>
    {
        /// <summary>
        /// With an empty prefix, the formatted value alone is shown.
        /// </summary>
        protected override string PricePrefix => string.Empty;

        protected override Slot354CashIconItem CreateItem(IIconModel iconModel, int iconId,
                                                           IList<AbstractTextRendererNode> text, double price,
                                                           string prefix)
        {
            // The icon model is not passed on. Each item keeps only its id, text nodes, price and
            // prefix.
            return new Slot354CashIconItem(iconId, text, price, prefix);
        }
    }
}
