/*
 * Pauses the worker chain for 1500 milliseconds via Task.Delay, ending early by cancellation when
 * the token fires.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361DelayExtraWinWorker : IWorker
    {
        public Task DoWorkAsync(CancellationToken token) => Task.Delay(1500, token).WithCancellation(token);
    }
}
