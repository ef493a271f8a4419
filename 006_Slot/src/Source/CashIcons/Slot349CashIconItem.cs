/*
 * Cash icon item whose displayed total is the base total divided by 100; for example, a base total
 * of 2500 shows as 25.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot349.CashIcons
{
    public class Slot349CashIconItem : CashIconItem
    {
        public Slot349CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix) 
            : base(iconId, texts, price, prefix)
        {
        }
        
        protected override double GetTotalPrice(double bet)
        {
            return (base.GetTotalPrice(bet) / 100d);
        }
    }
}
