/*
 * The item factory builds a plain CashIconItem from the icon id, text renderers, price and prefix,
 * and does not use the icon model argument.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot348.CashIcons
{
    public class Slot348CashIconsController : CashIconsController<CashIconItem>
    {
        protected override CashIconItem CreateItem(
            IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text,
            double price, string prefix) =>
            new CashIconItem(iconId, text, price, prefix);
    }
}
