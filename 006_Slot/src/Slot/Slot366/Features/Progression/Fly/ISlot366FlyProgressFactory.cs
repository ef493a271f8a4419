/*
 * Asynchronously creates a Slot366 progression fly control for an icon, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    public interface ISlot366FlyProgressFactory
    {
        Task<Slot366FlyControl> CreateFlyAsync(
            IconIndex icon,
            CancellationToken token
        );
    }
}
