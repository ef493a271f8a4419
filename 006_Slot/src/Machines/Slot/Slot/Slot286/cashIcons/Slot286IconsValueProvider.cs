namespace TelmeRia.Slot.Slot.Slot286.CashIcons
{
    using System.Collections.Generic;
    using Monosyne.Scene.V3;
    using ReelsEngine;
    using Shared.Slot.Components.CashIcons;

    /// <inheritdoc />
    public class Slot286IconsValueProvider : CashIconsController<CashIconItem>
    {
        /// <inheritdoc />
        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        => new CashIconItem(iconId, text, price, prefix);
    }
}
