/*
 * Creates a fly control asynchronously from a scatter icon control and the given container node
 * holder. The creation can be cancelled through the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly
{
    public interface ISlot376JackpotFlyProgressFactory
    {
        Task<Slot376FlyControl> CreateFlyAsync(Slot376ScatterUiControl scatterIcon, ContainerNode holder, CancellationToken token);
    }
}
