using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The field of slot 218's re-spins: each re-spin's icons drop into it; it tells the eggs that fall, and the full
    /// lines it collects (each line's icons, by column).
    /// </summary>
    public interface ITetris
    {
        event Func<IReadOnlyList<TetrisFallingItemData>, Task> OnFallingItems;

        event Func<IReadOnlyList<IReadOnlyList<int>>, Task> OnLinesCollected;

        Task ProcessResponseAsync(IReadOnlyList<IReadOnlyList<int>> viewReels);

        void Reset();
    }
}
