/*
 * Event type with only an empty constructor and no data.
 */
namespace Slots.Common.Events
{
	public class CollectSBRRespinEvent
	{
        public CollectSBRRespinEvent()
        {
            
        }
	}
}
