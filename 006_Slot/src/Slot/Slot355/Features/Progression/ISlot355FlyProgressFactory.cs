/*
 * Asynchronously creates the Slot355 lightning progression effects for an icon: fly, glow and
 * release controls, each from its own cancellable method.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression
{
    public interface ISlot355FlyProgressFactory
    {
        Task<Slot355LightningFlyControl> CreateFlyAsync(
            IconIndex icon,
            CancellationToken token
        );

        Task<Slot355LightningGlowControl> CreateGlowAsync(
            IconIndex icon,
            CancellationToken token
        );

        Task<Slot355LightningReleaseControl> CreateReleaseAsync(
            IconIndex icon,
            CancellationToken token
        );
    }
}
