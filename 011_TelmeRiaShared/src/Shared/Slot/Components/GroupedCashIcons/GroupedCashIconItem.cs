/*
 * Grouped cash icon item that can overwrite its displayed value with an arbitrary string.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    public class GroupedCashIconItem : CashIconItem
    {
        public GroupedCashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) : base(iconId, texts, price, prefix)
        {
        }

        public void SetForced(string value)
        {
            // Writes the raw string to every text node, bypassing any price formatting.
            Texts.ForEach(t => t.TextRenderer.Text = value);
        }
    }
}
