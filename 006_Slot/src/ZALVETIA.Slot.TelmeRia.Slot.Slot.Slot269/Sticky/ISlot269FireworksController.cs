/*
 * A cancellable awaitable call that shows the firework explosions.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    public interface ISlot269FireworksController
    {
        Task ShowExplosionsAsync(CancellationToken token);
    }
}
