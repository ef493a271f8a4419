/*
 * Creates sticky wild icons asynchronously, runs an animation by name, and disposes its objects
 * through DisposeObjects.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public interface ISlot376StickyWildController
    {
        public Task CreateIconsAsync(CancellationToken token);
        public Task RunAnimationAsync(string animName, CancellationToken token);

        public void DisposeObjects();
    }
}
