/*
 * Processes jackpot popups in one cancellable asynchronous call that takes no other input.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.Jackpot
{
    public interface IJackpotPopupProcessor
    {
        Task ProcessAllJackpotPopupsAsync(CancellationToken token);
    }
}
