/*
 * Draws a prize amount as a row of single-character cells and animates the change from one amount
 * to the next. Cells come from a pool of text nodes. Update lays the formatted amount out left to
 * right from a start offset. Shift builds the next amount right-aligned to the old row's right
 * edge, one row height below. It then slides the changed old characters and the new ones up
 * together and swaps the new cells in as the active row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    internal class Slot101LineCells
    {
        /// <summary>
        /// X position of the next cell to place; after Update it is the right edge of the row,
        /// which Shift uses as its anchor.
        /// </summary>
        private int _pointer;

        /// <summary>
        /// Example: a cell width of 40 gives a left margin of 60.
        /// </summary>
        private readonly int _startOffset;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly List<Slot101SymbolCell> _activeRowCells = new List<Slot101SymbolCell>();
        /// <summary>
        /// Pool of free cells. Dequeue throws on an empty queue, so the pool must hold enough texts
        /// for the active row plus the whole next row during Shift.
        /// </summary>
        private readonly Queue<Slot101SymbolCell> _availableCells = new Queue<Slot101SymbolCell>();

        public Slot101LineCells(Size cellSize, IEnumerable<BitmapTextNode> availableTexts,
            CancellationTokenSource cancellationTokenSource)
        {
            _cancellationTokenSource = cancellationTokenSource;
            _startOffset = (int)(cellSize.Width * 1.5);

            foreach (var availableText in availableTexts)
            {
                // Each cell moves over a shift duration of 500 in ActionHelpers.MoveAsync.
                _availableCells.Enqueue(new Slot101SymbolCell(availableText, 500));
            }
        }

        public void Update(double prizePool)
        {
            // Returns every old cell to the pool and resets the pointer before the new row is laid
            // out.
            Clear();

            var nextSymbols = ToSymbolsString(prizePool);

            for (var i = 0; i < nextSymbols.Length; i++)
            {
                var symbol = nextSymbols[i];
                var cell = _availableCells.Dequeue();
                cell.Position = new Vector2D(_pointer, 0);
                cell.Text = symbol;

                _activeRowCells.Add(cell);
                // Punctuation cells report half width, so commas take less room.
                _pointer += cell.Size.Width;
            }
        }

        private static string ToSymbolsString(double prizePool)
        {
            return prizePool.ToCommaSeparatedString();
        }

        public async Task Shift(double nextPrize)
        {
            var nextSymbols = ToSymbolsString(nextPrize);

            var pointer = _pointer;
            // Kept so the right edge survives the Clear after the animation, which resets
            // _pointer.
            var startPoint = _pointer;
            var upperCells = new List<Slot101SymbolCell>();
            var belowCells = new List<Slot101SymbolCell>(nextSymbols.Length);
            var shiftType = GetShiftType(nextSymbols.Length);
            // In a Normal shift this counts how many trailing characters changed. A row that grew
            // by one or two characters gets 0.
            var maxCells = GetMaxShiftCellsCount(shiftType, nextSymbols);

            var count = 0;
            // Walks right to left so each new cell is placed to the left of the previous one,
            // ending at the same right edge as the old row.
            for (var i = nextSymbols.Length - 1; i >= 0; i--)
            {
                count += 1;
                var cell = _availableCells.Dequeue();
                cell.Text = nextSymbols[i];
                if (shiftType == ShiftType.Normal)
                {
                    // Only the changed trailing digits show during the roll. Unchanged digits and
                    // commas stay hidden, so the old row shows through above them.
                    cell.Visible = count <= maxCells && !cell.IsPunctuation;
                }
                else
                {
                    // When the row grows, digits always show. In a Two shift every character
                    // shows; in a One shift a punctuation cell shows only at index 1.
                    cell.Visible = !cell.IsPunctuation || shiftType == ShiftType.Two || i == 1;
                }

                pointer -= cell.Size.Width;
                // Y equals one cell height, so the new row starts one row below the visible one.
                cell.Position = new Vector2D(pointer, cell.Size.Height);
                belowCells.Add(cell);

                // With maxCells at 0, short-circuiting means _activeRowCells[i] is never read,
                // which matters because the old row is shorter than the new one.
                if (count <= maxCells && !_activeRowCells[i].IsPunctuation)
                {
                    upperCells.Add(_activeRowCells[i]);
                }
            }

            // Old and new cells move up by one row height at the same time: the new row slides
            // into place while the changed old characters slide out.
            var tasks = belowCells.Select(cell => cell.ShiftAsync()).ToList();
            tasks.AddRange(upperCells.Select(cell => cell.ShiftAsync()));

            await Task.WhenAll(tasks);

            // On cancellation, the method returns without swapping rows or returning cells to the
            // pool.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            Clear();
            upperCells.Clear();

            // The cells were gathered right to left; reversing them restores left-to-right order
            // to match Update's layout.
            belowCells.Reverse();
            foreach (var cell in belowCells)
            {
                cell.Visible = true;
                _activeRowCells.Add(cell);
            }

            // Restores the old right edge so the next Shift anchors at the same place.
            _pointer = startPoint;
        }

        private int GetMaxShiftCellsCount(ShiftType shiftType, string nextSymbols)
        {
            // Example: "1,234" to "1,299" first differs at index 3 of 5, giving 2, so the last two
            // digits roll. Identical strings give 0.
            var res = 0;
            if (shiftType == ShiftType.Normal)
            {
                for (var i = 0; i < _activeRowCells.Count; i++)
                {
                    if (_activeRowCells[i].Text != nextSymbols[i])
                    {
                        res = _activeRowCells.Count - i;
                        break;
                    }
                }
            }

            return res;
        }

        private ShiftType GetShiftType(int nextRowLength)
        {
            // Example: "999" to "1,000" grows from 3 to 5 characters, giving Two. Equal, shorter
            // or much longer rows fall to Normal.
            var diff = nextRowLength - _activeRowCells.Count;
            switch (diff)
            {
                case 1:
                    return ShiftType.One;
                case 2:
                    return ShiftType.Two;
                default:
                    return ShiftType.Normal;
            }
        }

        private enum ShiftType
        {
            Normal = 0,
            One = 1,
            Two = 2
        }

        /// <summary>
        /// Returned cells get a blank character and a zero position before going back to the pool.
        /// </summary>
        private void Clear()
        {
            foreach (var cell in _activeRowCells)
            {
                cell.Text = ' ';
                cell.Position = Vector2D.Zero;
                _availableCells.Enqueue(cell);
            }

            _activeRowCells.Clear();
            _pointer = _startOffset;
        }
    }
}
