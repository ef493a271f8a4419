/*
 * Fills the paytable mini boxes with prizes scaled by the bet's feature value, replacing how the
 * base class sets each box's text.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot118;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150DynamicPaytableComponent : Slot118DynamicPaytableComponent
    {
        public Slot150DynamicPaytableComponent(
            StartGameResponse startGame,
            Tuple<int, int>[] paytableMulitipliersIndexes) : base(startGame, paytableMulitipliersIndexes)
        {
        }

        /// <summary>
        /// The node id uses index - item, so index 5 and item 2 write minislot_win_3. The value is
        /// the multiplier at index times FeatureValue, comma formatted.
        /// </summary>
        protected override void SetMinBoxText(int index, int item)
        {
            var minWinSymbol = Paytable.FindById<AbstractTextRendererNode>($"minislot_win_{index - item}");
            var prizeValue = _multipliers.ElementAt(index) * _betManager.FeatureValue;
            minWinSymbol.TextRenderer.Text = prizeValue.ToCommaSeparatedString();
        }
    }
}
