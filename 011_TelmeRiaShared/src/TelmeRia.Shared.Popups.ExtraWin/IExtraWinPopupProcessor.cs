/*
 * One cancellable asynchronous step with no win-type argument and no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.ExtraWin
{
    public interface IExtraWinPopupProcessor
    {
        Task ProcessExtraWinAsync(CancellationToken token);
    }
}
