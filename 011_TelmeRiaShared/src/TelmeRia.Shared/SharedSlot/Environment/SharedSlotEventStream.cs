/*
 * Reports the shared slot's failures as application errors through the base class's
 * ApplicationErrorsTracking, each kind under its own fixed error id. Unhandled and init errors
 * pass only a description, while machine errors also pass the error's name as a further argument.
 * The event stream itself is handed to the base class.
 */
using Slots.Common.Analytics.EventStreaming;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>The shared slot's errors, written to the event stream as application errors.</summary>
    public class SharedSlotEventStream : ApplicationErrorsEventStreamBase
    {
        private const string UnhandledErrorId = "SharedSlotUnhandledError";
        private const string InitErrorId = "SharedSlotInitError";
        private const string MachineErrorId = "SharedSlotMachineError";

        public SharedSlotEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void UnhandledError(string description)
        {
            ApplicationErrorsTracking(UnhandledErrorId, description);
        }

        public void InitError(string description)
        {
            ApplicationErrorsTracking(InitErrorId, description);
        }

        public void MachineError(string errorName, string description)
        {
            ApplicationErrorsTracking(MachineErrorId, description, errorName);
        }
    }
}
