/*
 * Worker that awaits the sticky processor's StickIconsAsync, ending early if the token is
 * cancelled; it makes the same call as the stick-icons worker.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287HideCounterWorker : IWorker {
        private readonly ISlot242StickyProcessor _stickyProcessor;

        public Slot287HideCounterWorker(ISlot242StickyProcessor stickyProcessor) {
            _stickyProcessor = stickyProcessor;
        }

        public Task DoWorkAsync(CancellationToken token) {
            return _stickyProcessor.StickIconsAsync()
                .WithCancellation(token);
        }
    }
}
