using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The cash icons of slot 137 (and the slots made on it): each registered icon shows its price for the current bet.
    /// </summary>
    public class Slot137IconsValueProvider : CashIconsController<CashIconItem>
    {
        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new CashIconItem(iconId, text, price, prefix);
        }
    }
}
