/*
 * Runs a fixed list of start-slot controllers one after another, awaiting each before the next and
 * passing the same token to all. An exception stops the rest, and an empty list completes at once.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class CompositeStartSlotController : IStartSlotController
    {
        private readonly IStartSlotController[] _slotControllers;

        public CompositeStartSlotController(params IStartSlotController[] slotControllers)
        {
            _slotControllers = slotControllers;
        }

        public async Task StartAsync(CancellationToken token)
        {
            foreach (var slotController in _slotControllers)
            {
                await slotController.StartAsync(token);
            }
        }
    }
}
