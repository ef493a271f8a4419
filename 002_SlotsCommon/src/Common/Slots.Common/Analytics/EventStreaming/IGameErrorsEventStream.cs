/*
 * Reports loading failures for bonus games and slots, slot loading warnings, and stuck slot
 * events, each with an id and a message.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IGameErrorsEventStream
    {
        void BonusGameLoadingFailed(int bonusId, string errorMessage);
        void SlotLoadingFailed(int slotId, string errorMessage);
        void SlotLoadingWarning(int gameId, string warningMessage);
        void SlotEventStuck(int slotId, string message);
    }
}
