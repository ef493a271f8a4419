/*
 * Initialize, a separate Update call, and an awaitable win display for one jackpot id.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    public interface ISlot263JackpotController
    {
        void Initialize();
        void Update();
        Task ShowWinAsync(int jackpotId);
    }
}
