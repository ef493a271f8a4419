/*
 * Event type with only an empty constructor and no data.
 */
namespace Slots.Common.Events
{
    public class CompensationBonusReceivedEvent
    {
        public CompensationBonusReceivedEvent()
        {
        }
    }
}
