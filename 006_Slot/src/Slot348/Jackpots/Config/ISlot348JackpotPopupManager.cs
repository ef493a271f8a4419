/*
 * Declares showing a slot 348 jackpot popup chosen by an integer key.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.Jackpots.Config;

public interface ISlot348JackpotPopupManager
{
    Task ShowPopupAsync(int key, CancellationToken token);
}
