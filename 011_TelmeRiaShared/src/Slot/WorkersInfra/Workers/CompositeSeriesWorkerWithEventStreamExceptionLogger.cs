/*
 * Runs child workers in order with one token and reports each child failure to the shared slot
 * event stream instead of rethrowing it. A cancelled child is logged, and the series moves on to
 * the next worker. Any other exception is logged, a something-went-wrong popup is awaited, a
 * back-to-lobby message is sent, and the remaining workers are skipped.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.SharedSlot.Environment;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Events;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    /// <summary>
    /// This worker is used for some workers to be postponed when we have a more fundamental case like
    /// game and minimize fast  at the same time, so we need to wait game to work with frames before applying minimizing
    /// </summary>
    public class CompositeSeriesWorkerWithEventStreamExceptionLogger : IWorker
    {
        private readonly System.Collections.Generic.IEnumerable<IWorker> _workers;
        private readonly SharedSlotEventStream _eventStream;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IEventAggregator _eventAggregator;

        public CompositeSeriesWorkerWithEventStreamExceptionLogger(SharedSlotEventStream eventStream, IMachineOpenPopupManager popupManager, IEventAggregator eventAggregator, params IWorker[] workers)
        {
            _eventStream = eventStream;
            _popupManager = popupManager;
            _eventAggregator = eventAggregator;
            _workers = workers;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            foreach (var worker in _workers)
            {
                try
                {
                    await worker.DoWorkAsync(token);
                }
                catch (OperationCanceledException ex)
                {
                    // Cancellation is not treated as fatal. After logging, the loop continues, so
                    // later workers still start with the same token, which is already cancelled.
                    _eventStream.UnhandledError(WriteExceptionToLog(ex));
                }
                catch (Exception ex)
                {
                    _eventStream.UnhandledError(WriteExceptionToLog(ex));
                    // CancellationToken.None lets the popup open even when the series token has
                    // been cancelled.
                    await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Monosyne.Unit, Monosyne.Unit>(
                        Monosyne.Unit.Nothing, CancellationToken.None, BlockingActionCommandType.Session, false);
                    // The message is sent without awaiting it, and the method then returns,
                    // leaving the later workers unrun.
                    _eventAggregator.SendMessageAsync<BackToLobbyEvent>();
                    return;
                }
            }
        }

        /// <summary>
        /// Formats the message, a blank line, then the stack trace. Inner exceptions are not
        /// included.
        /// </summary>
        private string WriteExceptionToLog(Exception e)
        {
            var builder = new StringBuilder();
            builder.AppendLine(e.Message);
            builder.AppendLine();
            builder.AppendLine(e.StackTrace);
            return builder.ToString();
        }
    }
}
