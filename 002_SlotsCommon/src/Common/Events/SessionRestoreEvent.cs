/*
 * Contains nothing; its type alone conveys the event.
 */
namespace Slots.Common.Events
{
	public class SessionRestoreEvent
	{
	}
}
