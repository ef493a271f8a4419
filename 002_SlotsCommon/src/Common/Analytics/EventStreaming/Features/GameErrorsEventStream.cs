/*
 * Reports slot and bonus game loading failures, loading warnings and stuck slot events through the
 * inherited error tracking. Each method passes an ApplicationErrorsEventType name, the id as text
 * in the description slot, and the message as the extra data.
 */
using Monosyne.Scene.V3.Errors;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class GameErrorsEventStream : ApplicationErrorsEventStreamBase, IGameErrorsEventStream
    {
        public GameErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void BonusGameLoadingFailed(int bonusId, string message)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.BonusGameLoadingFailed.ToString(), bonusId.ToString(), message);
        }

        public void SlotLoadingFailed(int slotId, string message)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.SlotLoadingFailed.ToString(), slotId.ToString(), message);
        }

        /// <summary>
        /// A warning takes the same tracking path as a failure and differs only in its event name.
        /// </summary>
        public void SlotLoadingWarning(int slotId, string message)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.SlotLoadingWarning.ToString(), slotId.ToString(), message);
        }

        /// <summary>
        /// A stuck event is reported the same way, with the slot id as description and the message
        /// as extra data.
        /// </summary>
        public void SlotEventStuck(int slotId, string message)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.SlotEventStuck.ToString(), slotId.ToString(), message);
        }

    }
}
