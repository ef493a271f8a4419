/*
 * Extends the shared walking icons controller with an async step that moves icons when a spin
 * stops.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot379.Features.Anticipator
{
    public interface ISlot379WalkingIconsController : IWalkingIconsController
    {
        public Task MoveIconsOnSpinStopAsync(CancellationToken token);
    }
}
