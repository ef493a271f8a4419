/*
 * Cash icon controller that creates Slot242CashIconItem objects, so icon values appear in
 * shortened form.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot242.CashIcons
{
    internal class Slot242IconsValueProvider : CashIconsController<Slot242CashIconItem>
    {
        /// <summary>
        /// With an empty prefix, the shown text is only the shortened number.
        /// </summary>
        protected override string PricePrefix => string.Empty;

        protected override Slot242CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix) => new Slot242CashIconItem(iconId, text, price, prefix);
    }
}
