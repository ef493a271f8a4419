/*
 * Finds the winning cells of a square bingo ticket from its crossed cells. It tallies positions
 * per column, row and both diagonals. When one of those holds cellPerLine cells, it expands that
 * line back into ticket positions; otherwise it falls back to the first cell of the instant type.
 * Positions run row by row, so with 5 cells per line, position 7 is column 2, row 1.
 */
using Slots.Common.API.Model.Machine.Features;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    internal class BingoWinLineFinder
    {
        private readonly int _cellPerLine;
        private readonly string _instantType;

        public BingoWinLineFinder(int cellPerLine, string instantType)
        {
            _cellPerLine = cellPerLine;
            _instantType = instantType;
        }

        /// <summary>
        /// Null or empty input gives an empty list; otherwise a full line takes precedence over an
        /// instant cell.
        /// </summary>
        public List<int> GetWinLineCells(IList<BingoCell> cells)
        {
            if (cells.IsNullOrEmpty())
                return new List<int>();

            int winLineIndex = GetWinLineIndex(cells);
            if (winLineIndex == -1)
                return SetWinInstantCells(cells, _instantType);

            return SetWinLineCells(winLineIndex);
        }

        /// <summary>
        /// Line indexes run 0 to n-1 for columns, n to 2n-1 for rows, 2n for the main diagonal and
        /// 2n+1 for the anti-diagonal. With n = 5, index 2 gives 2, 7, 12, 17, 22; index 6 gives 5
        /// to 9; 10 gives 0, 6, 12, 18, 24; 11 gives 4, 8, 12, 16, 20.
        /// </summary>
        private List<int> SetWinLineCells(int winLineIndex)
        {
            List<int> cells = new List<int>();
            int cellPosition = 0;
            for (int i = 0; i < _cellPerLine; i++) {
                if (winLineIndex >= 0 && winLineIndex < _cellPerLine) {
                    cellPosition = _cellPerLine * i + winLineIndex;
                }
                else if (winLineIndex >= _cellPerLine && winLineIndex < _cellPerLine * 2) {
                    cellPosition = (winLineIndex - _cellPerLine) * _cellPerLine + i;
                }
                else if (winLineIndex == _cellPerLine * 2) {
                    cellPosition = i * (_cellPerLine + 1);
                }
                else if (winLineIndex == _cellPerLine * 2 + 1) {
                    cellPosition = (i + 1) * (_cellPerLine - 1);
                }

                cells.Add(cellPosition);
            }
            return cells;
        }

        private List<int> SetWinInstantCells(IList<BingoCell> cells, string instantType)
        {
            // The type comparison is case-sensitive, and First throws InvalidOperationException if
            // no cell has that type.
            int cellPosition = cells.First(p => p.type == instantType).position;
            return new List<int> {cellPosition};
        }

        private int GetWinLineIndex(IList<BingoCell> cells)
        {
            // One counter per column, row and diagonal, which is 12 counters for 5 cells per line.
            int sizeArray = _cellPerLine * 2 + 2;
            var lines = new List<int>(Enumerable.Repeat(0, sizeArray));
            var cellPosition = new List<int>();
            foreach (var cell in cells)
                cellPosition.Add(cell.position);

            for (int i = 0; i < cellPosition.Count; i++) {
                int xPos = cellPosition[i] % _cellPerLine;
                int yPos = cellPosition[i] / _cellPerLine;
                lines[xPos]++;
                lines[yPos + _cellPerLine]++;

                // Cells whose column equals their row lie on the main diagonal. Cells whose column
                // and row sum to n - 1 lie on the anti-diagonal; for example, 12 is on both.
                if (xPos == yPos)
                    lines[_cellPerLine * 2]++;

                if (xPos + yPos == _cellPerLine - 1)
                    lines[_cellPerLine * 2 + 1]++;
            }

            // Returns the lowest complete index, so columns win over rows, and rows over
            // diagonals, when several lines are full.
            for (int i = 0; i < lines.Count; i++) {
                if (lines[i] == _cellPerLine)
                    return i;
            }

            return -1;
        }
    }
}
