using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene
{
    /// <summary>
    /// Simple action for winlines.
    /// </summary>
    public interface ISlot310WinLineActionController
    {
        Task PlayWinLineAsync(CancellationToken token);
    }
}
