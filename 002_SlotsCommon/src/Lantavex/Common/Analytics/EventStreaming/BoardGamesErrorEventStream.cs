/*
 * Reports board-game configuration errors as application-error events, using the enum member's
 * name as the error id and the given text as the description.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class BoardGamesErrorEventStream : ApplicationErrorsEventStreamBase, IBoardGamesErrorEventStream
    {
        public BoardGamesErrorEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void SlotBoardsGamesConfigError(string error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.SlotBoardsGamesConfigError.ToString(), error);
        }
    }
}
