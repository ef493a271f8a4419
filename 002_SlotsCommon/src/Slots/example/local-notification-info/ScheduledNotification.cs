/*
 * Pairs a local notification message with its start time and an optional repeat interval.
 */
using System;

namespace Slots.Common.Notifications.Local
{
    public class ScheduledNotification
    {
        public readonly LocalNotificationMessage LocalMessage;
        public readonly DateTime StartTime;
        public readonly TimeSpan RepeatedInterval;
        public readonly bool IsRepeated;

        public ScheduledNotification(LocalNotificationMessage message, DateTime time, TimeSpan repeatInterval = default)
        {
            LocalMessage = message;
            StartTime = time;
            RepeatedInterval = repeatInterval;
            // The default interval is zero, so only a positive interval marks the notification as
            // repeating; a negative one does not.
            IsRepeated = RepeatedInterval.TotalMilliseconds > 0;
        }

        public override string ToString()
        {
            return $"Local notification: {LocalMessage}, starting time: {StartTime:G}";
        }
    }
}
