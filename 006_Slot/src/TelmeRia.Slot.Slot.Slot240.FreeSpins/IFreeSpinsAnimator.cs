using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    /// <summary>
    /// The free spins scene of slot 240: turned on and off (or recovered), its free spins counter, and the win lines of
    /// a free spin.
    /// </summary>
    public interface IFreeSpinsAnimator
    {
        void TurnOnFreeSpins();

        void RecoverFreeSpinsScene();

        void TurnOffFreeSpins();

        void SetFreeSpinsCount(int count);

        Task UpdateFreeSpinsCountAsync(int count, int row);

        Task PlayWinLinesAsync(List<Line> winLines);

        void EnableAllSymbols();

        Task SetSymbolStatesAsync(IList<bool> isActive);
    }
}
