/*
 * Reports a board-games configuration error, given as one error string.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IBoardGamesErrorEventStream
    {
        void SlotBoardsGamesConfigError(string error);
    }
}
