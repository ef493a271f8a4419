/*
 * Fans each multiplier call out to several inner controllers, so callers can treat a set of
 * per-reel panel controllers as one controller. Show and update start every inner call at once and
 * complete when all of them do. Hide runs synchronously over each inner controller in turn.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278CompositeFreeSpinsWildMultiplierController : ISlot278FreeSpinsWildMultiplierController
    {
        private readonly ISlot278FreeSpinsWildMultiplierController[] _innerControllers;

        public Slot278CompositeFreeSpinsWildMultiplierController(params ISlot278FreeSpinsWildMultiplierController[] innerControllers)
        {
            _innerControllers = innerControllers;
        }

        public Task ShowMultiplierAsync(CancellationToken token)
        {
            // With no inner controllers, Task.WhenAll over an empty sequence completes at once.
            return Task.WhenAll(_innerControllers.Select(i => i.ShowMultiplierAsync(token)));
        }

        public Task UpdateMultiplierAsync(CancellationToken token)
        {
            return Task.WhenAll(_innerControllers.Select(i => i.UpdateMultiplierAsync(token)));
        }

        public void HideMultiplier()
        {
            _innerControllers.ForEach(i => i.HideMultiplier());
        }
    }
}
