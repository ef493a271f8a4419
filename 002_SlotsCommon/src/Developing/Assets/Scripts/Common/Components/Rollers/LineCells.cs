/*
 * Animates a row of single-character cells that shows a number in comma-separated form. The
 * constructor wraps each supplied text node in a hidden SymbolCell whose pool is _availableCells.
 * Initialize takes cells for the first value and lays them out. GetShiftAction returns a two-step
 * sequence: the first step takes cells for the new value, places them at GetNewPositionHeight and
 * moves cells; the second step makes the new cells active and returns the old ones to the pool.
 * Subclasses change vertical placement through CenterVertically, GetNewPositionHeight and
 * IsUseYScale.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;

using System.Collections.Generic;
using System.Linq;

using Monosyne.Ext;
using Monosyne.Ext.Actions;
using TelmeRia.Slot.Actions;

namespace Slots.Common.ShiftedCounter
{
    public class LineCells
    {
        /// <summary>
        /// _activeCells holds the cells currently showing the value; _availableCells is the pool
        /// that every cell is returned to.
        /// </summary>
        protected readonly List<SymbolCell> _activeCells = new List<SymbolCell>();
        protected readonly List<SymbolCell> _availableCells = new List<SymbolCell>();

        protected readonly Size _holderSize;
        protected readonly Size _cellSize;

        /// <summary>
        /// Overridable so a subclass can take cells from a different pool.
        /// </summary>
        protected virtual List<SymbolCell> AvailableCells => _availableCells;
        protected virtual bool IsUseYScale => false;

        public LineCells(Size holderSize, Size cellSize, int shiftDuration, IEnumerable<AbstractTextRendererNode> availableTexts, CellPropsProvider cellPropsProvider)
        {
            _holderSize = holderSize;
            _cellSize = cellSize;
            foreach (var availableText in availableTexts)
            {
                _availableCells.Add(new SymbolCell(availableText, cellPropsProvider, shiftDuration, _availableCells));
            }
            _availableCells.SetVisible(false);
        }

        /// <summary>
        /// Appends to _activeCells without clearing it, so it expects an empty row.
        /// </summary>
        public void Initialize(double prize)
        {
            var prizeString = GetSymbolsString(prize);
            _activeCells.AddRange(AvailableCells.GetCellsForPrize(prizeString));
            _activeCells.SetVisible(true);
            _activeCells.CenterAndScaleCells(_holderSize.Width, 0, IsUseYScale);
            CenterVertically();
        }

        protected virtual void CenterVertically()
        {
            // Example: cell height 40 and scale 0.5 give y = 40 - 20 = 20.
            _activeCells.SetPositionY(_cellSize.Height - _cellSize.Height * _activeCells.GetCellsScale(_holderSize.Width));
        }

        public AbstractIntervalAction GetShiftAction(double prize)
        {
            List<SymbolCell> upperCells = null;
            List<SymbolCell> belowCells = null;

            // The factory picks both cell sets and builds the movement; upperCells and belowCells
            // are captured so the finishing step can use the same lists.
            var lazyAction = new OnceFactoredLazyAction(() =>
            {
                var newPrize = GetSymbolsString(prize);
                // Copied because the finishing step replaces the contents of _activeCells while
                // upperCells must still hold the old cells.
                upperCells = _activeCells.ToList();
                upperCells.SetVisible(true);
                belowCells = AvailableCells.GetCellsForPrize(newPrize);
                // New cells are laid out at GetNewPositionHeight, one cell height by default,
                // before they are made visible.
                belowCells.CenterAndScaleCells(_holderSize.Width, GetNewPositionHeight(), IsUseYScale);
                belowCells.SetVisible(true);

                //Shift only different symbols
                if (upperCells.Count == belowCells.Count)
                {
                    List<SymbolCell> symbolCells = new List<SymbolCell>();
                    List<SymbolCell> symbolCellsNew = new List<SymbolCell>();
                    
                    // Compared index by index, so "1,200" to "1,250" moves only the cells at index
                    // 3; unchanged pairs are swapped without movement in the finishing step.
                    for (int i = 0; i < upperCells.Count; i++)
                    {
                        if (upperCells[i].Text != belowCells[i].Text)
                        {
                            symbolCells.Add(upperCells[i]);
                            symbolCellsNew.Add(belowCells[i]);
                        }
                    }
                    
                    var actions = symbolCellsNew.Select(cell => cell.GetShiftAction()).ToList();
                    actions.AddRange(symbolCells.Select(cell => cell.GetShiftAction()));
                    return new ParallelInterval(actions);
                }

                // Different lengths (e.g. "999" to "1,000") move every old and every new cell.
                var fullActions = upperCells.Select(cell => cell.GetShiftAction()).ToList();
                fullActions.AddRange(belowCells.Select(cell => cell.GetShiftAction()));
                return new ParallelInterval(fullActions);
            });

            var finishAction = new FuncIntervalAction(() =>
            {
                // Skips the swap if the first step never produced the cell lists.
                if (belowCells == null || upperCells == null)
                {
                    return;
                }

                // Laid out again at the new-position height, then CenterVertically sets the final
                // y for the row.
                belowCells.CenterAndScaleCells(_holderSize.Width, GetNewPositionHeight(), IsUseYScale);
                _activeCells.Clear();
                _activeCells.AddRange(belowCells);
                CenterVertically();

                // Old cells go back to their pool hidden and at one cell height, ready for the
                // next GetCellsForPrize.
                upperCells.ReturnCells();
                upperCells.SetVisible(false);
                
                upperCells.SetPositionY(_cellSize.Height);
            }, true);

            return new SeriesAction(lazyAction, finishAction);
        }

        protected virtual int GetNewPositionHeight()
        {
            return _cellSize.Height;
        }

        private static string GetSymbolsString(double prize)
        {
            return prize.ToCommaSeparatedString();
        }
    }
}
