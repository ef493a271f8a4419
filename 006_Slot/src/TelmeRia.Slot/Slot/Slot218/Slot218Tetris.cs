using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The field of slot 218's re-spins (5 columns of 3 lines, the bottom one the line Slot218TetrisAnimator burns):
    /// each egg of a re-spin's view falls from its cell to the lowest free cell of its column (the lower eggs first),
    /// then the full lines at the bottom are collected (each line's icons by column) and the field above them moves
    /// down by as many lines.
    /// </summary>
    public class Slot218Tetris : ITetris
    {
        public const int ColumnsCount = 5;
        public const int LinesCount = 3;
        private const int Empty = -1;

        /// <summary>
        /// Indexed as [column][line]; the highest line index is the bottom, where eggs settle and
        /// full lines are collected.
        /// </summary>
        private readonly int[][] _field = Enumerable.Range(0, ColumnsCount).Select(_ => CreateEmptyColumn()).ToArray();

        public event Func<IReadOnlyList<TetrisFallingItemData>, Task> OnFallingItems;

        public event Func<IReadOnlyList<IReadOnlyList<int>>, Task> OnLinesCollected;

        public async Task ProcessResponseAsync(IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var falling = new List<TetrisFallingItemData>();

            for (int column = 0; column < Math.Min(ColumnsCount, viewReels.Count); column++)
            {
                // Lines run bottom-up so that lower eggs settle before the ones above them. A view
                // egg whose own cell is already taken in the field counts as already placed and is
                // skipped.
                for (int line = Math.Min(LinesCount, viewReels[column].Count) - 1; line >= 0; line--)
                {
                    int iconId = viewReels[column][line];
                    if (!Slot218Constants.AllEggsIconIds.Contains(iconId) || _field[column][line] != Empty)
                    {
                        continue;
                    }

                    int endLine = LowestFreeLine(column);
                    _field[column][endLine] = iconId;
                    falling.Add(new TetrisFallingItemData(column, line, endLine, iconId));
                }
            }

            if (falling.Count > 0)
            {
                await RaiseAsync(OnFallingItems, falling);
            }

            List<IReadOnlyList<int>> lines = CollectFullLines();
            if (lines.Count > 0)
            {
                await RaiseAsync(OnLinesCollected, lines);
            }
        }

        public void Reset()
        {
            foreach (int[] column in _field)
            {
                for (int line = 0; line < LinesCount; line++)
                {
                    column[line] = Empty;
                }
            }
        }

        private int LowestFreeLine(int column)
        {
            int line = LinesCount - 1;
            while (_field[column][line] != Empty)
            {
                line--;
            }

            return line;
        }

        private List<IReadOnlyList<int>> CollectFullLines()
        {
            var lines = new List<IReadOnlyList<int>>();
            // Only a run of full lines counted up from the bottom is collected; a full line above
            // a line with a free cell stays. The bottom line comes first in the list.
            for (int line = LinesCount - 1; line >= 0 && _field.All(column => column[line] != Empty); line--)
            {
                lines.Add(_field.Select(column => column[line]).ToList());
            }

            foreach (int[] column in _field)
            {
                for (int line = LinesCount - 1; line >= 0; line--)
                {
                    int above = line - lines.Count;
                    column[line] = above >= 0 ? column[above] : Empty;
                }
            }

            return lines;
        }

        private static int[] CreateEmptyColumn() => Enumerable.Repeat(Empty, LinesCount).ToArray();

        private static async Task RaiseAsync<T>(Func<T, Task> handlers, T argument)
        {
            if (handlers == null)
            {
                return;
            }

            // Invoking a multicast Func returns only the last handler's task, so each handler is
            // invoked and awaited in turn.
            foreach (Func<T, Task> handler in handlers.GetInvocationList().Cast<Func<T, Task>>())
            {
                await handler(argument);
            }
        }
    }
}
