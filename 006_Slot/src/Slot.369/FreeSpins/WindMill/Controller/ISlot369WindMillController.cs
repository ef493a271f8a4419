/*
 * Shows the windmill trigger state asynchronously, and the token lets that display be cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Controller
{
    public interface ISlot369WindMillController
    {
        public Task ShowTriggerStateAsync(CancellationToken token);
    }
}
