/*
 * Reports that a requested bonus, identified by its id and type, was not found.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IBonusServiceEventStream
    {
        void RequestedBonusNotFound(int bonusId, int bonusType);
    }
}
