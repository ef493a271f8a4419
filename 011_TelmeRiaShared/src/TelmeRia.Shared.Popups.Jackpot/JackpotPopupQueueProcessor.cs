/*
 * Shows queued jackpot popups one after another until the shared data queue is empty, awaiting
 * each popup before checking for the next.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Data;

namespace TelmeRia.Shared.Popups.Jackpot
{
    public class JackpotPopupQueueProcessor : IJackpotPopupProcessor
    {
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;

        public JackpotPopupQueueProcessor(IJackpotPopupController jackpotPopupController, JackpotPopupDataQueue jackpotPopupDataQueue)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
        }

        public async Task ProcessAllJackpotPopupsAsync(CancellationToken token)
        {
            // Peek returns null on an empty queue instead of throwing, and each ShowPopupAsync
            // call dequeues one entry through the data provider, so three queued items give three
            // passes.
            while (_jackpotPopupDataQueue.Peek() != null)
            {
                await _jackpotPopupController.ShowPopupAsync(token);
            }
        }
    }
}
