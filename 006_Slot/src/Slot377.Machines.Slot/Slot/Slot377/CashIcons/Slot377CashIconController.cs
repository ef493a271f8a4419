/*
 * Cash-icon controller that makes this slot's items. It supplies an empty price prefix and builds
 * each item as a Slot377CashIconItem from icon id, texts, price and prefix, without using the icon
 * model.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot377.CashIcons
{
    public class Slot377CashIconController :
        Shared.Slot.Components.CashIcons.CashIconsController<Slot377CashIconItem>
    {
        protected override string PricePrefix
        {
            get => string.Empty;
        }

        protected override Slot377CashIconItem CreateItem(
            IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new Slot377CashIconItem(iconId, text, price, prefix);
        }
    }
}
