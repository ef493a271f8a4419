/*
 * Adapts the shared cash icons controller to Slot326 by reusing the Slot242 cash icon item type
 * and showing prices with an empty prefix.
 */
namespace TelmeRia.Slot.Slot.Slot326.Chips
{
    using TelmeRia.Shared.Slot.Components.CashIcons;
    using TelmeRia.Slot.Slot.Slot242.CashIcons;
    using Monosyne.Scene.V3;
    using ReelsEngine;
    using System.Collections.Generic;
    
    public class Slot326CashIconsController : CashIconsController<Slot242CashIconItem>
    {
        protected override string PricePrefix => string.Empty;
        /// <summary>
        /// The icon model is ignored. Each item is built only from its id, text nodes, price and
        /// prefix.
        /// </summary>
        protected override Slot242CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new Slot242CashIconItem(iconId, text, price, prefix);
        }
    }
}
