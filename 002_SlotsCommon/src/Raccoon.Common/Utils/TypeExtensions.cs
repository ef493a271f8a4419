/*
 * Extension helpers for display formatting and small conversions. They turn time spans into
 * compact or worded durations, large numbers into suffixed short forms (K, M, B, T, Q) and byte
 * counts into size units. Others cover Unix milliseconds to UTC dates, tolerant double
 * comparisons, ordinals, hex colours, URI helpers and a user-to-profile mapping. Most number
 * formatters funnel into ToShortenedString(long, ...), which picks the suffix and divides.
 * RoundingFunction then cuts decimals by RoundingMode and applies the format in the invariant
 * culture.
 */
using System;
using System.Globalization;
using System.Linq;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.API.Model.UserProfile;
using Slots.Common.API.Model;

namespace Slots.Common.Utils
{
    public static class TypeExtensions
    {
        /// <summary>
        /// UTC kind, so FromUnixTime returns UTC DateTimes.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Absolute tolerance shared by the equality checks and the whole-hour test in
        /// ToLowerUnitIntervals; 1.00005 and 1 count as equal.
        /// </summary>
        private const double ComparedEpsilon = 0.0001;
        private const int HourInMinutes = 60;

        /// <summary>
        /// Day component, then hours:minutes:seconds of the remainder: 1 day 2 h 3 min 4 s gives
        /// "1d:02:03:04".
        /// </summary>
        public static string ToDayTimeHoursString(this TimeSpan ts, string daysSeparator = ":")
        {
            return $"{ts.Days}d{daysSeparator}{ts:hh\\:mm\\:ss}";
        }

        public static string ToTimeWithTotalDaysAndHoursString(this TimeSpan timeSpan)
        {
            // The cast applies to TotalHours before the division, so this is whole hours divided
            // by 24 in integer arithmetic: 50 h gives 2, and the result is "3 DAYS".
            var totalDaysInTimeSpan = (int) timeSpan.TotalHours/24;

            if (totalDaysInTimeSpan >= 2)
            {
                return $"{totalDaysInTimeSpan + 1} DAYS";
            }

            // Below the day branch the hour field is the total, e.g. 30 h 5 min 6 s gives
            // "30:05:06".
            return $"{(int) timeSpan.TotalHours:00}:{timeSpan.Minutes:00}:{timeSpan.Seconds:00}";
        }

        public static string ToShortestGrammarWord(this TimeSpan span)
        {
            // Each step takes the largest unit that fits and drops the rest; hours use the total,
            // so 1 h up to just under 48 h shows in hours, e.g. 47.5 h gives "47h".
            if (span.TotalDays >= 2)
            {
                var totalDaysInTimeSpan = (int)Math.Floor(span.TotalDays);

                return $"{totalDaysInTimeSpan}d";
            }

            if (span.TotalHours >= 1)
            {
                var totalHoursInTimeSpan = (int)Math.Floor(span.TotalHours);

                return $"{totalHoursInTimeSpan}h";
            }

            // Minutes and Seconds are components, but below one hour they equal the floored whole
            // value in that unit, e.g. 90 s gives "1m".
            if (span.Minutes >= 1)
            {
                return $"{span.Minutes}m";
            }

            if (span.Seconds >= 1)
            {
                return $"{span.Seconds}s";
            }

            // Under one second, including zero and negative spans, the result is empty.
            return String.Empty;
        }

        public static string ToLowerUnitIntervals(this TimeSpan span, int threshHold = 2, bool shortVersion = true)
        {
            // Days is the component, so with the default threshold 2 any span of two days or more
            // shows only whole days, e.g. "3 d" or "3 DAYS".
            if (span.Days >= threshHold)
            {
                return shortVersion ? $"{span.Days} d" : $"{span.Days} DAYS";
            }

            if (span.TotalHours >= threshHold)
            {
                var a = shortVersion ? $"{span.Days} d {span.Hours} h" : $"{span.Days} DAYS {span.Hours} HRS";
                string b; 
                 // The numeric format shows a decimal only when TotalHours is not whole within
                 // ComparedEpsilon: 5 h gives "5 h", 5.5 h gives "5.5 h" with the current
                 // culture's separator.
                 if (Math.Abs((int)span.TotalHours - span.TotalHours) < ComparedEpsilon)
                 {
                     b ="0 h" ;
                 }
                 else
                 {
                     b ="0.0 h"; 
                 }
                
                // With the default threshold, spans under one day print total hours this way; from
                // one day up the day-and-hour text is used, e.g. 30 h gives "1 d 6 h".
                return span.Days < threshHold - 1 ? span.TotalHours.ToString(b) : a;
            }

            if (span.TotalMinutes >= threshHold)
            {
                // Floored total minutes: with the default threshold 150 s gives "2 m".
                return shortVersion ? string.Format("{0} m", (int) Math.Floor(span.TotalMinutes)) : string.Format("{0} MIN", (int) Math.Floor(span.TotalMinutes));
            }

            if (span.TotalSeconds < 1)
            {
                return string.Empty;
            }

            // Spans from one second up to the minute threshold show floored total seconds, e.g. 90
            // s gives "90 s".
            var totalSeconds = (int) Math.Floor(span.TotalSeconds);
            return $"{totalSeconds} s";
        }

        /// <summary>
        /// Same unit ladder as ToShortestGrammarWord, worded by the Format helpers where
        /// shortestVersion wins over shortVersion: 3 h gives "3h", "3 HRS" or "3 hours".
        /// </summary>
        public static string ToGrammarWord(this TimeSpan timeSpan, bool shortVersion = false, bool shortestVersion = false)
        {
            if (timeSpan.TotalDays >= 2)
            {
                var totalDaysInTimeSpan = (int)Math.Floor(timeSpan.TotalDays);

                return FormatDays(totalDaysInTimeSpan, shortVersion, shortestVersion);
            }

            if (timeSpan.TotalHours >= 1)
            {
                var totalHoursInTimeSpan = (int)Math.Floor(timeSpan.TotalHours);

                return FormatHours(totalHoursInTimeSpan, shortVersion, shortestVersion);
            }

            if (timeSpan.Minutes >= 1)
            {
                return FormatMinutes(timeSpan.Minutes, shortVersion, shortestVersion);
            }

            if (timeSpan.Seconds >= 1)
            {
                return FormatSeconds(timeSpan.Seconds, shortVersion, shortestVersion);
            }

            return string.Empty;
        }

        /// <summary>
        /// With hoursToDisplayInMinutes 2, 1 h 30 min gives "90 minutes", exactly 2 h gives "120
        /// minutes" and 2 h 30 min gives "2 hours".
        /// </summary>
        public static string ToGrammarWord(this TimeSpan timeSpan, int hoursToDisplayInMinutes, bool shortVersion = false, bool shortestVersion = false)
        {
            if (timeSpan.TotalDays >= 2)
            {
                var totalDaysInTimeSpan = (int)Math.Floor(timeSpan.TotalDays);

                return FormatDays(totalDaysInTimeSpan, shortVersion, shortestVersion);
            }

            if (timeSpan.TotalHours > hoursToDisplayInMinutes)
            {
                var totalHoursInTimeSpan = (int)Math.Floor(timeSpan.TotalHours);

                return FormatHours(totalHoursInTimeSpan, shortVersion, shortestVersion);
            }

            if (timeSpan.TotalMinutes >= 1 && timeSpan.Hours <= hoursToDisplayInMinutes)
            {
                // FormatMinutes folds the whole total hours back into minutes; seconds are
                // dropped.
                var totalHoursInTimeSpan = (int)Math.Floor(timeSpan.TotalHours);

                return FormatMinutes(totalHoursInTimeSpan, timeSpan.Minutes, shortVersion, shortestVersion);
            }

            if (timeSpan.Seconds >= 1)
            {
                return FormatSeconds(timeSpan.Seconds, shortVersion, shortestVersion);
            }

            return string.Empty;
        }

        /// <summary>
        /// Prints the double totals as they are, in the current culture: with threshold 2, 3.5 h
        /// gives "3.5h" and 90 min gives "90m".
        /// </summary>
        public static string ToMinutesOrHoursDurationWord(this TimeSpan timeSpan, int hoursThreshold)
        {
            if (timeSpan.TotalHours >= hoursThreshold)
            {
                return $"{timeSpan.TotalHours}h";
            }
            if (timeSpan.TotalMinutes >= 1)
            {
                return $"{timeSpan.TotalMinutes}m";
            }
            return string.Empty;
        }

        /// <summary>
        /// Hours are floored totals, so days fold in: 26 h 5 min gives "26h:05m" or "26h 05m".
        /// Whole hours drop the minutes ("3h"), and seconds are ignored.
        /// </summary>
        public static string ToHoursAndMinutesTimer(this TimeSpan timeSpan, bool withSeparator = true)
        {
            if (timeSpan.TotalMinutes < 1)
            {
                return string.Empty;
            }
            
            if (timeSpan.TotalHours < 1)
            {
                return $"{timeSpan.Minutes}m";
            }

            if (timeSpan.Minutes == 0)
            {
                return $"{(int)Math.Floor(timeSpan.TotalHours)}h";
            }

            var separator = withSeparator ? ":" : " ";

            return $"{(int)Math.Floor(timeSpan.TotalHours)}h{separator}{timeSpan.Minutes:00}m";
        }

        /// <summary>
        /// Both callers pass at least two days, so the plural "days" always fits here.
        /// </summary>
        private static string FormatDays(int days, bool shortVersion, bool shortestVersion)
        {
            if (shortestVersion)
            {
                return $"{days}d";
            }

            return $"{days} {(shortVersion ? "D" : "days")}";
        }

        private static string FormatHours(int hours, bool shortVersion, bool shortestVersion)
        {
            if (shortestVersion)
            {
                return $"{hours}h";
            }

            if (shortVersion)
            {
                return hours == 1 ? $"{hours} HR" : $"{hours} HRS";
            }

            return hours == 1 ? $"{hours} hour" : $"{hours} hours";
        }

        private static string FormatMinutes(int minutes, bool shortVersion, bool shortestVersion)
        {
            if (shortestVersion)
            {
                return $"{minutes}m";
            }

            if (shortVersion)
            {
                return $"{minutes} Min";
            }

            return minutes == 1 ? $"{minutes} minute" : $"{minutes} minutes";
        }


        /// <summary>
        /// Folds whole hours into the minute count: hours 1 and minutes 30 give 90.
        /// </summary>
        private static string FormatMinutes(int hours, int minutes, bool shortVersion, bool shortestVersion)
        {
            minutes += hours*HourInMinutes;

            if (shortestVersion)
            {
                return $"{minutes}m";
            }

            if (shortVersion)
            {
                return $"{minutes} Min";
            }

            return minutes == 1 ? $"{minutes} minute" : $"{minutes} minutes";
        }

        private static string FormatSeconds(int seconds, bool shortVersion, bool shortestVersion)
        {
            if (shortestVersion)
            {
                return $"{seconds}s";
            }

            if (shortVersion)
            {
                return $"{seconds} Sec";
            }

            return seconds == 1 ? $"{seconds} second" : $"{seconds} seconds";
        }

        /// <summary>
        /// Convert.ToInt64 rounds to the nearest whole number, midpoint to even, while the other
        /// double overloads truncate with (long) casts.
        /// </summary>
        public static string ToShortNotation(this double value, string coinsFormat = "0.#")
        {
            return ToShortNotation(Convert.ToInt64(value), coinsFormat);
        }

        /// <summary>
        /// Shortens from 1,000 up and cuts to one decimal: 1,234 gives "1.2K", while 999 stays
        /// "999".
        /// </summary>
        public static string ToShortNotation(this long value, string coinsFormat = "0.#")
        {
            return ToShortenedString(value, 3, 1, coinsFormat, RoundingMode.Down);
        }

        public static string ToShortNotationWithComma(this long value)
        {
            // No rounding mode, so the "#,0.#" format alone rounds to one decimal, e.g. 1,234
            // gives "1.2K".
            return ToShortenedString(value, 3, 1, "#,0.#");
        }

        public static string ToShortenedString(this double value, int digits = 4, int digitsFloor = 1, string format = "#,0", RoundingMode roundingMode = RoundingMode.None)
        {
            // The (long) cast truncates toward zero before shortening.
            return ToShortenedString((long) value, digits, digitsFloor, format, roundingMode);
        }

        public static string ToShortenedString(this int value, int digits = 4, int digitsFloor = 1, string format = "#,0", RoundingMode roundingMode = RoundingMode.None)
        {
            return ToShortenedString((long) value, digits, digitsFloor, format, roundingMode);
        }

        public static string ToShortenedString(this long value, int digits, string formatString)
        {
            return ToShortenedString(value, digits, 1, formatString);
        }

        public static string ToShortenedString(this double value, int digits, string formatString)
        {
            return ToShortenedString((long) value, digits, 1, formatString);
        }

        public static string ToShortenedString(this int value, int digits, string formatString)
        {
            return ToShortenedString((long) value, digits, 1, formatString);
        }

        /// <summary>
        /// The zero shortcut matters for formats made only of '#' placeholders, such as "#.#",
        /// which print zero as an empty string.
        /// </summary>
        public static string ToShortenedStringWithZero(this long value, int digits = 4, int digitsFloor = 1, string format = "#,0", RoundingMode roundingMode = RoundingMode.None)
        {
            if (value == 0)
            {
                return "0";
            }

            return ToShortenedString(value, digits, digitsFloor, format, roundingMode);
        }

        public static string ToShortenedStringDefaultSlotValues(this int value)
        {
            return ToShortenedString(value, 3, 1, "#.#", RoundingMode.Down);
        }

        public static string ToShortenedStringDefaultSlotValues(this long value)
        {
            return ToShortenedString(value, 3, 1, "#.#", RoundingMode.Down);
        }

        /// <summary>
        /// Divides by 1024 until under 1024 or at TB. GB and TB keep one decimal, smaller units
        /// none, with Math.Round's midpoint to even: 1,610,612,736 gives "1.5" and "GB".
        /// </summary>
        public static void ToShortenedSizeString(this long value, out string size, out string unit)
        {
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            int[] rounds = { 0, 0, 0, 1, 1 };
            int len = 0;
            double doubleValue = value;
            while (doubleValue >= 1024 && len < sizes.Length - 1)
            {
                doubleValue = doubleValue / 1024f;
                len++;
            }

            size = $"{Math.Round(doubleValue, rounds[len]):0.##}";
            unit = sizes[len];
        }

        /// <summary>
        /// Negative values match no branch and are formatted without a suffix.
        /// </summary>
        public static string ToShortenedString(this long value, int digits = 4, int digitsFloor = 1, string format = "#,0", RoundingMode roundingMode = RoundingMode.None)
        {
            var prefix = "";
            var shortenValue = (decimal) value;
            // Millions and above always get a suffix whatever digits is; digits only sets where
            // the K range starts (10^digits).
            if (value >= 1000000000000000)
            {
                shortenValue = shortenValue/1000000000000000;
                prefix = "Q";
            }
            else if (value >= 1000000000000)
            {
                shortenValue = shortenValue/1000000000000;
                prefix = "T";
            }
            else if (value >= 1000000000)
            {
                shortenValue = shortenValue/1000000000;
                prefix = "B";
            }
            else if (value >= 1000000)
            {
                shortenValue = shortenValue/1000000;
                prefix = "M";
            }
            else if (value >= Math.Pow(10, digits))
            {
                // With digits 4, 12,345 becomes 12.345 with "K", and 9,999 gets no suffix.
                shortenValue = (decimal)(value*0.001);
                // Anything above 999,000 would read as 1000K, so it becomes 1 with "M": 999,600
                // gives "1M" with the default format.
                if (shortenValue + 1 > 1000)
                {
                    shortenValue = 1;
                    prefix = "M";
                }
                else
                {
                    prefix = "K";
                }
            }

            // Example: 12,345 with the defaults formats 12.345 through "#,0" into "12K".
            return RoundingFunction(shortenValue, digitsFloor, format, prefix, roundingMode);
        }

        /// <summary>
        /// Picks decimals so about three significant digits remain: 12,345 gives "12.3K", 123,456
        /// gives "123K" and 1,234,567 gives "1.23M". Up to 9,999 the value prints in full with
        /// group separators.
        /// </summary>
        public static string ToShortenedStringEx(this long value)
        {
            if (value >= 0 && value <= 9999)
            {
                return ToShortenedString(value, 4, 1, "#,0");
            }

            // Negative values fail the first test and land here, printing without a suffix.
            if (value <= 99999)
            {
                return ToShortenedString(value, 4, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999)
            {
                return ToShortenedString(value, 4, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999)
            {
                return ToShortenedString(value, 4, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999)
            {
                return ToShortenedString(value, 4, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999)
            {
                return ToShortenedString(value, 4, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999999)
            {
                return ToShortenedString(value, 4, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999999)
            {
                return ToShortenedString(value, 4, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999999)
            {
                return ToShortenedString(value, 4, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999999999)
            {
                return ToShortenedString(value, 4, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999999999)
            {
                return ToShortenedString(value, 4, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999999999)
            {
                return ToShortenedString(value, 4, 0, "#", RoundingMode.Down);
            }

            // From 10^15 up: the "Q" suffix with format "#,0", so no decimals show.
            return ToShortenedString(value, 4, 1, "#,0");
        }

        /// <summary>
        /// Same banding starting one digit lower: with the default digits 3, 999 prints as "999"
        /// and 1,234 gives "1.2K". The last branch uses 3 whatever digits is.
        /// </summary>
        public static string ToShortenedStringDigitsEx(this long value, int digits = 3)
        {
            if (value >= 0 && value <= 999)
            {
                return ToShortenedString(value, digits, 1, "#,0");
            }

            if (value <= 9999)
            {
                return ToShortenedString(value, digits, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 99999)
            {
                return ToShortenedString(value, digits, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999)
            {
                return ToShortenedString(value, digits, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999)
            {
                return ToShortenedString(value, digits, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999)
            {
                return ToShortenedString(value, digits, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999)
            {
                return ToShortenedString(value, digits, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999999)
            {
                return ToShortenedString(value, digits, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999999)
            {
                return ToShortenedString(value, digits, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999999)
            {
                return ToShortenedString(value, digits, 0, "#", RoundingMode.Down);
            }

            if (value <= 9999999999999)
            {
                return ToShortenedString(value, digits, 2, "#.##", RoundingMode.Down);
            }

            if (value <= 99999999999999)
            {
                return ToShortenedString(value, digits, 1, "#.#", RoundingMode.Down);
            }

            if (value <= 999999999999999)
            {
                return ToShortenedString(value, digits, 0, "#", RoundingMode.Down);
            }

            return ToShortenedString(value, 3, 1, "#,0");
        }

        public static string ToShortenedStringDigitsEx(this double value, int digits = 3)
        {
            return ToShortenedStringDigitsEx((long)value, digits);
        }

        public static string ToShortenedStringEx(this double value)
        {
            return ToShortenedStringEx((long) value);
        }

        public static string ToShortenedStringEx(this int value)
        {
            return ToShortenedStringEx((long)value);
        }

        /// <summary>
        /// Counts milliseconds, not seconds, since the Unix epoch.
        /// </summary>
        public static DateTime FromUnixTime(this long milliseconds)
        {
            return UnixEpoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Month, day and four-digit year joined by the separator; under the invariant culture the
        /// '/' date placeholder prints a slash.
        /// </summary>
        public static string ToFormattedString(this DateTime dateTime, char dateSeparator = '/')
        {
            var dateFormat = $"MM{dateSeparator}dd{dateSeparator}yyyy";

            return dateTime.ToString(dateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Absolute tolerance, so values differing by less than 0.0001 are equal at any magnitude.
        /// </summary>
        public static bool IsDoubleEquals(this double currentValue, double comparedValue)
        {
            return Math.Abs(currentValue - comparedValue) < ComparedEpsilon;
        }

        public static bool IsFloatEquals(this float currentValue, float comparedValue)
        {
            return Math.Abs(currentValue - comparedValue) < ComparedEpsilon;
        }

        public static bool IsDoubleZero(this double currentValue)
        {
            return Math.Abs(currentValue) < ComparedEpsilon;
        }

        /// <summary>
        /// Cuts value to digitsFloor decimals by roundingMode, applies the format in the invariant
        /// culture and appends the suffix. Enum aliases share values, so e.g. Floor takes the Down
        /// branch.
        /// </summary>
        private static string RoundingFunction(decimal value, int digitsFloor, string format, string pref, RoundingMode roundingMode = RoundingMode.None)
        {
            // Up pushes extra decimals to the next step before rounding: 1.234 with digitsFloor 1
            // becomes 1.284 and rounds to 1.3. A value with no more decimals than digitsFloor is
            // only rounded.
            if (roundingMode == RoundingMode.Up && digitsFloor != 0)
            {
                if (value - Math.Truncate(value) > 0)
                {
                    var valueString = value.ToString(CultureInfo.InvariantCulture);

                    if (valueString.IndexOf('.') != -1 && valueString.Length - (valueString.IndexOf('.') + 1) > digitsFloor)
                    {
                        value += (decimal)(5 / Math.Pow(10, digitsFloor + 1));
                    }
                }

                return Math.Round(value, digitsFloor, MidpointRounding.AwayFromZero).ToString(format, CultureInfo.InvariantCulture) + pref;
            }

            if (roundingMode == RoundingMode.HalfEven)
            {
                return Math.Round(value, digitsFloor, MidpointRounding.ToEven).ToString(format, CultureInfo.InvariantCulture) + pref;
            }

            if (roundingMode == RoundingMode.Down)
            {
                // Truncates toward zero at digitsFloor decimals: 12.345 gives 12.3 with 1, and 12
                // with 0.
                var multiplier = (decimal) Math.Pow(10, digitsFloor);
                return (decimal.Truncate(value*multiplier)/multiplier).ToString(format, CultureInfo.InvariantCulture) +
                       pref;
            }

            if (roundingMode == RoundingMode.ConditionalDecimal)
            {
                // Floors to one decimal whatever digitsFloor is. Under 10 with a suffix the format
                // gains ".0", so with "#,0" 1.5M shows as "1.5M" and 12.3K as "12K".
                value = Math.Floor(value * 10) / 10;

                if (value < 10 && pref != string.Empty)
                {
                    format += ".0";
                }

                return value.ToString(format, CultureInfo.InvariantCulture) + pref;
            }

            // Truncating first stops the format from rounding up, e.g. 12.9 gives "12" rather than
            // "13".
            if (digitsFloor == 0)
            {
                return decimal.Truncate(value).ToString(format, CultureInfo.InvariantCulture) + pref;
            }

            // Here the format alone decides the decimals and the rounding.
            return value.ToString(format, CultureInfo.InvariantCulture) + pref;
        }

        /// <summary>
        /// Last two digits 11 to 13 take "th": 111 gives "111th", 121 gives "121st". Zero and
        /// negatives print as plain numbers.
        /// </summary>
        public static string ToOrdinalString(this long value)
        {
            if (value <= 0)
            {
                return value.ToString();
            }

            var mod = value % 100;
            if (mod >= 11 && mod <= 13)
            {
                return value + "th";
            }

            switch (value % 10)
            {
                case 1:
                    return value + "st";
                case 2:
                    return value + "nd";
                case 3:
                    return value + "rd";
                default:
                    return value + "th";
            }
        }

        /// <summary>The color of a hex text ("#RRGGBB" or "RRGGBB"), as transparent as the given part (0 opaque, 1 clear).</summary>
        public static Monosyne.Color GetColorFromHex(string colorHex, double transparency)
        {
            var rgb = Convert.ToInt32(colorHex.TrimStart('#'), 16);

            // Alpha is the opaque share scaled to 0-255: transparency 0.25 gives round(191.25) =
            // 191.
            return new Monosyne.Color((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF, (int) Math.Round((1 - transparency) * 255));
        }

        /// <summary>
        /// Returns the params array itself, so a caller passing an existing array gets that same
        /// instance back.
        /// </summary>
        public static T[] ConvertToArray<T>(params T[] items)
        {
            return items;
        }

        /// <summary>The items as an array (the form its callers write on an array or a list: items.ConvertToArray()).</summary>
        public static T[] ConvertToArray<T>(this System.Collections.Generic.IEnumerable<T> items)
        {
            return items.ToArray();
        }

        /// <summary>
        /// T is not known to be a sequence here, so the params overload is chosen and the value is
        /// wrapped in a one-element array.
        /// </summary>
        public static T[] GetArray<T>(this T value)
        {
            return ConvertToArray(value);
        }

        /// <summary>
        /// Relies on the enum's value order: any state whose value is greater than Standalone
        /// counts as registered.
        /// </summary>
        public static bool IsRegisteredState(this AuthenticationState authenticationState)
        {
            return authenticationState > AuthenticationState.Standalone;
        }

        /// <summary>
        /// The first path segment is read as the method and the rest as the service: "/m/s1/s2"
        /// gives "s1/s2 @ m". Empty segments from doubled slashes are skipped.
        /// </summary>
        public static string ToRpcStyleString(this Uri uri)
        {
            var segments = uri.LocalPath.Split('/').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

            if (segments.Length == 0)
            {
                return "";
            }

            var methodName = segments[0];
            var serviceName = string.Join("/", segments.Skip(1));

            return $"{serviceName} @ {methodName}";
        }

        /// <summary>
        /// Joins with exactly one slash: a base ending in "/api/" and the path "/v1" give the base
        /// ending in "/api/v1". A null or empty path returns the same Uri.
        /// </summary>
        public static Uri Append(this Uri uri, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return uri;
            }

            var uriPart = uri.AbsoluteUri.TrimEnd('/');
            path = path.TrimStart('/');

            return new Uri(uriPart + "/" + path);
        }

        public static UserProfileInfo ToUserProfileInfo(this IUser user)
        {
            var profile = new GetUserProfileResponse
            {
                AvatarImageCustom = user.Avatar,
                Gender = user.Gender,
                ProfileStatus = user.ProfileStatus,
                RegistrationDateInMillis = user.RegistrationDateInMillis,
                UserName = user.FullName,
                SnId = user.SnId,
                UserId = user.UserId,
                CountryCode = user.CountryCode,
            };

            var levelInfo = new UserLevelInfoResponse
            {
                Level = user.Level,
            };

            return new UserProfileInfo(0, profile, levelInfo);
        }

        /// <summary>
        /// Aliases share underlying values, so RoundingFunction treats Ceiling like Up, and Floor,
        /// RoundDown and RoundToLower like Down.
        /// </summary>
        public enum RoundingMode
        {
            None,
            Up,
            Down,
            /// <summary>
            /// Floors to one decimal and ignores digitsFloor; RoundingFunction then adds ".0" to
            /// the format for suffixed values under 10.
            /// </summary>
            ConditionalDecimal,
            // To the nearest, midpoint to the even digit
            HalfEven,

            // Names other callers give Up and Down
            Ceiling = Up,
            Floor = Down,
            RoundDown = Down,
            RoundToLower = Down,
            // None shows the value by its format: to the nearest, midpoint away from zero
            Round = None,
            MidpointAwayFromZero = None
        }
    }
}
