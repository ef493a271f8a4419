/*
 * Plays the mystery reveal asynchronously under a cancellation token and can stop its animations
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.Mystery
{
    public interface ISlot390MysteryRevealController
    {
        Task RevealMysteryAsync(CancellationToken token);
        void StopAnimations();
    }
}
