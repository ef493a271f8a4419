/*
 * Cash icon item carrying a progress model; it counts as won whenever that model reports a
 * positive icon count for the current spin response.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221CashIconItem : CashIconItem
    {
        public Slot221IconProgressModel Progress { get; }

        public bool IsWon => Progress.IconsCount > 0;

        public Slot221CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix, Slot221IconProgressModel progress) : base(iconId, texts,
            price, prefix)
        {
            Progress = progress;
        }
    }
}
