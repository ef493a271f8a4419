/*
 * A LineCells variant for jackpot counters that uses Y scaling. It also centres the scaled cells
 * vertically inside the holder.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell
{
    public class JackpotLineCells : LineCells
    {
        public JackpotLineCells(Size holderSize, Size cellSize, int shiftDuration, IEnumerable<TextRendererNode> availableTexts, CellPropsProvider cellPropsProvider) :
            base(holderSize, cellSize, shiftDuration, availableTexts, cellPropsProvider)
        {
        }

        #region Overrides of LineCells

        protected override bool IsUseYScale => true;

        protected override void CenterVertically()
        {
            var cellsScale = _activeCells.GetCellsScale(_holderSize.Width);
            // The scaled cell height is centred in the holder. For example, with a holder height
            // of 100, a cell height of 40 and a scale of 1.5, Y = (100 - 60) / 2 = 20.
            _activeCells.SetPositionY((_holderSize.Height - _cellSize.Height * cellsScale) / 2);
        }
        #endregion
    }
}
