/*
 * Loads, shows, hides and unloads jackpot frames per line. Only loading is asynchronous, and a
 * flag marks a frame shown as new.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    public interface IJackpotFrameController
    {
        Task LoadFramesAsync(int lineId, int jackpotId, CancellationToken token);
        void Show(int lineId, int jackpotId, bool isNew);
        void Hide(int lineId);
        void Unload();
    }
}
