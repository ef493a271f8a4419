/*
 * Makes the shared cash icon controller build Slot361CashIconItem instances from the id, texts,
 * price and prefix; the icon model is not used.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.CashIcons
{
    public class Slot361CashIconController : CashIconsController<Slot361CashIconItem>
    {
        protected override Slot361CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix) => new Slot361CashIconItem(iconId, text, price, prefix);
    }
}
