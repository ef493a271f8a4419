/*
 * Declares two calls: one cancels notifications and one schedules a list of ScheduledNotification
 * entries.
 */
using System.Collections.Generic;

namespace Slots.Common.Notifications.Local
{
	public interface ILocalNotificationProcessor
	{
		void CancelNotifications();
		void ScheduleNotification(List<ScheduledNotification> scheduledNotifications);
	}
}
