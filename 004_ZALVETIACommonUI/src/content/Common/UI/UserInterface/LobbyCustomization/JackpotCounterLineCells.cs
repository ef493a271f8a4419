/*
 * Adjusts shifted-counter line cells for a jackpot holder by overriding the vertical placement of
 * the active cells and the height used for new positions.
 */
using System.Collections.Generic;
using Slots.Common.ShiftedCounter;
using Monosyne;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    public class JackpotCounterLineCells: LineCells
    {
        public JackpotCounterLineCells(Size holderSize, Size cellSize, int shiftDuration, IEnumerable<AbstractTextRendererNode> availableTexts, CellPropsProvider cellPropsProvider) 
            : base(holderSize, cellSize, shiftDuration, availableTexts, cellPropsProvider)
        {
        }

        protected override void CenterVertically()
        {
            float cellsScale = _activeCells.GetCellsScale(_holderSize.Width);
            // Places the cells one fifth of the spare height down. For example, holder height 100,
            // cell height 60 and scale 1 give (100 - 60) / 5 = 8.
            _activeCells.SetPositionY((_holderSize.Height - _cellSize.Height * cellsScale) / 5f);
        }
        
        protected override int GetNewPositionHeight() => _holderSize.Height;
    }
}
