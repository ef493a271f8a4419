/*
 * Puts the companion into idle, and awaits its cancellable reactions to progress and to reels.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.Companion
{
    public interface ISlot278CompanionController
    {
        void Idle();

        Task ReactToProgressAsync(CancellationToken token);

        Task ReactToReelsAsync(CancellationToken token);
    }
}
