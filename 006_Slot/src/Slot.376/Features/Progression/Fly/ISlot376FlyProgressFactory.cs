/*
 * Creates a fly control asynchronously for one icon index, and can be cancelled through the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    public interface ISlot376FlyProgressFactory
    {
        public Task<Slot376FlyControl> CreateFlyAsync(IconIndex icon, CancellationToken token);
    }
}
