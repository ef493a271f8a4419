using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    /// <summary>
    /// Slot307 jackpot popup manager.
    /// </summary>
    public interface ISlot307JackpotPopupManager
    {
        Task ShowPopupAsync(int key, CancellationToken token);
    }
}
