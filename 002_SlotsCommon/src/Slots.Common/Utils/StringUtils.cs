using System.Globalization;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Text helpers for names shown in the UI.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>The text with each word capitalised and the rest of it in lower case ("LOST CITY" -> "Lost City").</summary>
        public static string ToTitleCase(this string text)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower(CultureInfo.CurrentCulture));
        }
    }
}
