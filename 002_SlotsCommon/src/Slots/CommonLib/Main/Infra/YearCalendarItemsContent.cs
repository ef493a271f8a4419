/*
 * Builds a calendar year list from 1900 to the current year minus 18, as strings, and passes it to
 * Initialize with the given date's year or an empty name.
 */
using System;
using System.Linq;

namespace Slots.Common.Infra
{
    /// <summary>
    /// Представляет контент с данными элементов годов для календаря
    /// </summary>
    public class YearCalendarItemsContent : AbstractCalendarItemsContent
    {
        private const int MinimumAge = 18;
        private const int StartYear = 1900;

        public YearCalendarItemsContent(DateTime? currentDateTime)
            : base(Enumerable.Range(StartYear, DateTime.Now.Year - MinimumAge - StartYear + 1).Select<int, string>(y => y.ToString()).ToArray())
        {
            string currentName = string.Empty;

            if (currentDateTime.HasValue)
            {
                currentName = currentDateTime.Value.Year.ToString();
            }

            Initialize(Names, currentName);
        }
    }
}
