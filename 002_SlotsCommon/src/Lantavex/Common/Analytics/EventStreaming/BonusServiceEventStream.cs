/*
 * Records that a requested bonus could not be found by writing one event with the bonus id and
 * type to the injected event stream.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class BonusServiceEventStream: IBonusServiceEventStream
    {
        private readonly IEventStream _eventStream;

        public BonusServiceEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void RequestedBonusNotFound(int bonusId, int bonusType)
        {
            _eventStream.Write(EsEvents.BonusServiceRequestedBonusNotFound(bonusId, bonusType));
        }
    }
}
