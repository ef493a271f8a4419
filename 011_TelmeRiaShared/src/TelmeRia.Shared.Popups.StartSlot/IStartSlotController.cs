/*
 * Starts something through one cancellable asynchronous call with no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public interface IStartSlotController
    {
        Task StartAsync(CancellationToken token);
    }
}
