/*
 * Splits a stats name into its letters and its digits, and shortens a full user name. The
 * character classes also keep parentheses and "*", so "Wins(7)" gives key "Wins()" and days "(7)".
 */
using System.Text.RegularExpressions;

namespace Slots.Common.Helpers
{
    public static class UserProfileNamesSplitter
    {
        public static string GetKey(string statsName)
        {
            string myString = statsName;
            var reg = new Regex("[^(a-zA-Z)*]");
            return reg.Replace(myString, "");
        }
  
        public static string GetDays(string statsName)
        {
            string myString = statsName;
            var reg = new Regex(("[^(0-9)*]"));
            return reg.Replace(myString, "");
        }

        public static string GetShortUserName(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return "N/A";
            }

            // An empty separator array splits on whitespace. Two or more words give the first word
            // plus the initial of the second, so "Alpha Beta Gamma" gives "Alpha B.".
            var parts = userName.Split(new char[0],System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 1)
            {
                return $"{parts[0]} {parts[1][0]}.";
            }
            return parts[0];
        }
    }
}
