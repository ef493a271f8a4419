/*
 * Runs one Slot361 anticipation action from its data, awaitable and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot361.Nudge;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public interface ISlot361AnticipationActionProcessor
    {
        Task ProcessAsync(Slot361AnticipationData data, CancellationToken token);
    }
}
