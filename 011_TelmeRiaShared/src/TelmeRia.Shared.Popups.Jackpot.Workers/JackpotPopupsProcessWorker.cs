/*
 * Worker that drains every queued jackpot popup by handing the caller's cancellation token to the
 * jackpot popup processor; the returned task finishes when the processor's loop does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.Jackpot.Workers
{
    public class JackpotPopupsProcessWorker : IWorker
    {
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;

        public JackpotPopupsProcessWorker(IJackpotPopupProcessor jackpotPopupProcessor)
        {
            _jackpotPopupProcessor = jackpotPopupProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);
        }
    }
}
