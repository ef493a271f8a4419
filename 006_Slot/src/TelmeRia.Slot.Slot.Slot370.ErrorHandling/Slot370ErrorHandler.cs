using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using XLog;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot370.ErrorHandling
{
    /// <summary>
    /// Handles an exception thrown by a worker or a feature controller of the slot: a cancellation passes quietly,
    /// any other error is logged and cancels the slot.
    /// </summary>
    public class Slot370ErrorHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot370ErrorHandler");

        private readonly IEventAggregator _eventAggregator;

        public Slot370ErrorHandler(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task Handle(Exception exception, CancellationToken token)
        {
            if (exception is OperationCanceledException || token.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            Log.Error("Slot error", exception);
            _eventAggregator.SendMessage<SlotCanceled>();

            return Task.CompletedTask;
        }
    }
}
