/*
 * Cancellable awaitable popups for free-spins start and for retrigger, each taking the collectible
 * feature value as an int.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    public interface ISlot270StartFreeSpinsPopupController
    {
        Task ShowStartFreeSpinsPopupAsync(int collectibleFeatureValue, CancellationToken token);
        Task ShowRetriggerPopupAsync(int collectibleFeatureValue, CancellationToken token);
    }
}
