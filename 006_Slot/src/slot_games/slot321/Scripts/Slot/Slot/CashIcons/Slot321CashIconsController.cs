/*
 * Builds cash icon items that keep only the icon id, text renderers and price. The icon model and
 * the given prefix are not used, and string.Empty is passed in place of the prefix.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.CashIcons;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot321.CashIcons
{
    public class Slot321CashIconsController : CashIconsController<CashIconItem>
    {
        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text,
            double price, string prefix)
        {
            return new CashIconItem(iconId, text, price, string.Empty);
        }
    }
}
