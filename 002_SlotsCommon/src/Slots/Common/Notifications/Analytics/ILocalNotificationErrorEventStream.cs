/*
 * Declares a reporter for local notification scheduling errors that takes a message and an untyped
 * exception object.
 */
namespace Slots.Common.Notifications.Analytics
{
	public interface ILocalNotificationErrorEventStream
	{
		void ScheduleLocalNotificationError(string error, object ex);
	}
}
