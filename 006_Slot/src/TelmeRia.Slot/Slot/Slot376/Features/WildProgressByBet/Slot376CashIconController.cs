using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    /// <summary>
    /// Slot 376's cash icons: each shows its price (as 354's, without a prefix).
    /// </summary>
    public class Slot376CashIconController : CashIconsController<CashIconItem>
    {
        protected override string PricePrefix => string.Empty;

        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId,
            IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new CashIconItem(iconId, text, price, prefix);
        }
    }
}
