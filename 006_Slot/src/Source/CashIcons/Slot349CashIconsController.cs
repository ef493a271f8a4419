/*
 * Factory override so the shared cash icons controller builds Slot349CashIconItem objects, which
 * divide their displayed totals by 100.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot349.CashIcons
{
    public class Slot349CashIconsController : CashIconsController<Slot349CashIconItem>
    {
        protected override Slot349CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new Slot349CashIconItem(iconId, text, price, prefix);
        }
    }
}
