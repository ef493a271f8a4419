/*
 * Event carrying one get-only IsAvailable flag, fixed when it is constructed.
 */
namespace Slots.Common.Events
{
    public class DailyStoreBonusInfoEvent
    {
        public bool IsAvailable { get; }

        public DailyStoreBonusInfoEvent(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
    }
}
