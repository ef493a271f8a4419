/*
 * A LineCells variant that centres the row vertically within the full holder height and places
 * incoming symbols at the holder's height instead of one cell height.
 */
using Monosyne;
using Monosyne.Scene.V3;

using System.Collections.Generic;

namespace Slots.Common.ShiftedCounter
{
    public class HolderCenteringLineCells : LineCells
    {
        public HolderCenteringLineCells(Size holderSize, Size cellSize, int shiftDuration, IEnumerable<TextRendererNode> availableTexts, CellPropsProvider cellPropsProvider)
            : base(holderSize, cellSize, shiftDuration, availableTexts, cellPropsProvider)
        { }

        protected override void CenterVertically()
        {
            // Example: holder height 100, cell height 40 and scale 0.5 give y = (100 - 20) / 2 =
            // 40.
            _activeCells.SetPositionY((_holderSize.Height - _cellSize.Height * _activeCells.GetCellsScale(_holderSize.Width)) / 2f);
        }

        protected override int GetNewPositionHeight()
        {
            return _holderSize.Height;
        }
    }
}
