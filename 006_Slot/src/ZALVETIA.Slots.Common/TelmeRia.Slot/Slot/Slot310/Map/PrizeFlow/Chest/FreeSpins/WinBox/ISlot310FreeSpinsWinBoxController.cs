using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox
{
    /// <summary>
    /// Slot 310 freeSpins scene win box controller.
    /// </summary>
    public interface ISlot310FreeSpinsWinBoxController
    {
        void SetWin(long winAmount);

        Task SetWinAsync(long winAmount, CancellationToken token);
    }
}
