/*
 * Gets an English country name from a culture's English display name, and maps Chinese-language
 * cultures straight to China.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Slots.Common {
    public static class BclExtensions {
        private static readonly Regex CountryPattern = new Regex(@"([\w+\s*\.*]+\))");

        public static string GetCountry(this CultureInfo culture) {
            // workaround: https://bugzilla.xamarin.com/show_bug.cgi?id=8997#c2
            // we just changed the pattern because we can't change Xamarin's code.
            if (culture.TwoLetterISOLanguageName.Equals("zh")) {
                return "China";
            }

            var match = CountryPattern.Match(culture.EnglishName);
            // The first match ends on a closing parenthesis. That parenthesis is cut off and the
            // rest trimmed, so "English (United States)" matches "United States)" and gives
            // "United States". With no match the result is an empty string.
            return match.Value.Length != 0 ? match.Value.Substring(0, match.Value.Length - 1).Trim() : string.Empty;
        }
    }
}
