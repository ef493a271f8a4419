/*
 * Extension helpers that use a List<SymbolCell> both as a pool and as a laid-out row.
 * GetCellsForPrize pops cells off the end of a pool and assigns them characters,
 * CenterAndScaleCells lays a row out left to right inside a holder width, and ReturnCells appends
 * cells back to the list each was created with. GetCellsScale computes the same scale that
 * CenterAndScaleCells applies, so callers can derive vertical offsets that match the layout.
 */
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.ShiftedCounter
{
    public static class CellsListExt
    {
        public static void SetVisible(this List<SymbolCell> cells, bool v)
        {
            cells.ForEach(cell => cell.Visible = v);
        }

        public static void ReturnCells(this List<SymbolCell> cells)
        {
            // Appends each cell to the pool list it was constructed with.
            cells.ForEach(cell => cell.ParentContainer.Add(cell));
        }

        public static void SetPositionY(this List<SymbolCell> cells, float y)
        {
            cells.ForEach(cell => cell.SetPositionY(y));
        }

        public static void CenterAndScaleCells(this List<SymbolCell> cells, float holderWidth, float posY, bool isUseYScale)
        {
            if (cells.Count == 0)
            {
                return;
            }

            var fullWidthOfCells = cells.Sum(x => x.Size.Width);
            // Example: holder 100 wide with cells totalling 80 gives a 10 px left margin and scale
            // 1; cells totalling 200 give margin 0 and scale 0.5, so the row exactly fills the
            // holder.
            var emptySpaceForCenter = holderWidth > fullWidthOfCells ? (holderWidth - fullWidthOfCells) / 2 : 0;
            var scale = fullWidthOfCells > holderWidth ? holderWidth / fullWidthOfCells : 1;

            foreach (var cell in cells)
            {
                cell.SetScale(scale, scale);
                // Shift nudges only this cell's x, while the cursor advances by the scaled width;
                // y is multiplied by the scale only when isUseYScale is set.
                cell.SetPosition(emptySpaceForCenter + cell.Shift, isUseYScale ? posY * scale : posY);
                emptySpaceForCenter += cell.Size.Width * scale;
            }
        }

        public static float GetCellsScale(this List<SymbolCell> cells, float holderWidth)
        {
            if (cells.Count == 0)
            {
                return 1;
            }

            var fullWidthOfCells = cells.Sum(x => x.Size.Width);
            return fullWidthOfCells > holderWidth ? holderWidth / fullWidthOfCells : 1;
        }

        public static List<SymbolCell> GetCellsForPrize(this List<SymbolCell> cells, string prize)
        {
            // Characters beyond the pool size are cut from the end, e.g. "12,345" with 4 cells
            // becomes "12,3".
            if (prize.Length > cells.Count)
            {
                prize = prize.Substring(0, cells.Count);
            }

            var cellsForPrize = new List<SymbolCell>(prize.Length);
            foreach (var symbol in prize)
            {
                // Cells come from the end of the pool, and the returned list keeps the string's
                // character order.
                var popedCell = cells.Pop();
                popedCell.Text = symbol;
                cellsForPrize.Add(popedCell);
            }

            return cellsForPrize;
        }

        private static SymbolCell Pop(this List<SymbolCell> cells)
        {
            var popedObject = cells[cells.Count - 1];
            cells.RemoveAt(cells.Count - 1);
            return popedObject;
        }
    }

}
