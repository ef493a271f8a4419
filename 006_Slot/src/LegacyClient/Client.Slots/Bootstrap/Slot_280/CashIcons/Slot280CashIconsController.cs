/*
 * Creates Slot280 cash icon items that keep their icon model, and treats an icon as already
 * present only when both its model and its id match.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.CashIcons
{
    public class Slot280CashIconsController : CashIconsController<Slot280CashIconItem>
    {
        protected override Slot280CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price,
            string prefix)
        {
            return new Slot280CashIconItem(iconId, text, price, prefix, iconModel);
        }

        protected override bool IsIconExists(IIconModel iconModel, int iconId)
        {
            // Matching on the model as well as the id lets the same icon id be registered once per
            // engine.
            return Icons.Any(x => x.IconModel == iconModel && x.IconId == iconId);
        }
    }
}
