/*
 * Local notification kinds; each Value string differs from its member name, e.g. HourlyReminder
 * maps to HorlyBonusLocalNotification.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Notifications.Local
{
    public enum LocalMessageTypes
    {
        [Value("HorlyBonusLocalNotification")]
        HourlyReminder,
        [Value("SuperBonusLocalNotification")]
        SuperReminder,
        [Value("RepeatEveryNDayNLocalNotification")]
        RepeatEveryNDayReminder
    }
}
