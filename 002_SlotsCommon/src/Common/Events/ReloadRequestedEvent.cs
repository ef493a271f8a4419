/*
 * No members; the class exists only as a notification type.
 */
namespace Slots.Common.Events
{
	public class ReloadRequestedEvent
	{
	}
}
