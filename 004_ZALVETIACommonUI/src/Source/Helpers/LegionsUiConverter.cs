/*
 * Static helpers that turn time spans, notification counts and rank numbers into short display
 * strings for the legions UI.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Helpers
{
    internal class LegionsUiConverter
    {
        private const int MaxNotificationsToShow = 9;

        public static string TimeSpanToScreenTime(TimeSpan time)
        {
            // Two days or more are shown as whole days rounded up, so 2.1 days gives "3 days".
            if (time.TotalDays >= 2)
            {
                var days = (int) Math.Ceiling(time.TotalDays);
                return $"{days} days";
            }

            if (time.TotalHours >= 1)
            {
                // Between one hour and two days the hours are the floored total, so 1 day 3 h 20 m
                // gives "27h 20m".
                var hours = (int) Math.Floor(time.TotalHours);
                return $"{hours}h {time.Minutes}m";
            }

            return $"{time.Minutes}m {time.Seconds}s";
        }
        

        public static string TimeSpanToTimer(TimeSpan time)
        {
            if (time.TotalDays >= 2)
            {
                var days = (int) Math.Ceiling(time.TotalDays);
                return $"{days} days";
            }

            // The total hours are cast rather than taken from the Hours component, so 30 h 5 m 9 s
            // reads "30:05:09". The :00 format pads every part to at least two digits.
            var hours = $"{(int) time.TotalHours:00}";
            var minutes = $"{time.Minutes:00}";
            var seconds = $"{time.Seconds:00}";
            return $"{hours}:{minutes}:{seconds}";
        }

        public static string NotificationCountToScreenView(int count)
        {
            // Any count above 9 becomes "9+". Counts of 9 or less are printed unchanged.
            if (count > MaxNotificationsToShow)
            {
                return $"{MaxNotificationsToShow}+";
            }

            return count.ToString();
        }

        public static string IntToOrdinal(int place)
        {
            var suffix = "th";
            var remainder = place%100;

            // Places ending in 11, 12 or 13 (11, 112, 213) take "th" even though their last digit
            // is 1 to 3.
            if (remainder >= 11 && remainder <= 13)
            {
                return place + "th";
            }

            // Otherwise the last digit picks the suffix: 22 gives "22nd" and 101 gives "101st".
            // Every other digit keeps the default "th".
            switch (remainder%10)
            {
                case 1:
                    suffix = "st";
                    break;
                case 2:
                    suffix = "nd";
                    break;
                case 3:
                    suffix = "rd";
                    break;
            }
            return place + suffix;
        }
    }
}
