/*
 * Closes out free spins. It first sets the footer to busy-stop, then awaits the controller's end
 * of free spins, and finally publishes ReSpinEndAnimationCompleted.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot269.Events;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293EndOfFreeSpinsWorker : IWorker
{
    private readonly ISpinStopFooter _footer;
    private readonly IEventPublisher _publisher;
    private readonly ISlot275FreeSpinController _controller;

    public Slot293EndOfFreeSpinsWorker(ISlot275FreeSpinController controller, ISpinStopFooter footer, IEventPublisher publisher)
    {
        _controller = controller;
        _publisher = publisher;
        _footer = footer;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        _footer.ToBusyStop();
        await _controller.EndFreeSpinsAsync(token);
        // This line runs only after EndFreeSpinsAsync completes. If that call throws or is
        // cancelled, the message is never sent.
        _publisher.SendMessageAsync<ReSpinEndAnimationCompleted>();
    }
}
