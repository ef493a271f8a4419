/*
 * Schedules a local notification message after a time span, or cancels one.
 */
using System;

namespace Slots.Common.Notifications
{
	public interface INotificationProcessor
	{
		void CancelNotification();
		void ScheduleNotification(LocalNotificationMessage message, TimeSpan time);
	}
}
