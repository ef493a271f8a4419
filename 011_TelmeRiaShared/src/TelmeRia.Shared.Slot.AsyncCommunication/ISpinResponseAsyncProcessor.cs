/*
 * Processes a SpinResponse asynchronously and cancellably, with no result returned.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.AsyncCommunication
{
    public interface ISpinResponseAsyncProcessor
    {
        Task ProcessAsync(SpinResponse response, CancellationToken token);
    }
}
