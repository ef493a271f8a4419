using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    /// <summary>The cash icons controller of a slot whose cash icons are plain: each shows its price with the prefix.</summary>
    public class DefaultCashIconsController : CashIconsController<CashIconItem>
    {
        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text,
            double price, string prefix)
        {
            return new CashIconItem(iconId, text, price, prefix);
        }
    }
}
